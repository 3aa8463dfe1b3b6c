/*
 * Models the links between topics and index keywords or groups. Links are stored as rows of the
 * project's index table for keywords or its assoc table for groups. D2HIndexEntry wraps one row
 * and turns its topic, keyword or group id into an object through the project's collections.
 * D2HIndex is the set of entries for either one topic or one group, and adding or deleting on one
 * side also updates the list on the other side so the two views stay in step. It shows the set as
 * a sorted, '+'-joined string that is cached until the list changes, and it can rebuild the set
 * from such a string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;


using C1.Win.C1Ribbon;

namespace DocToHelpUI 
{
	#region Index Entry class

	public class D2HIndexEntry : DataRowWrapper 
	{
		public D2HIndexEntry()
		{
		}
		public D2HIndexEntry(SmartDataRow dr) : base(dr)
		{
		}
		
		public D2HTopic Topic 
		{
			get 
			{
				// A missing topic value reads as 0. Only ids that IsValidID accepts are looked up,
				// and any other id gives null.
				int topicID = (int)GetValue("topic", 0);
				if(IsValidID(topicID))
					return Project.Topics.Find(topicID);
				return null;
			}
		}
		public D2HKeyword Keyword
		{
			get 
			{
				int keywordID = (int)GetValue("keyword");
				if(IsValidID(keywordID))
					return Project.Keywords.Find(keywordID);
				return null;
			}
		}
		public D2HGroup Group
		{
			get 
			{
				int groupID = (int)GetValue("group");
				if(IsValidID(groupID))
					return Project.Groups.Find(groupID);
				return null;
			}
		}
		public IndexMode Mode
		{
			get
			{
				// The mode follows the row's table: rows of the assoc table are group links, and
				// rows of any other table are keyword links.
				return _dr.Table.TableName.Equals("assoc") ? IndexMode.Groups : IndexMode.Keywords;
			}
		}
		public D2HGroup GetGroup()
		{
			// In keyword mode the keyword is returned through a cast to D2HGroup.
			return this.Mode == IndexMode.Groups ? this.Group : (D2HGroup)this.Keyword;
		}
		public AssociationType AssociationType 
		{
			get 
			{
				return (AssociationType)GetValue("type", (short)0);
			}
		}

		public override string ToString()
		{
			return this.GetGroup().ToString() + " - " + this.Topic.ToString();
		}

	}
	#endregion

	#region Index class

	[TypeConverter(typeof(ViewAsStringCollectionConverter))]
	public class D2HIndex : D2HCollection<D2HIndexEntry>, IComparable, IViewAsStringCollection
	{
		private D2HTopic _topic;
		private D2HGroup _group;
		private bool _keywords;
		private string _stringValue;

		/// <summary>
		/// Topic-side view. It loads every row of the chosen table whose topic equals this topic's
		/// ID, and _group stays null, so only the Add and Find overloads that take a group can be
		/// used.
		/// </summary>
		public D2HIndex(bool keywords, D2HTopic topic)
			: base(null, null)
		{
			this._topic = topic;
			this._keywords = keywords;
			this._project = topic.Project;
			this._dt = (SmartDataTable)_project.Tables[keywords ? "index" : "assoc"];
			this.Fill("[topic]={0}", new object[] { topic.ID }, true);
		}
		/// <summary>
		/// Group-side view. The table and the filter column depend on whether the group is a
		/// keyword, and _topic stays null, so only the Add and Find overloads that take a topic can
		/// be used.
		/// </summary>
		public D2HIndex(D2HGroup group)
			: base(null, null)
		{
			this._group = group;
			this._project = group.Project;
			this._keywords = group is D2HKeyword;
			this._dt = (SmartDataTable)_project.Tables[this._keywords ? "index" : "assoc"];
			string filter = this._keywords ? "[keyword]={0}" : "[group]={0}";
			this.Fill(filter, new object[] { group.ID }, true);
		}

		public D2HTopic Topic
		{
			get
			{
				return this._topic;
			}
		}
		public D2HGroup Group
		{
			get
			{
				return this._group;
			}
		}
		public D2HIndexEntry Add(D2HGroup group)
		{
			return this.Add(group, 0);
		}
		public D2HIndexEntry Add(D2HGroup group, AssociationType type)
		{
			if (this._topic == null)		throw new InvalidOperationException();
			return this.Add(this._topic, group, type);
		}
		public D2HIndexEntry Add(D2HTopic topic)
		{
			return this.Add(topic, 0);
		}
		public D2HIndexEntry Add(D2HTopic topic, AssociationType type)
		{
			if (this._group == null)		throw new InvalidOperationException();
			return this.Add(topic, this._group, type);
		}
		/// <summary>
		/// Returns an existing link instead of adding a duplicate. A new entry is also added to the
		/// other side's list: from a topic view into group.Index, and from a group view into the
		/// topic's Keywords or Groups.
		/// </summary>
		private D2HIndexEntry Add(D2HTopic topic, D2HGroup group, AssociationType type)
		{
			D2HIndexEntry entry = this.Find(topic, group);
			if (entry != null) return entry;

			SmartDataRow dr = this.NewRow();
			if (this._keywords)
				dr["keyword"] = group.ID;
			else
				dr["group"] = group.ID;
			dr["topic"] = topic.ID;
			dr["type"] = (int)type;
			entry = new D2HIndexEntry(dr);

			if(this._topic != null)
				group.Index.AddToList(entry);
			else if(this._keywords)
				topic.Keywords.AddToList(entry);
			else
				topic.Groups.AddToList(entry);

			base.Add(entry);
			return entry;
		}
		/// <summary>
		/// Removes the entry from the other side's list before deleting it here, mirroring what Add
		/// does.
		/// </summary>
		public override bool Delete(D2HIndexEntry item, bool withExtender)
		{
			if(this._topic != null) 
			{
				if(this._keywords)
					item.Keyword.Index.RemoveFromList(item);
				else
					item.Group.Index.RemoveFromList(item);
			}
			else if(this._keywords)
				item.Topic.Keywords.RemoveFromList(item);
			else
				item.Topic.Groups.RemoveFromList(item);

			return base.Delete(item, withExtender);
		}
		public void Clear()
		{
			// Deletes from the end so each removal does not shift entries that are still to be
			// visited.
			for(int i=this.Count-1; i>=0;i--)
				this.Delete(this[i]);
		}
		public string StringValue
		{
			get
			{
				if(this._stringValue == null) this._stringValue = this.BuildString();
				return this._stringValue;
			}
			set
			{
				// Setting a different string rebuilds the links through ParseString and then drops
				// the cache. Setting the same string does nothing.
				if(value != this.StringValue)
				{
					this.ParseString(value);
					this._stringValue = null;
				}
			}
		}

		public void Refresh() 
		{
			this._stringValue = null;
		}

		public bool Contains(D2HTopic topic) 
		{
			return this.Find(topic) != null;
		}
		public bool Contains(D2HGroup group) 
		{
			return this.Find(group) != null;
		}
		
		public D2HIndexEntry Find(D2HTopic topic)
		{
			if (this._group == null)		throw new InvalidOperationException();
			return this.Find(topic, this._group);
		}
		public D2HIndexEntry Find(D2HGroup group)
		{
			if (this._topic == null)		throw new InvalidOperationException();
			return this.Find(this._topic, group);
		}

		private D2HIndexEntry Find(D2HTopic topic, D2HGroup group)
		{
			if(this._keywords)
				return this.Find("[topic]={0} and [keyword]={1}", new object[] {topic.ID, group.ID} );
			else
				return this.Find("[topic]={0} and [group]={1}", new object[] {topic.ID, group.ID} );
		}

		public int CompareTo(object item)
		{
			D2HIndex index = item as D2HIndex;
			string s1 = this.StringValue;
			string s2 = (index != null) ? index.StringValue : String.Empty;
			return string.Compare(s1, s2);
		}

		public override string ToString()
		{
			return this.StringValue;
		}

		protected override void OnListChanged(ListChangedEventArgs e)
		{
			// Any change to the list drops the cached string, so the next read rebuilds it.
			this._stringValue = null;
			base.OnListChanged (e);
		}
		/// <summary>
		/// Joins the sorted, escaped names; for example, links to keywords b and a give "a+b", and
		/// no links give an empty string.
		/// </summary>
		private string BuildString() 
		{
			if(this.Count == 0) return string.Empty;

			string[] temp = new string[this.Count];
			for(int i=0; i<temp.Length; i++) 
			{
				temp[i] = this._keywords ? D2HKeyword.GetEscapedFullName(this[i].Keyword) : D2HGroup.GetEscapedName(this[i].Group.Name);
			}

			Array.Sort(temp);

			return string.Join(@"+", temp);
		}
		/// <summary>
		/// Marks every current entry false, then marks or adds an entry for each name in the string
		/// that resolves to a keyword or group, and finally deletes the entries still false. Names
		/// that match nothing are ignored, and an empty string deletes every entry.
		/// </summary>
		private void ParseString(string keywords)
		{
			Dictionary<D2HIndexEntry, bool> list = new Dictionary<D2HIndexEntry, bool>();
			foreach(D2HIndexEntry e in this) 
			{
				list.Add(e, false);
			}

			if(!string.IsNullOrEmpty(keywords))
			{
				if(this._keywords)
				{
					foreach(string fName in C1.Util.Decoder.SplitList(keywords))
					{
						D2HKeyword k = this.FindKeyword(fName);
						if(k != null) this.UpdateEntryState(k, list);
					}
				}
				else
				{
					D2HGroupCollection groups = this.Project.Groups;
					foreach(string name in C1.Util.Decoder.SplitList(keywords))
					{
						D2HGroup g = groups.Find(D2HGroup.GetOriginalName(name));
						if(g != null) this.UpdateEntryState(g, list);
					}
				}
			}

			foreach(KeyValuePair<D2HIndexEntry, bool> e in list) 
			{
				if(!e.Value) this.Delete(e.Key);
			}
		}
		private void UpdateEntryState(D2HGroup group, Dictionary<D2HIndexEntry, bool> list)
		{
			D2HIndexEntry entry = this.Find(group);
			if(entry == null)
				this.Add(group);
			else
				list[entry] = true;
		}
		/// <summary>
		/// Walks the keyword tree along the comma-separated path, unescaping each part and looking
		/// it up among the previous keyword's children. For example, "A,B" finds child B of
		/// top-level A, and null is returned as soon as a part is not found.
		/// </summary>
		private D2HKeyword FindKeyword(string escapedFullName)
		{
			string[] nameParts = C1.Util.Decoder.Split(escapedFullName, ',');
			D2HKeywordCollection keywords = this.Project.Keywords;
			D2HKeyword keyword = null;
			for (int i=0; i<nameParts.Length; i++)
			{
				string name = D2HKeyword.GetOriginalName(nameParts[i]);
				keyword = keywords.Find(name);
				if(keyword == null) break;
				keywords = keyword.Children;
			}
			return keyword;
		}

	}
	#endregion
}
