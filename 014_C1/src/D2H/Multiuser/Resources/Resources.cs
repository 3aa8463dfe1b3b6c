/*
 * Gives typed access to images embedded in the assembly under one resource base name. Both
 * Resources classes read through the single ResourceManager of the first, so the team server
 * dialogs' images come from the same resource set. Each property looks its image up by name on
 * every call and casts the result to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace C1.D2H.Multiuser
{
	/// <summary>
	/// The images of the team authoring library (Resources/Resources.resx).
	/// </summary>
	internal class Resources
	{
		private static ResourceManager _resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				// Created on first use and kept for later calls.
				if (_resourceManager == null)
					_resourceManager = new ResourceManager("C1.D2H.Multiuser.Resources", typeof(Resources).Assembly);
				return _resourceManager;
			}
		}

		internal static Bitmap vc_added_12x16
		{
			// GetObject returns null for a name it does not find, so a missing image yields null
			// rather than an exception from the cast.
			get { return (Bitmap)ResourceManager.GetObject("vc_added_12x16"); }
		}

		internal static Bitmap vc_branched_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_branched_12x16"); }
		}

		internal static Bitmap vc_checkedin_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_checkedin_12x16"); }
		}

		internal static Bitmap vc_checkedout_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_checkedout_12x16"); }
		}

		internal static Bitmap vc_checkedout_another_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_checkedout_another_12x16"); }
		}

		internal static Bitmap vc_deleted_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_deleted_12x16"); }
		}

		internal static Bitmap vc_download_258x34
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_download_258x34"); }
		}

		internal static Bitmap vc_merged_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_merged_12x16"); }
		}

		internal static Bitmap vc_none_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_none_12x16"); }
		}

		internal static Bitmap vc_renamed_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_renamed_12x16"); }
		}

		internal static Bitmap vc_undeleted_12x16
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_undeleted_12x16"); }
		}

		internal static Bitmap vc_update_198x22
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_update_198x22"); }
		}

		internal static Bitmap vc_upload_256x38
		{
			get { return (Bitmap)ResourceManager.GetObject("vc_upload_256x38"); }
		}
	}
}

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// The images of the team server dialogs, from the library's resources.
	/// </summary>
	internal class Resources
	{
		internal static Bitmap Undo
		{
			// Reaches the other class's manager by its full name, because inside this namespace
			// Resources means this class.
			get { return (Bitmap)C1.D2H.Multiuser.Resources.ResourceManager.GetObject("Undo"); }
		}

		internal static Bitmap Properties
		{
			get { return (Bitmap)C1.D2H.Multiuser.Resources.ResourceManager.GetObject("Properties"); }
		}

		internal static Bitmap compare_16x16
		{
			get { return (Bitmap)C1.D2H.Multiuser.Resources.ResourceManager.GetObject("compare_16x16"); }
		}
	}
}
