/*
 * A tab page that hosts an XHTMLEditor with a bottom toolbar of four view-mode buttons: Design,
 * Design with markers, Source and Preview. A button click changes the editor's view mode, keeps at
 * most one button checked, turns off control characters in Source mode and updates the main form's
 * ribbon. Once a document loads and the page sits inside the main form, the page takes the form's
 * renderer and checks the button for the current mode. A hidden textbox can hold focus away from
 * the editor, and D2HDocumentPage labels the page from a document.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DocToHelpUI
{
	[ToolboxItem(false)]
	public abstract class D2HEditorPage : DragTabPage
	{
		XHTMLEditor _editor;
		ToolStrip _toolStrip;
		ToolStripButton _btnDesign;
		ToolStripButton _btnSource;
		ToolStripButton _btnDesignWithMarkers;
		ToolStripButton _btnPreview;
		public TextBox _textBoxForSpecialFocus;	// under the Header of the document page there is no place for the focus, so give it on this textbox

		public D2HEditorPage()
			: base()
		{
			Padding = new Padding(0, 0, 0, 0);
			Name = "D2HEditorPage";
			_textBoxForSpecialFocus = new TextBox();
			Controls.Add(_textBoxForSpecialFocus);

			_editor = new XHTMLEditor();
			Controls.Add(_editor);

			_toolStrip = new ToolStrip();
			_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			_toolStrip.Padding = new Padding(2, 1, 2, 0);
			_toolStrip.Dock = DockStyle.Bottom;
			_btnDesign = (ToolStripButton)_toolStrip.Items.Add(Properties.Resources.sDesign, Properties.Resources.HtmlDesign);
			_btnDesignWithMarkers = (ToolStripButton)_toolStrip.Items.Add(Properties.Resources.sDesignWithMarkers, Properties.Resources.HtmlDesignWithMarkers);
			_btnSource = (ToolStripButton)_toolStrip.Items.Add(Properties.Resources.sSource, Properties.Resources.HtmlSource);
			_btnPreview = (ToolStripButton)_toolStrip.Items.Add(Properties.Resources.sPreview, Properties.Resources.HtmlPreview);
			// Icons are scaled to the Source icon's own size instead of the toolbar's default
			// scaling size.
			_toolStrip.ImageScalingSize = _btnSource.Image.Size;
			Controls.Add(_toolStrip);
			// WinForms docks children from the back of the z-order forward, so sending the toolbar
			// back lets it claim the bottom edge before the other children are laid out.
			_toolStrip.SendToBack();

			_toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(_toolStrip_ItemClicked);
			_editor.DocumentLoaded += new EventHandler(_editor_DocumentLoaded);
			_editor.TagNavBar.SetParent(this);

			// The textbox goes beneath every other child in z-order, so it can take focus without
			// being drawn over the editor.
			_textBoxForSpecialFocus.SendToBack();
		}

		public XHTMLEditor Editor
		{
			get
			{
				return _editor;
			}
		}

		public D2HMainForm MainForm
		{
			get
			{
				// Null while the page has no parent, or when its top-level control is some other
				// kind of form.
				return TopLevelControl as D2HMainForm;
			}
		}

		/// <summary>
		/// The Focus should be put in edit control
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			// The base handler is not called; whenever the page itself gets focus, including
			// through Focus() after a view switch, the focus moves on to the editor.
			Editor.Focus();
		}

		/// <summary>
		/// When user drags something, editor shoud check if data is acceptable for it.
		/// </summary>
		/// <param name="data">Data transferable in drager</param>
		internal override bool AcceptDrop(IDataObject data)
		{
			return _editor.Editor.CanAcceptDrop(data);
		}

		void _editor_DocumentLoaded(object sender, EventArgs e)
		{
			// If the document loads before the page is placed in the main form, the renderer and
			// the button check state are left unset. Only the matching button is checked here; the
			// others are not cleared.
			if (MainForm != null)
			{
				_toolStrip.Renderer = MainForm.Renderer;
				_editor.TagNavBar.SetRenderer(MainForm.Renderer);
				if (_editor.ViewMode == XHTMLEditorViewModes.Design)
					_btnDesign.Checked = true;
				else if (_editor.ViewMode == XHTMLEditorViewModes.DesignWithMarkers)
					_btnDesignWithMarkers.Checked = true;
				else if (_editor.ViewMode == XHTMLEditorViewModes.Source)
					_btnSource.Checked = true;
				else if (_editor.ViewMode == XHTMLEditorViewModes.Preview)
					_btnPreview.Checked = true;
			}
		}
		void _toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The old mode is kept so that clicking the button of the mode already active changes
			// nothing further.
			XHTMLEditorViewModes oldView = Editor.ViewMode;
			if (e.ClickedItem == _btnDesign)
				Editor.ViewMode = XHTMLEditorViewModes.Design;
			else if (e.ClickedItem == _btnDesignWithMarkers)
				Editor.ViewMode = XHTMLEditorViewModes.DesignWithMarkers;
			else if (e.ClickedItem == _btnSource)
				Editor.ViewMode = XHTMLEditorViewModes.Source;
			else if (e.ClickedItem == _btnPreview)
				Editor.ViewMode = XHTMLEditorViewModes.Preview;
			// Covers a click on the active button and any case where ViewMode keeps its value, so
			// the checks and the ribbon are not touched.
			if (Editor.ViewMode == oldView)
				return;
			// All four are recomputed from the actual mode, so the button clicked last no longer
			// stays checked.
			_btnDesign.Checked = Editor.ViewMode == XHTMLEditorViewModes.Design;
			_btnDesignWithMarkers.Checked = Editor.ViewMode == XHTMLEditorViewModes.DesignWithMarkers;
			_btnSource.Checked = Editor.ViewMode == XHTMLEditorViewModes.Source;
			_btnPreview.Checked = Editor.ViewMode == XHTMLEditorViewModes.Preview;
			if (_editor != null &&  _editor.ViewMode == XHTMLEditorViewModes.Source)
				_editor.ControlChars = false;
			// The ribbon is only updated when the page is inside the main form.
			if (MainForm != null)
				MainForm.UpdateRibbonEditorState(Editor.ViewMode == XHTMLEditorViewModes.Source);
			// Goes through OnGotFocus, which sends the focus back into the editor.
			Focus();
		}

		/// <summary>
		/// Focus out the editor with the special textbox
		/// </summary>
		internal void SpecialFocusOut()
		{
			_textBoxForSpecialFocus.Focus();
		}
		/// <summary>
		/// Focus in editor after special textbox focus out
		/// </summary>
		internal void SpecialFocusIn()
		{
			// Focus returns to the editor only if the textbox still holds it, so focus that the
			// user moved elsewhere in the meantime is not taken back.
			if (Editor != null && _textBoxForSpecialFocus.Focused)
				Editor.Focus();
		}
	}

	[ToolboxItem(false)]
	public class D2HDocumentPage : D2HEditorPage
	{
		public D2HDocumentPage(D2HDocument doc)
			: base()
		{
			// Tag holds the document's ID, not the document object.
			Tag = doc.ID;
			Text = doc.FileTitle;
			Image = doc.Image;
			Name = "D2HDocumentPage";
		}
	}



}
