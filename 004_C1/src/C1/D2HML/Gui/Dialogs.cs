/*
 * Implements the link, style-visibility, hot-spot, about and options dialogs behind the
 * ID2HMLDialogs interface. Every public GetXxx link method sets a behavior and link type and
 * passes through the private GetLink chain. That chain picks a dialog class in GetDialog, fills it
 * in LoadLink, shows it modally over the parent window and returns the edited link, or null on
 * cancel. Source, Document and SetParentWindow set instance state that every later dialog reads,
 * so callers set them first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using C1.D2H;
using C1.Util;
using DocToHelp;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// The fixed Guid gives this class a stable COM identity.
	/// </summary>
	[Guid("7FD480BF-6731-403a-BEE2-77E34EA65A84")]
	public class Dialogs : ID2HMLDialogs
	{
		/// <summary>
		/// Wraps a raw window handle as an IWin32Window so that WinForms ShowDialog can take it as
		/// the owner.
		/// </summary>
		internal class ParentWindow : IWin32Window
		{
			private IntPtr _handle;

			public ParentWindow(IntPtr handle)
			{
				_handle = handle;
			}

			public IntPtr	Handle	{	get {	return _handle;		}	}
		}

		private string						_document;
		/// <summary>
		/// Chooses Word or HTML handling in each dialog built here; the constructor sets it to
		/// Word.
		/// </summary>
		private SourceType					_source;
		/// <summary>
		/// Stays null until SetParentWindow is called; only the foreground restore steps check it
		/// for null.
		/// </summary>
		private ParentWindow				_parentWindow;

		public Dialogs()
		{
			_source = SourceType.Word;
		}

		public SourceType Source
		{
			get { return _source; }
			set { _source = value; }
		}

		public string Document
		{
			get { return _document; }
			set { _document = value; }
		}

		public void SetParentWindow(IntPtr Owner)
		{
			_parentWindow = new ParentWindow(Owner);
		}

		public ID2HMLLink GetTopicLink(string Text, string Style, DisplayProperties PropertiesDisplay, bool ShowAsButton, bool Select, bool Edit)
		{
			// Topic, popup and glossary links all use the topic-link behavior, so GetDialog gives
			// them the same TopicLinkDialog; only the link type differs.
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorTopicLink, LinkTypeConstants.d2hLinkJump, PropertiesDisplay, ShowAsButton, Select, Edit);
		}

		public ID2HMLLink GetPopupLink(string Text, string Style, DisplayProperties PropertiesDisplay, bool ShowAsButton, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorTopicLink, LinkTypeConstants.d2hLinkPopup, PropertiesDisplay, ShowAsButton, Select, Edit);
		}

		public ID2HMLLink GetGroupLink(string Text, string Style, DisplayProperties PropertiesDisplay, bool ShowAsButton, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorGroupLink, LinkTypeConstants.d2hLinkGroup, PropertiesDisplay, ShowAsButton, Select, Edit);
		}

		public ID2HMLLink GetKeywordLink(string Text, string Style, DisplayProperties PropertiesDisplay, bool ShowAsButton, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorKeywordLink, LinkTypeConstants.d2hLinkKeyword, PropertiesDisplay, ShowAsButton, Select, Edit);
		}

		public ID2HMLLink GetGlossaryLink(string Text, string Style, DisplayProperties PropertiesDisplay, bool ShowAsButton, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorTopicLink, LinkTypeConstants.d2hLinkGlossaryTerm, PropertiesDisplay, ShowAsButton, Select, Edit);
		}

		public ID2HMLLink GetGroup(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			// Index-only entries such as groups and keywords can never be shown as buttons, so
			// ShowAsButton is always false here.
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorGroup, LinkTypeConstants.d2hLinkIndexOnly, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetKeyword(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorKeyword, LinkTypeConstants.d2hLinkIndexOnly, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetLinkTag(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorLinkTag, LinkTypeConstants.d2hLinkIndexOnly, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetVariable(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorVariable, LinkTypeConstants.d2hLinkDefault, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetContextId(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorContextID, LinkTypeConstants.d2hLinkIndexOnly, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetContentsTitle(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorContentsTitle, LinkTypeConstants.d2hLinkIndexOnly, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetCondition(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorConditionalText, LinkTypeConstants.d2hLinkIndexOnly, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetTopicProperties(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorTopicProperties, LinkTypeConstants.d2hLinkIndexOnly, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetFlashMove(string Text, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			// The conditional-text behavior falls into GetDialog's default case, and
			// SubBehavior.FlashMove then picks FlashMovieDialog instead of CollectionDialog.
			return GetLink(Text, Style, BehaviorConstants.d2hBehaviorConditionalText, LinkTypeConstants.d2hLinkDefault, PropertiesDisplay, false, Select, Edit, SubBehavior.FlashMove);
		}

		public ID2HMLLink GetInlineExpand(ID2HMLLink Link, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Link, Style, BehaviorConstants.d2hBehaviorInlineExpand, LinkTypeConstants.d2hLinkDefault, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetInlinePopup(ID2HMLLink Link, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Link, Style, BehaviorConstants.d2hBehaviorInlinePopup, LinkTypeConstants.d2hLinkDefault, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetInlineDropdown(ID2HMLLink Link, string Style, DisplayProperties PropertiesDisplay, bool Select, bool Edit)
		{
			return GetLink(Link, Style, BehaviorConstants.d2hBehaviorInlineDropdown, LinkTypeConstants.d2hLinkDefault, PropertiesDisplay, false, Select, Edit);
		}

		public ID2HMLLink GetText(string Text, string Style, DisplayProperties PropertiesDisplay, bool Edit)
		{
			// Clearing Properties leaves a link that carries only its text and end marker.
			ID2HMLLink link = GetLink(Text, Style, PropertiesDisplay, Edit);
			link.Properties = string.Empty;

			return link;
		}

		/// <summary>
		/// Builds a link without showing any dialog: LinkInfo splits the text using the behavior of
		/// the given style, and the display flags set how the properties are stored.
		/// </summary>
		public ID2HMLLink GetLink(string Text, string Style, DisplayProperties PropertiesDisplay, bool Edit)
		{
			Link link = new Link();
			LinkInfo linkInfo = new LinkInfo(Text, DocToHelpInstance.GetStyleBehavior(Style));

			// This compares for equality, so only exactly Visible keeps the properties shown;
			// Hidden, AsComment or any flag combination hides them.
			link.HideProperties = PropertiesDisplay == DisplayProperties.Visible ? false : true;
			link.AsComment	= DisplayPropertiesToAsComment(PropertiesDisplay, Edit);
			link.Properties = linkInfo.PropertiesString();

			link.End = linkInfo.EndTrim;
			link.Text = linkInfo.Text;

			return link;
		}

		public IItemsVisbility GetVisibleItems(ID2HMLDataCollection Items, bool IsAutoUpdated)
		{
			// The new ItemsVisibility object supplies the starting DisplayPrompt value that is
			// handed to the dialog before it opens.
			ItemsVisibility IV = new ItemsVisibility(null, false);
			StylesDialog StyleDlg = new StylesDialog(_source);

			StyleDlg.LoadItems(Items, IsAutoUpdated);

			StyleDlg.DisplayPrompt = IV.DisplayPrompt;
			// The dialog is disposed on both OK and cancel before the result is checked, and a
			// cancel returns null instead of a partly filled object.
			bool result = StyleDlg.ShowDialog(_parentWindow) == DialogResult.OK;
			if (result)
			{
				IV.Items = StyleDlg.GetItems();
				IV.ApplyToTemplate = StyleDlg.ApplyToTemplate;
				IV.DisplayPrompt = StyleDlg.DisplayPrompt;
			}
			StyleDlg.Dispose();
			if (!result)
				return null;

			return IV;
		}

		public string GetVisibleItemsByString(string Styles, bool IsAutoUpdated)
		{
			ItemsVisibility IV = new ItemsVisibility(null, false);
			StylesDialog StyleDlg = new StylesDialog(_source);

			StyleDlg.LoadItems(Styles, IsAutoUpdated);

			StyleDlg.DisplayPrompt = IV.DisplayPrompt;
			// A cancelled dialog gives an empty string, not null.
			string retStr = "";
			if (StyleDlg.ShowDialog(_parentWindow) == DialogResult.OK)
			{
				IV.Items = StyleDlg.GetItems();
				IV.ApplyToTemplate = StyleDlg.ApplyToTemplate;
				IV.DisplayPrompt = StyleDlg.DisplayPrompt;
				retStr = IV.AsString();
			}
			StyleDlg.Dispose();

			return retStr;
		}

		public IItemsVisbility MakeItemsVisible()
		{
			InfoBox Info = new InfoBox();
			Info.Caption = UIConst.ProductName;
			ItemsVisibility IV = new ItemsVisibility(null, false);

			// Visible is true only when the user answers Yes.
			IV.Visible = Info.Show(_parentWindow, D2HConst.ShowHiddenItems, 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			// DisplayPrompt is the inverse of the "don't show again" checkbox, so ticking it turns
			// off later prompts.
			IV.DisplayPrompt = !Info.NotShowAgain;

			Info.Dispose();
			return IV;
		}

		public object[] GetImageHotSpots(object Areas, string Command, EditModes EditMode)
		{
			HotPictureSelectionDialog Dlg =
				new HotPictureSelectionDialog(_source, Areas, Command, EditMode);
			// Starting from an empty array means a cancelled dialog returns no hot spots instead
			// of null.
			object[] Results = new object[0];

			if (Dlg.ShowDialog(_parentWindow) == DialogResult.OK)
			{
				Results = Dlg.Results;
			}

			Dlg.Dispose();

			return Results;
		}

		public int DWExtensionVersion
		{
			// Always reports the constant 2.
			get { return 2; }
		}

		public void AboutBox()
		{
			AboutDialog Dlg = new AboutDialog();
			Dlg.ShowDialog(_parentWindow);
			Dlg.Dispose();
		}

		public void ShowOptions()
		{
			OptionsDialog Dlg = new OptionsDialog();
			Dlg.ShowDialog(_parentWindow);
			Dlg.Dispose();
		
			// After the modal dialog closes, the owner window is brought back to the foreground;
			// this is skipped when no parent window was set.
			if (_parentWindow != null)
			{
				WinAPI.SetForegroundWindow(_parentWindow.Handle);
				WinAPI.SetWindowPos(_parentWindow.Handle, 0, 0, 0, 0, 0, 3u);
			}
		}

		public ID2HMLLink NewLink()
		{
			return new Link();
		}

		public ID2HMLData NewData()
		{
			return new Data();
		}

		public ID2HMLDataCollection NewDataCollection()
		{
			return new D2HMLDataCollection();
		}

		/// <summary>
		/// These overloads wrap plain text in a new Link and fill in SubBehavior.Default where none
		/// is given, so every path ends in the nine-argument overload.
		/// </summary>
		private ID2HMLLink GetLink(string Text, string Style, 
			BehaviorConstants behavior, LinkTypeConstants linkType,
			DisplayProperties PropertiesDisplay, bool ShowAsButton, bool Select,	bool Edit)
		{
			return GetLink(new Link(Text), Style, behavior, linkType,
				PropertiesDisplay, ShowAsButton, Select, Edit, SubBehavior.Default);
		}

		private ID2HMLLink GetLink(string Text, string Style, BehaviorConstants behavior,
			LinkTypeConstants linkType, DisplayProperties PropertiesDisplay, bool ShowAsButton, bool Select,	
			bool Edit, SubBehavior subBehavior)
		{
			return GetLink(new Link(Text), Style, behavior, linkType,
				PropertiesDisplay, ShowAsButton, Select, Edit, subBehavior);
		}

		private ID2HMLLink GetLink(ID2HMLLink link, string Style, BehaviorConstants behavior, 
			LinkTypeConstants linkType, DisplayProperties PropertiesDisplay, bool ShowAsButton, 
			bool Select,bool Edit)
		{
			return GetLink(link, Style, behavior, linkType, PropertiesDisplay, 
				ShowAsButton, Select, Edit, SubBehavior.Default);
		}

		/// <summary>
		/// Builds the dialog, loads it with the link and display options, and then either browses
		/// (Select true) or shows it for editing. The link comes back only on OK, otherwise null.
		/// </summary>
		private ID2HMLLink GetLink(ID2HMLLink link, string Style, BehaviorConstants behavior, 
			LinkTypeConstants linkType, DisplayProperties PropertiesDisplay, bool ShowAsButton, 
			bool Select, bool Edit, SubBehavior subBehavior)
		{
			ID2HMLLink l = null;
			ILinkDialog Dlg = GetDialog(behavior, linkType, subBehavior);
			if (!(linkType == LinkTypeConstants.d2hLinkPopup && (int) linkType == 0))
				Dlg.LoadProjectData();

			LoadLink(Dlg, link, Style, PropertiesDisplay, ShowAsButton, Edit);

			if (Select)
			{
				if (Dlg.Browse(_parentWindow, false) == DialogResult.OK)
					l = Dlg.GetLink();
			}
			else
			{
				if (Dlg.ShowDialog(_parentWindow) == DialogResult.OK)
					l = Dlg.GetLink();
			}


			// Dispose runs before the parent window is brought forward, so the dialog is gone by
			// the time focus returns.
			Dlg.Dispose();

			if (_parentWindow != null)
			{
				WinAPI.SetForegroundWindow(_parentWindow.Handle);
				WinAPI.SetWindowPos(_parentWindow.Handle, 0, 0, 0, 0, 0, 3u);
			}

			return l;
		}

		private void	LoadLink(ILinkDialog dialog, ID2HMLLink link, string style, 
			DisplayProperties display, bool asButton, bool edit)
		{
			// Only the WholeHidden bit is passed on here; the other bits are handled below.
			dialog.LoadLink(link, style, (display & DisplayProperties.WholeHidden) != 0);
			// ShowAsButton is set only when it is true, so a false value leaves the dialog's own
			// default.
			if (asButton)
				dialog.ShowAsButton = asButton;
			if ((display & DisplayProperties.OnlyAsComment) != 0)
				dialog.OnlyAsComment = true;
			// Without edit, the dialog keeps its own AsComment and HideProperties values and only
			// the flags above are applied.
			if (!edit)
				return;

			// When both AsComment and AsStyle bits are set, AsComment wins; with neither set, the
			// dialog's value stays as it is.
			if ((display & DisplayProperties.AsComment) != 0)
				dialog.AsComment = true;
			else if ((display & DisplayProperties.AsStyle) != 0)
				dialog.AsComment = false;

			// Likewise Hidden takes priority over Visible, and with neither bit the dialog's
			// setting is left unchanged.
			if ((display & DisplayProperties.Hidden) != 0)
				dialog.HideProperties = true;
			else if ((display & DisplayProperties.Visible) != 0)
				dialog.HideProperties = false;
		}

		private ILinkDialog GetDialog(BehaviorConstants behavior, LinkTypeConstants linkType,
			SubBehavior subBehavior)
		{
			ILinkDialog d;
			// Building the dialog and creating its control handle inside this scope ties the
			// theming state to the window when it is created; CreateControl forces that to happen
			// here and not later.
			using (new EnableThemingInScope(true))
			{
				switch (behavior)
				{
					case BehaviorConstants.d2hBehaviorTopicLink:
					case BehaviorConstants.d2hBehaviorContentsTitle:
						// Only the topic-link and collection dialogs, plus the Flash dialog,
						// receive the current Document, so Document must be set before those link
						// types are requested.
						d = new TopicLinkDialog(_source, _document, behavior, linkType);
						break;

					case BehaviorConstants.d2hBehaviorTopicProperties:
						d = new TopicPropertiesDialog(_source, behavior, linkType);
						break;
					
					case BehaviorConstants.d2hBehaviorInlineExpand:
					case BehaviorConstants.d2hBehaviorInlinePopup:
					case BehaviorConstants.d2hBehaviorInlineDropdown:
						d = new InlineLinkDialog(_source, behavior, linkType);
						break;
					
					case BehaviorConstants.d2hBehaviorVariable:
						d = new VariableDialog(_source, behavior, linkType);
						break;
					
					default:
						// Every behavior not listed above, such as group, keyword, link tag,
						// context ID and conditional text, falls through to here.
						if (subBehavior == SubBehavior.FlashMove)
							d = new FlashMovieDialog(_document);
						else
							d = new CollectionDialog(_source, _document,
								behavior, linkType);
						break;
				}
				d.CreateControl();
			}
			return d;
		}

		private bool DisplayPropertiesToAsComment(DisplayProperties display, bool edit)
		{
			// Exact OnlyAsComment always stores the properties as a comment.
			if (display == DisplayProperties.OnlyAsComment)
				return true;

			// When editing, the caller's flag decides. Otherwise the global option decides: for
			// example, edit false with display Visible gives true only if
			// Options.ApplyConditionMethod is AsComment.
			return edit ? display == DisplayProperties.AsComment :
				Options.ApplyConditionMethod == DisplayProperties.AsComment;
		}

        internal static Version FrameworkVersion
        {
            get
            {
                // Reads the version of the assembly that defines Form, which is the loaded
                // System.Windows.Forms.
                Assembly a = Assembly.GetAssembly(typeof(Form));
                return a.GetName().Version;
            }
        }

		internal static bool IsInvisibleStyle(string style, SourceType source)
		{
			// Any source other than Word is checked against the HTML style list.
			return source == SourceType.Word ? DocToHelpInstance.IsInvisibleStyle(style) :
				DocToHelpInstance.IsInvisibleHTMLStyle(style);
		}

        /// <summary>
        /// Used only to send the Flash request to its own dialog inside GetDialog's default case.
        /// </summary>
        private enum SubBehavior
		{
			Default,
			FlashMove
		}
	}

	/// <summary>
	/// Excluded from COM, so it is usable only from managed code.
	/// </summary>
	[ComVisible(false)]
	public class BrowseEventArgs : EventArgs
	{
		private object	_data;

		public BrowseEventArgs(object data)
		{
			_data = data;
		}

		public object Data
		{
			get { return _data;	}
		}
	}
}
