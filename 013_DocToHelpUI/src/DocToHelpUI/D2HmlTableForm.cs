/*
 * Dialog for inserting a table: it reads rows, columns and three check options from the serialized
 * _properties into controls, and writes them back through D2HMLTable. In edit mode the size boxes
 * are disabled and blanked, and that disabled state is what SaveProperties records as EditMode.
 * The Validated handlers keep each enabled spin box's text in step with its value.
 */
using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
	public partial class D2HmlTableForm : D2HmlBaseForm
	{
		#region Constructor

		public D2HmlTableForm()
		{
            _dialogType = D2HMLDialogType.Table;
			InitializeComponent();
		}
		#endregion

		#region Protected methods

		protected override void InitializeForm()
		{
			base.InitializeForm();
			// The table dialog has no attributes section.
			_hasAttributes = false;

			_tbRows.Validated += new EventHandler(ValidateNumber);
			_tbCols.Validated += new EventHandler(ValidateNumber);
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
            D2HMLTable property = new D2HMLTable(_properties);
            // In edit mode the row and column counts cannot change, so their labels and inputs are
            // disabled and their text is blanked.
            if (property.EditMode)
            {
                _lblHotspotText.Enabled = false;
                _lblCols.Enabled = false;
                _tbRows.Enabled = false;
                _tbCols.Enabled = false;
                _tbRows.Text = string.Empty;
                _tbCols.Text = string.Empty;
            }
            else
            {
                // NumericUpDown.Value rejects values outside its range of 1 to 1,000,000.
                _tbRows.Value = property.Rows;
                _tbCols.Value = property.Cols;
            }
            _chbBorders.Checked = property.AllowBorders;
            _chbIndent.Checked = property.AllowIndent;
            _chbFillHeading.Checked = property.FillHeading;
		}

		protected override void SaveProperties()
		{
            D2HMLTable property = new D2HMLTable();
            // Stores the edit mode, which is the inverse of whether the size boxes were enabled
            // in LoadProperties.
            property.EditMode = !_tbRows.Enabled;
            // The values are read even in edit mode, where the boxes only look blank.
            property.Rows = (int)_tbRows.Value;
            property.Cols = (int)_tbCols.Value;
            property.AllowBorders = _chbBorders.Checked;
            property.AllowIndent = _chbIndent.Checked;
            property.FillHeading = _chbFillHeading.Checked;
            // The serialized result replaces the form's property string.
            _properties = property.ToString();
        }

		protected virtual void ValidateNumber(object sender, EventArgs e)
		{
			NumericUpDown control = sender as NumericUpDown;
			// Only enabled boxes are rewritten, so the blank text of edit mode stays blank.
			// Writing Text from Value makes the display match the committed number.
			if (control != null && control.Enabled)
			{
				control.Text = control.Value.ToString();
			}
		}
		#endregion
	}
}
