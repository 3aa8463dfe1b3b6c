/*
 * Declares the nested types that the theme edit dialog uses to label and classify the nodes of its
 * tree. TreeNodeTag resolves a node's tab page and derives the table name and key field from that
 * page's Tag. Nodes and its nested classes hold display captions, each fetched once through
 * C1Localizer when the class is first used. Icons and DataMode are small private enums, and
 * DataMode records whether the dialog's data was created or loaded.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using C1.Util.Localization;
using DocToHelp;

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Summary description for EditDialog.
	/// </summary>
	internal partial class EditDialog : Form
	{
		#region ** Fields

		/// <summary>
		/// Members take the values 0 to 3 in declaration order, since none is given an explicit
		/// value.
		/// </summary>
		private enum Icons
		{
			FolderClose,
			FolderOpen,
			Blank,
			Select
		};

		// Classes for tag on TreeNode
		internal partial class TreeNodeTag
		{
		    /// <summary>
		    /// Picks the key column for the current tab's table. The match is case-insensitive, so
		    /// "Strings" and "STRINGS" both give "Name". Any other table name gives "Node". A null
		    /// table name (no tab page) also gives "Node", because string.Compare ranks null below
		    /// every string and so never returns 0.
		    /// </summary>
		    public string FieldKey
            {
                get
                {
                    string tableName = GetTableName();
                    if (string.Compare(tableName, "strings", true) == 0)
                    {
                        return "Name";
                    }
                    else
                    {
                        return "Node";
                    }
                }
            }

                /// <summary>
                /// Returns the tag's tab only when it is a plain TabPage, and null for a null tab
                /// or any other object.
                /// </summary>
                public TabPage GetTabPage()
			{
				if (IsNullTab)
				{
					return null;
				}

				// GetType() compared with typeof is an exact-type test, so an instance of a class
				// derived from TabPage also gives null here.
				if (_tab.GetType() == typeof(TabPage))
				{
					return (TabPage)_tab;
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// Returns null when GetTabPage found no page, and otherwise the text stored in that
			/// page's Tag.
			/// </summary>
			public string GetTableName()
			{
				TabPage page = GetTabPage();
				if (page == null)
				{
					return null;
				}
				// The cast needs the Tag to be null or a string. A null Tag comes back as null,
				// and any other object type throws InvalidCastException.
				return (string)page.Tag;
			}
		};


		/// <summary>
		/// Localized captions for tree nodes. Static readonly fields are set when the class is
		/// first accessed, so a change of language after that point is not reflected.
		/// </summary>
		private class Nodes
		{
			public static readonly string Index = C1Localizer.GetString("Index");
			public static readonly string Layout = C1Localizer.GetString("Layout");
			public static readonly string Commands = C1Localizer.GetString("Commands");
			public static readonly string Background = C1Localizer.GetString("Background");
			public static readonly string Main = C1Localizer.GetString("Topic Text");
			public static readonly string Popup = C1Localizer.GetString("Popup Window");
			public static readonly string Navigator = C1Localizer.GetString("Navigation Bar");
			public static readonly string Toolbars = C1Localizer.GetString("Toolbars");
			public static readonly string Favorites = C1Localizer.GetString("Favorites");
			public static readonly string FavoritesItem = C1Localizer.GetString("Favorites Item");
			public static readonly string FavoritesPane = C1Localizer.GetString("Favorites Pane");
            public static readonly string Secondary = C1Localizer.GetString("Secondary Window");
            public static readonly string Contents = C1Localizer.GetString("Table of Contents");
			public static readonly string Customize = C1Localizer.GetString("Customize");
			public static readonly string Search = C1Localizer.GetString("Search");
			public static readonly string SearchResultItem = C1Localizer.GetString("Search Result Item");
			public static readonly string Strings = C1Localizer.GetString("Strings");
			public static readonly string Highlight = C1Localizer.GetString("Highlight");
			public static readonly string Messages = C1Localizer.GetString("Messages");
			public static readonly string MessageFiles = C1Localizer.GetString("Message files");
			public static readonly string LookupPane = C1Localizer.GetString("Lookup Pane");
			public static readonly string ItemListPane = C1Localizer.GetString("Item List Pane");
			public static readonly string SearchPane = C1Localizer.GetString("Search Pane");
			public static readonly string PopupMenu = C1Localizer.GetString("Menu");
			public static readonly string Accessibility = C1Localizer.GetString("Accessibility");
			public static readonly string AltPictureStrings = C1Localizer.GetString("Text equivalents for images");
			public static readonly string AltHotspotTitles = C1Localizer.GetString("Hot spot titles");
			public static readonly string AltOtherStrings = C1Localizer.GetString("Other strings");
            public static readonly string General = C1Localizer.GetString("General");
            public static readonly string Breadcrumbs = C1Localizer.GetString("Breadcrumbs");

			/// <summary>
			/// Captions for command buttons. Some resource keys, such as "Index" and "Search", are
			/// the same as in the outer class, so they give the same localized text.
			/// </summary>
			public class Command
			{
				public static readonly string Next = C1Localizer.GetString("Next");
				public static readonly string Index = C1Localizer.GetString("Index");
				public static readonly string Topic = C1Localizer.GetString("TOC Item");
				public static readonly string Contents = C1Localizer.GetString("Contents");
				public static readonly string Previous = C1Localizer.GetString("Previous");
				public static readonly string Keyword = C1Localizer.GetString("Index Item");
				public static readonly string Search = C1Localizer.GetString("Search");
				public static readonly string SyncToc = C1Localizer.GetString("Synchronize TOC");
				public static readonly string MenuItemNormal = C1Localizer.GetString("Normal Item");
				public static readonly string MenuItemHover = C1Localizer.GetString("Highlighted Item");
                public static readonly string Favorites = C1Localizer.GetString("Favorites");
                public static readonly string FavoritesAdd = C1Localizer.GetString("Add to Favorites");
                public static readonly string Email = C1Localizer.GetString("Email");
                public static readonly string Print = C1Localizer.GetString("Print");
                public static readonly string HideNavigationPanel = C1Localizer.GetString("Hide Navigation Pane");
			};

			/// <summary>
			/// Captions for the toolbar configuration node and its three toolbars.
			/// </summary>
			public class ToolbarsConfiguration
			{
				public static readonly string Configuration = C1Localizer.GetString("Configuration");
				public static readonly string LeftToolbar = C1Localizer.GetString("Left Toolbar");
				public static readonly string MainToolbar = C1Localizer.GetString("Main Toolbar");
				public static readonly string TopicToolbar = C1Localizer.GetString("Topic Toolbar");
			};
		}

		/// <summary>
		/// Unknown is 0, so it is the value of a DataMode field that was never assigned.
		/// </summary>
		private enum DataMode
		{
			Unknown = 0,
			Created = 1,
			Loaded = 2
		};
		#endregion
		
	} // End of Class EditDialog
} // End of Namespace C1.D2H.Gui.Themes
