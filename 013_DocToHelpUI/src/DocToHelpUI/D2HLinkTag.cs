using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Wrapper class for a link tag: a name a topic can be linked to (a row of the jumps table).
	/// </summary>
	[D2HExportClass("linkTag")]
	public class D2HLinkTag : DataRowWrapper
	{
		/// <summary>
		/// Image key of the tags the author made (the automatic ones use "LinkTag").
		/// </summary>
		public static readonly string ImageKeyUI = "LinkTagUI";

		private static ImageList _images;

		public D2HLinkTag()
		{
		}

		public D2HLinkTag(SmartDataRow dr)
			: base(dr)
		{
		}

		[D2HExport(SpecialName = ExportSpecialName.Key1)]
		public string Name
		{
			get { return (string)GetValue("name", string.Empty); }
			set { SetValue("name", FormatName(value)); }
		}

		[D2HExport(ExportMode.None)]
		public D2HTopic Topic
		{
			get
			{
				int id = (int)GetValue("topic", 0);
				return IsValidID(id) ? Project.Topics.Find(id) : null;
			}
			set { SetValue("topic", value == null ? 0 : value.ID); }
		}

		[D2HExport(ExportMode.Internal)]
		public D2HStyle Style
		{
			get
			{
				int id = (int)GetValue("style", 0);
				return IsValidID(id) ? Project.Styles.Find(id) : null;
			}
			set { SetValue("style", value == null ? 0 : value.ID); }
		}

		[D2HExport(ExportMode.Internal)]
		public D2HScript Script
		{
			get
			{
				int id = (int)GetValue("script", 0);
				return IsValidID(id) ? Project.Scripts.Find(id) : null;
			}
			set { SetValue("script", value == null ? 0 : value.ID); }
		}

		/// <summary>
		/// Made by the program from a topic title, not by the author.
		/// </summary>
		[D2HExport(ExportMode.Internal)]
		public bool Auto
		{
			get { return (bool)GetValue("auto", false); }
			set { SetValue("auto", value); }
		}

		/// <summary>
		/// A tag an import made for its own links (its import type is set): it is not shown to the
		/// author.
		/// </summary>
		[D2HExport(ExportMode.None)]
		public bool IsInternal
		{
			get { return Convert.ToInt32(GetValue("importtype", 0)) != 0; }
		}

		/// <summary>
		/// The name as a link tag holds it: trimmed, white space made underscores, and only
		/// letters, digits, '_', '.' and '-' kept.
		/// </summary>
		public static string FormatName(string name)
		{
			if (name == null)
				return string.Empty;
			return Regex.Replace(Regex.Replace(name.Trim(), @"\s+", "_"), @"[^\w.\-]", string.Empty);
		}

		public static ImageList GetImageList()
		{
			if (_images == null)
			{
				_images = new ImageList();
				_images.ColorDepth = ColorDepth.Depth32Bit;
				_images.Images.Add("LinkTag", Properties.Resources.linktag_16x16);
				_images.Images.Add(ImageKeyUI, Properties.Resources.newlinktag_16x16);
			}
			return _images;
		}

		public string GetImageKey()
		{
			return Auto ? "LinkTag" : ImageKeyUI;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
