/*
 * A small modal dialog that asks for a whole number from 1 to 100; the caller reads SortOrder
 * after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSSEditor
{
	/// <summary>
	/// Asks the order value (1 to 100, 100 standing for "last") to give the selected styles of the
	/// style sort form.
	/// </summary>
	internal class AssignOrderForm : Form
	{
		private Label _lblOrder;
		private NumericUpDown _numOrder;
		private Button _btnOK;
		private Button _btnCancel;

		public AssignOrderForm()
		{
			InitializeComponent();
			this.Font = C1.Util.UIUtils.GetDefaultFont();
		}

		/// <summary>
		/// The order value entered.
		/// </summary>
		public int SortOrder
		{
			get { return (int)_numOrder.Value; }
			// The value is clamped into the spinner's range first, so 0 becomes 1 and 250 becomes
			// 100 instead of throwing.
			set { _numOrder.Value = Math.Max(_numOrder.Minimum, Math.Min(_numOrder.Maximum, value)); }
		}

		private void InitializeComponent()
		{
			this._lblOrder = new Label();
			this._numOrder = new NumericUpDown();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this._numOrder)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblOrder
			// 
			this._lblOrder.AutoSize = true;
			this._lblOrder.Location = new Point(12, 15);
			this._lblOrder.Name = "_lblOrder";
			this._lblOrder.TabIndex = 0;
			this._lblOrder.Text = "&Order:";
			// 
			// _numOrder
			// 
			this._numOrder.Location = new Point(70, 12);
			this._numOrder.Minimum = 1;
			this._numOrder.Maximum = 100;
			this._numOrder.Name = "_numOrder";
			this._numOrder.Size = new Size(80, 20);
			this._numOrder.TabIndex = 1;
			this._numOrder.Value = 1;
			// 
			// _btnOK
			// 
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(12, 45);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.TabIndex = 2;
			this._btnOK.Text = "OK";
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(93, 45);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.TabIndex = 3;
			this._btnCancel.Text = "Cancel";
			// 
			// AssignOrderForm
			// 
			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(180, 80);
			this.Controls.Add(this._lblOrder);
			this.Controls.Add(this._numOrder);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AssignOrderForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Assign Value";
			((System.ComponentModel.ISupportInitialize)(this._numOrder)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
