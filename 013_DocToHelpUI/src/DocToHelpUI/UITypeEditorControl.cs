using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DocToHelpUI
{
	/// <summary>
	/// Grid cell editor for a drop-down UITypeEditor: a combo box that serves the editor as its
	/// IWindowsFormsEditorService, so the editor's control is shown in a pop-up under the box.
	/// The grid hands the cell value in through C1EditorInitialize and takes it back through
	/// C1EditorGetValue.
	/// </summary>
	[ToolboxItem(false)]
	public class UITypeEditorControl : ComboBox, IServiceProvider, IWindowsFormsEditorService
	{
		private UITypeEditor	_editor;
		private bool			_editable;
		private object			_value;
		private Form			_dropDown;
		private bool			_editing;

		/// <summary>
		/// Initializes a new UITypeEditorControl.
		/// </summary>
		/// <param name="editor">The editor that edits the cell value.</param>
		/// <param name="editable">Whether the cell text may be typed too.</param>
		public UITypeEditorControl(UITypeEditor editor, bool editable)
		{
			_editor = editor;
			_editable = editable;
			DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			// a one-pixel list: the editor's pop-up stands in for the native one
			DropDownHeight = 1;
			IntegralHeight = false;
		}

		#region grid editor protocol

		/// <summary>
		/// Takes the cell value in before editing starts.
		/// </summary>
		public void C1EditorInitialize(object value, IDictionary editorAttributes)
		{
			_value = value;
			UpdateText();
		}

		/// <summary>
		/// The edited value: typed text in an editable box, else what the editor returned.
		/// </summary>
		public object C1EditorGetValue()
		{
			if (_editable && (_value == null || _value is string))
				return Text;
			return _value;
		}

		#endregion

		#region IServiceProvider, IWindowsFormsEditorService

		public new object GetService(Type serviceType)
		{
			if (serviceType == typeof(IWindowsFormsEditorService))
				return this;
			return base.GetService(serviceType);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}

		/// <summary>
		/// Shows the control under the box and returns when the pop-up closes.
		/// </summary>
		public void DropDownControl(Control control)
		{
			if (_dropDown == null)
			{
				_dropDown = new Form();
				_dropDown.FormBorderStyle = FormBorderStyle.None;
				_dropDown.ShowInTaskbar = false;
				_dropDown.StartPosition = FormStartPosition.Manual;
				_dropDown.KeyPreview = true;
				_dropDown.Deactivate += new EventHandler(_dropDown_Deactivate);
			}
			_dropDown.Controls.Clear();
			control.Dock = DockStyle.None;
			control.Location = Point.Empty;
			_dropDown.Controls.Add(control);
			control.Visible = true;
			_dropDown.ClientSize = new Size(Math.Max(control.Width, Width), control.Height);
			control.Width = _dropDown.ClientSize.Width;

			// below the box, or above it when the screen has no room below
			Rectangle screen = Screen.FromControl(this).WorkingArea;
			Point pt = PointToScreen(new Point(0, Height));
			if (pt.Y + _dropDown.Height > screen.Bottom)
				pt.Y = Math.Max(screen.Top, PointToScreen(Point.Empty).Y - _dropDown.Height);
			if (pt.X + _dropDown.Width > screen.Right)
				pt.X = Math.Max(screen.Left, screen.Right - _dropDown.Width);
			_dropDown.Location = pt;

			_dropDown.Show(FindForm());
			control.Focus();
			while (_dropDown != null && _dropDown.Visible && !IsDisposed)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			if (_dropDown != null)
				_dropDown.Controls.Clear();
		}

		public void CloseDropDown()
		{
			if (_dropDown != null && _dropDown.Visible)
				_dropDown.Hide();
		}

		public DialogResult ShowDialog(Form dialog)
		{
			return dialog.ShowDialog(FindForm());
		}

		#endregion

		#region overrides

		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			DroppedDown = false;
			// the box opens the editor once at a time; the editor's own pop-up follows
			if (!_editing)
				BeginInvoke(new MethodInvoker(EditValue));
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Modifiers == Keys.Alt))
			{
				e.Handled = true;
				if (!_editing)
					EditValue();
				return;
			}
			base.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!_editable)
				e.Handled = true;
			base.OnKeyPress(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _dropDown != null)
			{
				_dropDown.Controls.Clear();
				_dropDown.Dispose();
				_dropDown = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region private

		private void EditValue()
		{
			if (_editor == null || IsDisposed)
				return;
			_editing = true;
			try
			{
				object value = _editable && (_value == null || _value is string) ? Text : _value;
				_value = _editor.EditValue(null, this, value);
				UpdateText();
			}
			finally
			{
				_editing = false;
			}
			Focus();
		}

		private void UpdateText()
		{
			string text = _value == null ? string.Empty : _value.ToString();
			if (DropDownStyle == ComboBoxStyle.DropDownList)
			{
				// a list box shows its selected item: the one item is the value's text
				Items.Clear();
				Items.Add(text);
				SelectedIndex = 0;
			}
			else
			{
				Text = text;
			}
		}

		private void _dropDown_Deactivate(object sender, EventArgs e)
		{
			// the editor may keep its pop-up open (while its own list or a message is up)
			IDropdownManager manager = _editor as IDropdownManager;
			if (manager != null && !manager.CanCloseDropdown)
				return;
			CloseDropDown();
		}

		#endregion
	}
}
