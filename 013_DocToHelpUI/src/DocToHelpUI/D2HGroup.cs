/*
 * Wraps one group row of the project data, reading and writing its columns by name through
 * GetValue and SetValue. Style, script and imported document are stored in the row as integer IDs,
 * with 0 for none, and are looked up in the project's collections when read. The topic index is
 * created on first use, is cleared before the row is deleted, and is walked on rename to refresh
 * each indexed topic's group list.
 */
using System;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	[D2HExportClass("group")]
	public class D2HGroup: DataRowWrapper
	{
		public D2HGroup()
		{}

		public D2HGroup(SmartDataRow dr): base(dr)
		{}

		#region properties
	
		[D2HExport(PropertyOrder = 0, SpecialName = ExportSpecialName.Key1)]
		public virtual string Name 
		{
			get { return (string)GetValue("name", string.Empty);}
			set { SetValue("name", value); 
				
				// NB: has to update all topics containing this group: this is because string is ordered and
				// "Sample1" comes before "Sample+", "Sample+2" etc.
				foreach (D2HIndexEntry entry in this.Index)
					entry.Topic.Groups.Refresh();
			}
		}

		[D2HExport(ExportMode.Internal)]
		public D2HStyle Style 
		{
			get 
			{
				int styleID = (int)GetValue("style");
				return Project.Styles.Find(styleID); 
			}
			// A null style is stored as 0, and the getter looks the stored ID up in the project's
			// styles.
			set { SetValue("style", value == null ? 0 : value.ID ); }
		}

		[D2HExport(ExportMode.Internal)]
		public D2HScript Script 
		{
			get 
			{
				int scriptID = (int)GetValue("script");
				return Project.Scripts.Find(scriptID); 
			}
			set { SetValue("script", value == null ? 0 : value.ID ); }
		}

		[D2HExport(ExportMode.Internal)]
		public bool Auto 
		{
			get { return (bool)GetValue("auto"); }
			set { SetValue("auto", value); }
		}

		public bool AutoRelation
		{
			get { return (bool)GetValue("autorelation", false); }
			set { SetValue("autorelation", value); }
		}

		[D2HExport(ExportMode.Internal)]
		public D2HDocument Imported 
		{
			get 
			{
				// A missing value reads as 0, and any ID that fails IsValidID yields null without
				// a lookup.
				int imported = (int)GetValue("imported", 0);
				if (!IsValidID(imported))
					return null;
				return Project.Documents.Find(imported); 
			}
			set { SetValue("imported", value == null ? 0 : value.ID ); }
		}

		public virtual D2HIndex Index 
		{
			// Built on first access and then kept by this object.
			get { if (_index == null) _index = new D2HIndex(this); return _index; }
		}
		#endregion

		public override void Delete(bool withExtender)
		{
			// Remove all associated topic indexes
			Index.Clear(); 
			// The index entries are removed before the base class deletes the row.
			base.Delete(withExtender);
		}

		/// <summary>
		/// Both helpers trim the name first and pass '+' to Decoder, so leading and trailing spaces
		/// are dropped in either direction.
		/// </summary>
		public static string GetOriginalName(string escapedName)
		{
			return Decoder.ClearEscape(escapedName.Trim(), '+');
		}

		public static string GetEscapedName(string originalName)
		{
			return Decoder.SetEscape(originalName.Trim(), '+');
		}

		public override string ToString()
		{
			return Name;
		}

		private static ImageList _images;
		/// <summary>
		/// One list is built on the first call and shared by every group; its keys must match
		/// GetImageKey and LockImageKey.
		/// </summary>
		public static ImageList GetImageList()
		{
			if (_images == null)
			{
				_images = new ImageList();
                _images.ColorDepth = ColorDepth.Depth32Bit;

				ImageList.ImageCollection coll = _images.Images;

				coll.Add("Group", Properties.Resources.group_16x16);
				coll.Add("GroupUI", Properties.Resources.groupui_16x16);
                coll.Add("Lock", Properties.Resources.locked_16x16);
			}
			return _images;
		}

		public virtual string GetImageKey()
		{
			// Auto groups get the Group image and all others get the GroupUI image.
			return Auto ? "Group" : "GroupUI";
		}

		public static readonly string LockImageKey = "Lock";

		#region private members
		private D2HIndex _index;
		#endregion

        #region clipboard support
        public static string ClipboardFormat
        {
			get { return typeof(D2HGroup).ToString(); }
        }
        #endregion clipboard support
	}
}
