/*
 * Provides a property-grid drop-down editor that hosts a condition editor with platform, target
 * and attribute combo boxes. EditValue gets the editor service, loads the string value into the
 * shared editor, shows it as a drop-down and returns the edited string unless Escape was pressed.
 * _canClose is cleared just before an inner combo opens its list and set again when that list
 * closes or the editor loses focus, and CanCloseDropdown reports it to whatever asks through
 * IDropdownManager. Return and Escape in any of the three combos close the drop-down, committing
 * or discarding the edit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using C1.Util;

namespace DocToHelpUI
{
	public class D2HConditionDropDown : UITypeEditor, IDropdownManager
	{
		/// <summary>
		/// Fetched again on every EditValue call; the KeyDown handler closes the drop-down through
		/// whatever instance was stored last.
		/// </summary>
		private IWindowsFormsEditorService	_edSvc;
		private D2HConditionEditor			_editor;
		/// <summary>
		/// Set only by Escape; when true, EditValue returns the incoming value unchanged.
		/// </summary>
		private bool						_cancel;
		/// <summary>
		/// False while one of the three combos has its own list open, true otherwise.
		/// </summary>
		private bool						_canClose = true;

		/// <summary>
		/// One editor control is built here and reused by every later EditValue call, so its
		/// handlers are attached only once.
		/// </summary>
		public D2HConditionDropDown()
		{
			_editor						= new D2HConditionEditor();
			_editor.Font				= UIUtils.GetDefaultFont();
			_editor.BorderStyle			= BorderStyle.FixedSingle;

			_editor._cmbPlatforms.KeyDown			+= new KeyEventHandler(_editor_KeyDown);
			_editor._cmbTargets.KeyDown				+= new KeyEventHandler(_editor_KeyDown);
			_editor._cmbAttributes.KeyDown			+= new KeyEventHandler(_editor_KeyDown);

			// BeforeDropDown is routed to the GotFocus handler, which clears _canClose while a
			// combo's list is open.
			_editor._cmbPlatforms.BeforeDropDown	+= new EventHandler(_editor_GotFocus);
			_editor._cmbTargets.BeforeDropDown		+= new EventHandler(_editor_GotFocus);
			_editor._cmbAttributes.BeforeDropDown	+= new EventHandler(_editor_GotFocus);

			_editor._cmbPlatforms.DropDownClosed	+= new EventHandler(_editor_LostFocus);
			_editor._cmbTargets.DropDownClosed		+= new EventHandler(_editor_LostFocus);
			_editor._cmbAttributes.DropDownClosed	+= new EventHandler(_editor_LostFocus);

			_editor.LostFocus						+= new EventHandler(_editor_LostFocus);
			_editor.Leave							+= new EventHandler(_editor_LostFocus);
		}

		public D2HProject Project
		{
			get	{return _editor.Project;}
			set	{_editor.Project = value;}
		}

		public int ClientWidth
		{
			get	{ return _editor.Width; }
			set	{ _editor.Width = value;}
		}
		
		public bool CanCloseDropdown
		{
			get	{return _canClose;}
		}

		//****************************************************************************
		#region ** UITypeEditor methods

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext ctx)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext ctx, IServiceProvider provider, object value)
		{
			_edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (_edSvc == null)
			{
				return value;
			}

			_editor.Value		= (string)value;
			_editor.BackColor	= (provider as ComboBox).BackColor;
			_editor.Parent		= provider as Control;
			// Both flags are reset before each edit so an Escape or open list from an earlier
			// session does not carry over.
			_cancel				= false;
			_canClose			= true;

			// DropDownControl blocks until the drop-down is closed, so the lines after it run only
			// once editing ends.
			_edSvc.DropDownControl(_editor);

			if (_cancel == false)
			{
				value = _editor.Value;
			}

			return value;
		}

		//****************************************************************************

		private void _editor_GotFocus(object sender, EventArgs e)
		{
			_canClose = false;
		}
		//****************************************************************************

		private void _editor_LostFocus(object sender, EventArgs e)
		{
			_canClose = true;
		}
		//****************************************************************************

		private void _editor_KeyDown(object sender, KeyEventArgs e)
		{
			// Keys pressed with Shift, Ctrl or Alt are ignored, so only a bare Return or Escape
			// closes the drop-down.
			if (e.Modifiers != 0)
				return;

			switch (e.KeyCode)
			{
				case Keys.Return:	_canClose	= true; _edSvc.CloseDropDown(); break;
				case Keys.Escape:	_cancel		= true; _edSvc.CloseDropDown(); break;
			}
		}

		#endregion
	}
}
