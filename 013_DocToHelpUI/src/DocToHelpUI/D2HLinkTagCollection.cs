/*
 * Holds link tags as rows of the project's "jumps" table, either all of them or only those of one
 * topic, and shows the set as a single sorted string. Adding goes through Add, which normalizes
 * the name with D2HLinkTag.FormatName and rejects empty or duplicate names before it creates a row
 * tied to the owning topic. StringValue is built lazily and cached. OnListChanged drops the cache,
 * so any change to the list rebuilds the string on the next read. ToString and CompareTo both go
 * through StringValue.
 */
using System;
using System.Text;
using System.ComponentModel;
using C1.Util;
using DocToHelpUI;
using DocToHelpUI.Properties;
using System.Collections.Generic;

namespace DocToHelpUI
{
	/// <summary>
	/// Represents a collection of link tags.
	/// </summary>
	#region ** D2HLinkTagCollection
    [TypeConverter(typeof(ViewAsStringCollectionConverter))]
	public class D2HLinkTagCollection : D2HCollection<D2HLinkTag>, IComparable, IViewAsStringCollection
	{
		#region ** ctor
		public D2HLinkTagCollection(D2HProject project)
			: base(project, "jumps", false)
		{
		}
		/// <summary>
		/// Loads only the rows whose topic column matches topic.ID; the topic also supplies the
		/// project and its jumps table.
		/// </summary>
		public D2HLinkTagCollection(D2HTopic topic)
			: base(null, null)
		{
			if (topic == null)
				throw new ArgumentException("topic");
			_topic = topic;
			_project = topic.Project;
			_dt = _project.Tables["jumps"];
			Fill("[topic]={0}", new object[] { topic.ID }, true);
		}
		#endregion

		#region ** object model
		/// <summary>
		/// Gets the <see cref="D2HTopic"/> that owns this collection.
		/// </summary>
		public D2HTopic Topic
		{
			get { return _topic; }
		}
		public D2HLinkTag Add(string tagName)
		{
			return Add(tagName, null, null, false);
		}
		public D2HLinkTag Add(string tagName, D2HStyle style, D2HScript script, bool auto)
		{
			tagName = D2HLinkTag.FormatName(tagName);
            if (string.IsNullOrEmpty(tagName))
                throw new ArgumentException(Resources.sInvalidLinkTagName);
			// A collection made with the project constructor has no topic, so it cannot add tags.
			if (_topic == null)
				throw new ArgumentException(Resources.sAddLinkTagToWrongTopic);
			if (Contains(tagName))
				throw new ArgumentException(string.Format(Resources.sLinkTagMustBeUnique, tagName));			
			
			var row = NewRow();
			row["topic"] = _topic.ID;
			row["name"] = tagName;
			// A missing script is stored as 0 rather than as a null reference.
			row["script"] = script != null ? script.ID : 0;
			row["auto"] = auto;
			var tag = new D2HLinkTag(row);
			tag.Style = style;
			base.Add(tag);
			return tag;
		}
        public override D2HLinkTag AddNewItem()
        {
            if (_topic == null)
                throw new ArgumentException(Resources.sAddLinkTagToWrongTopic);
            var tag = base.AddNewItem();
            tag.DataRow["topic"] = _topic.ID;
            return tag;
        }
		public void Clear()
		{
			ClearItems();
		}
		public bool Contains(string tagName)
		{
			return Find(tagName) != null;
		}
		public D2HLinkTag Find(string tagName)
		{
			return Find("[name]='{0}'", tagName);
		}
        public override D2HLinkTag FindByName(string name)
        {
            return Find("[name]='{0}'", name);
        }
        /// <summary>
        /// Appends _1, _2 and so on until the name is free: if "intro" and "intro_1" exist, the
        /// result is "intro_2". An empty formatted text is never returned as it is, so it yields
        /// "_1" or higher.
        /// </summary>
        public string MakeUniqueTagName(string text)
		{
			text = D2HLinkTag.FormatName(text);
			string tagName = text;
			int n = 0;
			while (Contains(tagName) || string.IsNullOrEmpty(tagName))
			{
				tagName = string.Format("{0}_{1}", text, ++n);
			}
			return tagName;
		}
		#endregion

		#region ** value
		/// <summary>
		/// Gets or sets the string corresponding to this collection.		
		/// </summary>   
		public string StringValue
		{
			get
			{
				if (_stringValue == null)
				{
					_stringValue = BuildString();
				}
				return _stringValue;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion

		#region ** IComparable
		public int CompareTo(object item)
		{
			// Anything that is not a link tag collection compares as the empty string.
			var col = item as D2HLinkTagCollection;
			var str = this.StringValue;
			var cstr = col != null ? col.StringValue : string.Empty;
			return string.Compare(str, cstr);
		}
		#endregion

		#region ** overrides
		public override string ToString()
		{
			return StringValue;
		}
		#endregion

		#region ** overrides
		protected override void OnListChanged(ListChangedEventArgs e)
		{
			_stringValue = null;
			base.OnListChanged(e);
		}
		#endregion

		#region ** XML
		public override void FromXml(D2HImporter importer, System.Xml.XmlNode node)
		{
			// Clearing first makes the import replace the existing tags rather than add to them.
			Clear();
			base.FromXml(importer, node);
		}
		#endregion

		#region ** implementation
		/// <summary>
		/// Internal tags are left out, and the remaining names are sorted and joined with '+'. Tags
		/// b and a give "a+b", and a collection with no visible tags gives the empty string.
		/// </summary>
		string BuildString()
		{
			// empty?
			var sarr = new List<string>();
			foreach (D2HLinkTag tag in this)
			{
				if (!tag.IsInternal)
				{
					sarr.Add(tag.Name);
				}
			}
			if (sarr.Count == 0)
			{
				return string.Empty;
			}
			sarr.Sort();
			var sb = new StringBuilder();
			sb.Append(GetEscapedName(sarr[0]));
			for (int i = 1; i < sarr.Count; i++)
			{
				sb.Append('+' + GetEscapedName(sarr[i]));
			}
			return sb.ToString();
		}
		/// <summary>
		/// The '+' passed to Decoder.SetEscape is the same character BuildString uses as a
		/// separator.
		/// </summary>
		string GetEscapedName(string name)
		{
			return C1.Util.Decoder.SetEscape(name, '+');
		}
		#endregion

		#region ** fields
		D2HTopic _topic;
		/// <summary>
		/// Cached result of BuildString; null means it must be rebuilt on the next read.
		/// </summary>
		string _stringValue;
		#endregion
	}
	#endregion
}
