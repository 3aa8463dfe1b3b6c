using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DocToHelpUI
{
	/// <summary>
	/// UITypeEditor that provides a drop-down combobox-like user interface for editing
	/// the composite properties Keywords and Groups.
	/// </summary>
	public class D2HKeywordGroupEditor : UITypeEditor
	{
		IWindowsFormsEditorService _edSvc;
		D2HTopicGridCollectionEditor _tree;
		D2HTopicGrid _grid;
		/// <summary>
		/// Set by Escape. When true, the drop-down's edits are not saved.
		/// </summary>
		bool _cancel;

		/// <summary>
		/// Initializes a new D2HKeywordGroupEditor instance.
		/// </summary>
		/// <param name="grid"></param>
		public D2HKeywordGroupEditor(D2HTopicGrid grid, bool editKeywords)
		{
			_grid = grid;
			if (editKeywords)
				_tree = new D2HTopicGridKeywordCollectionEditor(grid.CurrentSelection);
			else
				_tree = new D2HTopicGridGroupCollectionEditor(grid.CurrentSelection);
			_tree.InitStateImageList();
			_tree.Font = C1.Util.UIUtils.GetDefaultFont();
			_tree.BorderStyle = BorderStyle.FixedSingle;
			_tree.KeyPress += new KeyPressEventHandler(_tree_KeyPress);
		}

		// Return the Edit Style
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext ctx)
		{
			// Show the DropDown style
			return UITypeEditorEditStyle.DropDown;
		}

		// Edit the property and return the result
		public override object EditValue(
			ITypeDescriptorContext ctx,
				IServiceProvider provider,
				object value)
		{
			// Gets IWindowsFormsEditorService so you can display a UI
			_edSvc = (IWindowsFormsEditorService)
				provider.GetService(typeof(IWindowsFormsEditorService));
			// Without the editor service no drop-down can be shown, so the value is returned
			// unchanged.
			if (_edSvc == null)
				return value;
			// Cast the value
			D2HIndex tags = value as D2HIndex;
			if (tags == null)
				return value;
			// Initialize the list
			_tree.Populate();
			_tree.SetCheckedItems();
			Size size = _tree.MeasureContent();
			// Width is capped at 300 and height at the working area. A measured 450x900 on a
			// 1040-high working area becomes 300x900.
			size.Width = Math.Min(300, size.Width);
			size.Height = Math.Min(SystemInformation.WorkingArea.Height, size.Height);
			_tree.ClientSize = size;
			// Display the drop-down
			_cancel = false;
			// Blocks until the drop-down closes.
			_edSvc.DropDownControl(_tree);
			if (_cancel == false)
			{
				// No wait cursor without a main form. A null resource in using is allowed.
				using (WaitCursor w = _grid.MainForm == null?
					null: 
					new WaitCursor(_grid.MainForm, Properties.Resources.sSavingChanges))
				{
					_tree.Save();
				}
			}

			// Return the resulting value
			return value;
		}

		private void _tree_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case (char)27:
					// cancel
					e.Handled = true;
					_cancel = true;
					_edSvc.CloseDropDown();
					break;
				case (char)13:
				// save changes
					e.Handled = true;
					_edSvc.CloseDropDown();
					break;
			}
		}
	}
}
