using System;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using C1.Win.C1Editor;
using DocToHelp;

namespace DocToHelpUI
{
	//==============================================================================
	// Handles the Insert tab of the ribbon: links, bookmarks, pictures and flash movies, and the
	// D2HML markup (inline text, index entries, link tags, topic properties, conditional text,
	// variables, collapsible sections) of the document open in the editor.
	public class RibbonHandlerD2HML
	{
		private D2HMainForm		_mainForm;
		private C1Ribbon		_ribbon;
		private RibbonTab		_tab;

		//------------------------------------------------------------------------
		//
		public RibbonHandlerD2HML(D2HMainForm mainForm, C1Ribbon ribbon)
		{
			_mainForm = mainForm;
			_ribbon = ribbon;

			ConnectEventHandlers();
		}

		//------------------------------------------------------------------------
		//
		private void ConnectEventHandlers()
		{
			_tab = _ribbon.Tabs["Insert"];

			RibbonGroup links = _tab.Groups["Links"];
			RibbonSplitButton link = (RibbonSplitButton)links.Items["Link"];
			link.Click += new EventHandler(_item_Click);
			foreach (RibbonItem item in link.Items)
				item.Click += new EventHandler(_item_Click);
			links.Items["Bookmark"].Click += new EventHandler(_item_Click);

			RibbonGroup images = _tab.Groups["Images"];
			images.Items["InsertImage"].Click += new EventHandler(_item_Click);
			images.Items["FlashMove"].Click += new EventHandler(_item_Click);

			foreach (RibbonItem item in _tab.Groups["D2HMLStyles"].Items)
				item.Click += new EventHandler(_item_Click);

			RibbonGroup tools = _tab.Groups["Tools"];
			tools.Items["ClearCondition"].Click += new EventHandler(_item_Click);
			tools.Items["ClearFormatting"].Click += new EventHandler(_item_Click);
			// the items of Apply Style are named by the D2HML style they apply
			foreach (RibbonItem item in ((RibbonMenu)tools.Items["ApplyStyle"]).Items)
				if (!(item is RibbonSeparator))
					item.Click += new EventHandler(_applyStyle_Click);
		}

		#region Public Interface

		//--------------------------------------------------------------------
		// Raised by the editor handler when the editor's state changes: the markup can be edited
		// in the design view of a writable document only.
		public void UpdateState(object sender, EventArgs e)
		{
			XHTMLEditor editor = Editor;
			bool enabled = editor != null && !editor.IsReadOnly &&
				(editor.ViewMode == XHTMLEditorViewModes.Design || editor.ViewMode == XHTMLEditorViewModes.DesignWithMarkers);
			foreach (RibbonGroup group in _tab.Groups)
				group.Enabled = enabled;
			if (enabled)
				_tab.Groups["D2HMLStyles"].Items["CollapsibleSection"].Enabled = editor.CollapsibleSectionEnabled;
		}

		#endregion

		#region Ribbon Event Handlers

		//------------------------------------------------------------------------
		//
		private void _item_Click(object sender, EventArgs e)
		{
			XHTMLEditor editor = Editor;
			if (editor == null)
				return;
			switch (((RibbonItem)sender).ID)
			{
				case "Link":
				case "LinkInProject":		editor.EditD2HML(D2HMLDialogType.Link); break;
				case "LinkExternal":		editor.Editor.ProcessItem(XHTMLTagIndexes.Anchor); break;
				case "Bookmark":			editor.Editor.ProcessItem(XHTMLTagIndexes.Bookmark); break;
				case "InsertImage":			editor.Editor.ProcessItem(XHTMLTagIndexes.Image); break;
				case "FlashMove":			editor.Editor.ProcessItem(XHTMLTagIndexes.FlashMovie); break;
				// inline text is made and edited through its link's type; a caret in its text part keeps that part's type, which edits the link
				case "Expand":				editor.EditD2HML(editor.GetHotSpotType() == D2HMLDialogType.InlineText ? D2HMLDialogType.InlineText : D2HMLDialogType.InlineLink); break;
				case "Keyword":				editor.EditD2HML(D2HMLDialogType.Keyword); break;
				case "Group":				editor.EditD2HML(D2HMLDialogType.Group); break;
				case "LinkTag":				editor.EditD2HML(D2HMLDialogType.LinkTag); break;
				case "TopicProperties":		editor.EditD2HML(D2HMLDialogType.TopicProperties); break;
				case "Conditional":			editor.EditD2HML(D2HMLDialogType.ConditionalText); break;
				case "rbD2HMLVariable":		editor.EditD2HML(D2HMLDialogType.Variable); break;
				case "CollapsibleSection":	editor.EditD2HML(D2HMLDialogType.CollapsibleSection, null, D2HMLEditModes.CommandBarAction); break;
				case "ClearCondition":		editor.ClearFormatting(true); break;
				case "ClearFormatting":		editor.ClearFormatting(false); break;
			}
			_mainForm.UpdateRibbonEditorState(false);
		}

		//------------------------------------------------------------------------
		//
		private void _applyStyle_Click(object sender, EventArgs e)
		{
			XHTMLEditor editor = Editor;
			if (editor == null)
				return;
			editor.EditD2HML(((RibbonItem)sender).Text);
			_mainForm.UpdateRibbonEditorState(false);
		}

		#endregion

		#region Private Members

		private XHTMLEditor Editor
		{
			get { return _mainForm.GetActiveEditor(); }
		}

		#endregion
	}
}
