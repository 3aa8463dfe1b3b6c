/*
 * Models keywords as a tree kept in the project's "keywords" table, where each row points to its
 * parent through the "parent" column and 0 marks a top-level keyword. Each D2HKeywordCollection
 * fills itself with the rows whose parent matches its owner: the owning keyword's ID, or 0 when
 * built from the project. A D2HKeyword creates its Children collection the first time it is asked
 * for. Export writes each keyword and then its sorted children inside the same element, and import
 * hands the child nodes back to that collection.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;

namespace DocToHelpUI
{
	/// <summary>
	/// Represents DocToHelp keyword.
	/// </summary>
	[D2HExportClassAttribute("keyword")]
	public class D2HKeyword : D2HGroup
	{


		#region Construction

		public D2HKeyword()
		{	}

		public D2HKeyword(SmartDataRow dr) : base(dr)
		{	}

		#endregion


		#region Properties

		[D2HExport(PropertyOrder = 0, SpecialName = ExportSpecialName.Key1)]
		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				SetValue("name", value);
				// Renaming refreshes the keyword list of each topic indexed under this keyword, so
				// those lists show the new name.
				foreach (D2HIndexEntry ie in this.Index)
					ie.Topic.Keywords.Refresh();
			}
		}

		public D2HKeyword Parent
		{
			get
			{
				int parent_id = (int)GetValue("parent", 0);
				// A stored parent of 0, or any ID that IsValidID rejects, gives null, which makes
				// this a top-level keyword.
				return IsValidID(parent_id) ? Project.Keywords.Find(parent_id) : null;
			}
		}

		private D2HKeywordCollection _children;
		public D2HKeywordCollection Children
		{
			get
			{
				if (_children == null)
					_children = new D2HKeywordCollection(this);
				return _children;
			}
		}

		#endregion


		#region Methods

		public override void Delete(bool withExtender)
		{
			// Child keywords are cleared before this keyword itself is deleted.
			Children.Clear();
			base.Delete(withExtender);
		}

		public static string GetOriginalName(string escapedName)
		{
			return C1.Util.Decoder.ClearEscape(D2HGroup.GetOriginalName(escapedName), ',');
		}

		public static string GetEscapedName(string originalName)
		{
			return GetEscapedName(originalName, false);
		}

		public static string GetEscapedName(string originalName, bool fullEscaped)
		{
			// Full escaping uses SetEscape alone; otherwise the group escaping runs first and
			// commas are escaped too, because commas separate the levels of a full name.
			if (fullEscaped)
				return C1.Util.Decoder.SetEscape(originalName, false);
			else
				return C1.Util.Decoder.SetEscape(D2HGroup.GetEscapedName(originalName), ',');
		}

		public static string GetEscapedFullName(D2HKeyword keyword)
		{
			return GetEscapedFullName(keyword, false);
		}

		public static string GetEscapedFullName(D2HKeyword keyword, bool fullEscaped)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(GetEscapedName(keyword.Name, fullEscaped));
			// Walks up to the root and puts each ancestor in front. For example, keyword "B" under
			// "A" under "Root" gives "Root,A,B".
			for (D2HKeyword k = keyword.Parent; k != null; k = k.Parent)
				sb.Insert(0, GetEscapedName(k.Name, fullEscaped) + ',');
			return sb.ToString();
		}

		public override string ToString()
		{
			return Name;
		}

		public override void ToXml(XmlWriter writer)
		{
			writer.WriteStartElement(D2HExporter.CreateElementName(GetType()));
			D2HExporter.ToXml(this, writer, null);
			// Children are nested inside this keyword's element, so the XML mirrors the tree.
			foreach (D2HKeyword k in Children.GetSortedItems())
				k.ToXml(writer);
			writer.WriteEndElement();
		}

		public override void FromXml(D2HImporter importer, XmlNode node)
		{
			base.FromXml (importer, node);

			if (node.HasChildNodes)
				Children.FromXml(importer, node);
		}

		#endregion


		#region Image list

		/// <summary>
		/// Built on the first call to GetImageList and then shared by every keyword.
		/// </summary>
		static ImageList _images;

		public static ImageList GetImageList()
		{
			if (_images == null)
			{
				_images = new ImageList();
				_images.ColorDepth = ColorDepth.Depth32Bit;
				ImageList.ImageCollection images = _images.Images;
				images.Add("Keyword", global::DocToHelpUI.Properties.Resources.keyword_16x16);
				images.Add("KeywordUI", global::DocToHelpUI.Properties.Resources.keywordui_16x16);
				images.Add("Lock", global::DocToHelpUI.Properties.Resources.locked_16x16);
			}
			return _images;
		}

		public override string GetImageKey()
		{
			// Keywords with Auto set use "Keyword"; the others use "KeywordUI".
			return Auto ? "Keyword" : "KeywordUI";
		}

		#endregion


		#region Clipboard

		public static string ClipboardFormat
		{
			get
			{
				return typeof(D2HKeyword).ToString();
			}
		}

		#endregion
	}


	/// <summary>
	/// Represents <see cref="D2HKeyword"/> objects collection.
	/// </summary>
	[D2HExportClassAttribute("keywords", CollectionFlag = ExportImportCollections.Keywords)]
	public class D2HKeywordCollection : D2HCollection<D2HKeyword>
	{
		private D2HKeyword _parent;

		public D2HKeywordCollection(D2HProject project)
			: base(project, null)
		{
			_dt = _project.Tables["keywords"];
			// The project-level collection holds only top-level rows (parent 0).
			Fill("[parent]={0}", new object[] { 0 }, true, false);
		}

		public D2HKeywordCollection(D2HKeyword parent)
			: base((D2HProject)null, null)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");

			_parent = parent;
			_project = parent.Project;
			_dt = _project.Tables["keywords"];
			// Only direct children of this keyword are loaded, not deeper levels.
			Fill("[parent]={0}", new object[] { parent.ID }, true, false);
		}

		#region Properties

		public D2HKeyword Parent
		{
			get { return _parent; }
		}

		#endregion

		#region Methods

		public D2HKeyword Add(string keywordName)
		{
			return Add(keywordName, null, null, true);
		}

		public D2HKeyword Add(string keywordName, D2HStyle style, D2HScript script, bool auto)
		{
			keywordName = keywordName.Trim();
			// The name is trimmed first. If this parent already has a keyword with that name, the
			// existing one is returned and no row is added.
			D2HKeyword k = Find(keywordName);
			if (k == null)
			{
				SmartDataRow dr = NewRow();
				dr["name"] = keywordName;
				dr["style"] = style != null ? style.ID : 0;
				dr["script"] = script != null ? script.ID : 0;
				dr["parent"] = _parent != null ? _parent.ID : 0;
				k = new D2HKeyword(dr);
				k.Auto = auto;
				base.Add(k);
			}
			return k;
		}

		public void Clear()
		{
			ClearItems();
		}

		public bool Contains(string keywordName)
		{
			return (Find(keywordName) != null);
		}

		public D2HKeyword Find(string keywordName)
		{
			// The search is limited to this collection's parent level, while GlobalFind below
			// matches the name at any level.
			return Find("[name]='{0}' and [parent]={1}", keywordName.Trim(), _parent != null ? _parent.ID : 0);
		}

		public D2HKeyword GlobalFind(string keywordName)
		{
			return Find("[name]='{0}'", keywordName.Trim());
		}

		public override D2HKeyword FindByName(string keywordName)
		{
			return Find(keywordName);
		}

		public D2HKeyword[] FindImported(D2HDocument document)
		{
			return FindAll("[imported]={0}", document.ID);
		}

		public string MakeUniqueName()
		{
			string name = DocToHelpUI.Properties.Resources.sNewKeyword;
			int n = 0;
			string ret = name;
			// Adds a counter until no sibling has the name. For example, if the sNewKeyword text
			// and that text plus " 1" both exist, the result is that text plus " 2".
			while (Find(ret) != null)
			{
				ret = string.Format("{0} {1}", name, ++n);
			}
			return ret;
		}

		public override D2HKeyword FromXmlProcessCollectionItem(D2HImporter importer, XmlNode subNode)
		{
			D2HKeyword k = base.FromXmlProcessCollectionItem (importer, subNode);
			if (k != null)
			{
				// An imported keyword is attached to this collection's parent, and its style and
				// script are reset to null.
				k.DataRow["parent"] = _parent != null ? _parent.ID : 0;
				k.Style = null;
				k.Script = null;
			}
			return k;
		}

		#endregion
	}
}
