/*
 * Table-of-contents entry stored as a data row. It links to a topic, a parent entry, a previous
 * entry and a target by ID, resolving each through the project's collections. Setters write 0 for
 * null, while getters for topic, parent and previous treat a missing value as -1 and check
 * IsValidID before any lookup. It supplies the display text and image keys used to show the entry,
 * and can copy itself into a new row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DocToHelpUI.Properties;
using C1.Util;

namespace DocToHelpUI
{
	public class D2HTocEntry : DataRowWrapper, IComparable
	{
		#region Ctor

		public D2HTocEntry()
		{
		}

		public D2HTocEntry(SmartDataRow dr)
			: base(dr)
		{
		}

		#endregion

		#region Properties

		public D2HTopic Topic
		{
			get
			{
				int topicId = this.TopicId;
				if (!IsValidID(topicId))
					return null;

				return this.Project.Topics.Find(topicId);
			}
			set
			{
				this.SetValue("topic", value == null ? 0 : value.ID);
			}
		}

		public int TopicId
		{
			get
			{
				// A missing value reads as -1, which the Topic getter passes through IsValidID
				// before looking anything up.
				return (int)this.GetValue("topic", -1);
			}
		}

		public D2HTocEntry Parent
		{
			get
			{
				int parentId = this.ParentId;
				if (!IsValidID(parentId))
					return null;

				return this.Project.Toc.Find(parentId);
			}
			set
			{
				this.SetValue("parent", value == null ? 0 : value.ID);
			}
		}

		public int ParentId
		{
			get
			{
				return (int)this.GetValue("parent", -1);
			}
		}

		public D2HTocEntry Previous
		{
			get
			{
				int previousId = this.PreviousId;
				if (!IsValidID(previousId))
					return null;

				return this.Project.Toc.Find(previousId);
			}
			set
			{
				this.SetValue("previous", value == null ? 0 : value.ID);
			}
		}

		public int PreviousId
		{
			get
			{
				return (int)this.GetValue("previous", -1);
			}
		}

		public bool IsBook
		{
			get
			{
				return (bool)this.GetValue("book");
			}
			set
			{
				this.SetValue("book", value);
			}
		}

		public string Alias
		{
			get
			{
				return this.GetValue("alias") as string;
			}
			set
			{
				// An empty alias is stored as null so GetDisplayText falls through to the topic's
				// titles.
				this.SetValue("alias", value == string.Empty ? null : value);
			}
		}

		public D2HTarget Target
		{
			get
			{
				int id = (int)this.GetValue("target", 0);
				if (!IsValidID(id))
					return null;

				return this.Project.Targets.Find(id);
			}
			set
			{
				this.SetValue("target", value != null ? value.ID : 0);
			}
		}
		#endregion

		#region Operations

		public string DisplayText
		{
			get
			{
				return GetDisplayText(Topic);
			}
		}

		/// <summary>
		/// Order of choice: alias, then a non-empty ContentsTitle, then Title. With no alias and a
		/// null topic, an entry with ID 12 shows "(item 12)".
		/// </summary>
		public string GetDisplayText(D2HTopic topic)
		{
			//ContentsTitle
			string result = this.Alias;
			if (result == null && topic != null)
			{
				if (!string.IsNullOrEmpty(topic.ContentsTitle))
					result = topic.ContentsTitle;
				else
					result = topic.Title;
			}
			if (result == null)
				result = string.Format("(item {0})", this.ID);
			return result;
		}

		public string GetImageKey(bool expanded)
		{
			return GetImageKey(expanded, IsBook);
		}

		/// <summary>
		/// These keys are the names registered in GetImageList.
		/// </summary>
		public string GetImageKey(bool expanded, bool isBook)
		{
			if (isBook)
			{
				if (!expanded)
					return "BookClosed";
				return "BookOpen";
			}
			return "Topic";
		}
		
		/// <summary>
		/// Copies every column except auto-increment ones into a new row of the same table.
		/// Table.NewRow does not add that row to the table, and the copy gets its own ID from the
		/// auto-increment column.
		/// </summary>
		public D2HTocEntry Clone()
		{
			DataTable table = _dr.Table;
			SmartDataRow row = (SmartDataRow)table.NewRow();
			foreach (DataColumn col in table.Columns)
				if (!col.AutoIncrement)
					row[col] = _dr[col];

			return new D2HTocEntry(row);
		}

		public override string ToString()
		{
			return this.DisplayText;
		}
		#endregion
		#region Static

		/// <summary>
		/// Built once on first call and then shared by every caller.
		/// </summary>
		public static System.Windows.Forms.ImageList GetImageList()
		{
			if (_images == null)
			{
				_images = new System.Windows.Forms.ImageList();
				_images.ColorDepth = ColorDepth.Depth32Bit;
				System.Windows.Forms.ImageList.ImageCollection colImages = _images.Images;
				colImages.Add("Topic", Resources.toctopic_16x16);
				colImages.Add("BookClosed", Resources.BookClosed);
				colImages.Add("BookOpen", Resources.BookOpen);
			}
			return _images;
		}
		private static System.Windows.Forms.ImageList _images;

		public static string ClipboardFormat
		{
			get
			{
				// The full type name serves as the clipboard data format for copied entries.
				return typeof(D2HTocEntry).ToString();
			}
		}
		#endregion
	}
}
