/*
 * Provides a property-grid drop-down editor for a link tag collection, hosting a D2HLinkTagEditor
 * shown through the Windows Forms editor service. EditValue binds the editor view to the
 * collection's topic, sizes the editor to its content, and blocks in DropDownControl until the
 * drop-down closes. Enter closes and keeps changes, Escape sets a cancel flag so SaveChanges is
 * skipped. Error events from the view switch CanCloseDropdown to false between BeforeError and
 * AfterError.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DocToHelpUI
{
	// dropdown editor for link tag
	public class D2HLinkTagDropDown : UITypeEditor, IDropdownManager
	{
		private IWindowsFormsEditorService	_edSvc;
		private D2HLinkTagEditor				_editor;
		private bool						_cancel;
		private bool						_canClose = true;

		//-------------------------------------------------------------------
		public D2HLinkTagDropDown()
		{
			// create editor
			_editor = new D2HLinkTagEditor();
			_editor.Font = C1.Util.UIUtils.GetDefaultFont();
			_editor.BorderStyle = BorderStyle.FixedSingle;
			// The view and the tool strip share one key handler so Enter and Escape work wherever
			// focus sits in the editor.
			_editor.View.KeyDown += new KeyEventHandler(_editor_KeyDown);
			_editor.ToolStrip.KeyDown += new KeyEventHandler(_editor_KeyDown);
			_editor.View.AfterError += new EventHandler(_editor_AfterError);
			_editor.View.BeforeError += new EventHandler(_editor_BeforeError);
		}
		//-------------------------------------------------------------------
		public int ClientWidth
		{
			get { return _editor.Width; }
			set { _editor.Width = value; }
		}
		//-------------------------------------------------------------------
		public bool CanCloseDropdown
		{
			get { return _canClose; }
		}
		//-------------------------------------------------------------------
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext ctx)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		//-------------------------------------------------------------------
		public override object EditValue(ITypeDescriptorContext ctx, IServiceProvider provider, object value)
		{
			// check service
			_edSvc = (IWindowsFormsEditorService)provider.GetService(
				typeof(IWindowsFormsEditorService));
			// Without the editor service no drop-down can be shown, so the value comes back
			// unchanged.
			if (_edSvc == null)
				return value;

			// set value
			D2HLinkTagCollection vals = value as D2HLinkTagCollection;
			// Anything other than a link tag collection returns here without showing the editor.
			if (vals == null)
				return vals;
			_editor.View.Topic = vals.Topic;

			// set up the editor to match the size of its contents
			// adding some more at the bottom
			Size sz = _editor.MeasureContent();
			sz.Width = Math.Max(sz.Width, _editor.Width);
			sz.Height += 50;
			_editor.ClientSize = sz;

			// The flag is reset on every edit because the same instance is reused; DropDownControl
			// returns only once the drop-down has closed.
			_cancel = false;
			_edSvc.DropDownControl(_editor);
			if (!_cancel)
			{
				// Edits go through the view, and the same collection object is returned below.
				_editor.View.SaveChanges();
			}

			// return possibly modified value
			return value;
		}
		//-------------------------------------------------------------------
		private void _editor_BeforeError(object sender, EventArgs e)
		{
			_canClose = false;
		}
		//-------------------------------------------------------------------
		private void _editor_AfterError(object sender, System.EventArgs e)
		{
			_canClose = true;
		}
		//-------------------------------------------------------------------
		private void _editor_KeyDown(object sender, KeyEventArgs e)
		{
			// only handle plain-old enter or escape when close
			if (e.Modifiers != 0)
				return;
			switch (e.KeyCode)
			{
				// cancel and close
				case Keys.Escape:
					// The flag is set before closing so EditValue sees it once DropDownControl
					// returns.
					_cancel = true;
					_edSvc.CloseDropDown();
					break;

				// close and keep changes
				case Keys.Enter:
					_edSvc.CloseDropDown();
					break;
			}
		}
	}
}
