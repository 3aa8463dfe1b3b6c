using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// The variable hotspot dialog: the project variable whose text the hotspot shows when built
	/// (the hotspot's text names it unless it names one of its own). OK gives the style C1HVariable
	/// and "|variable=name".
	/// </summary>
	public class D2HmlVariableForm : D2HmlBaseForm
	{
		private Label _lblVariable;
		private ComboBox _cmbVariable;
		private TextBox _txtValue;

		public D2HmlVariableForm()
		{
			_dialogType = D2HMLDialogType.Variable;
			InitializeComponent();
		}

		protected override void InitializeForm()
		{
			base.InitializeForm();
			_cmbVariable.Items.Clear();
			if (Project != null)
			{
				foreach (D2HVariable variable in Project.Variables)
				{
					if (_cmbVariable.FindStringExact(variable.Name) < 0)
						_cmbVariable.Items.Add(variable.Name);
				}
			}
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			_cmbVariable.Text = _attributes.Contains("variable") ? _attributes.Unescaped("variable") : _text.Trim();
		}

		protected override bool SaveData()
		{
			string name = GetControlText(_cmbVariable);
			if (name.Length == 0)
			{
				MessageBox.Show(this, Properties.Resources.sD2HmlEmptyVariable, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			_style = D2HMLStylesHTML.C1HVariable;
			_attributes = new C1.Util.Properties();
			_attributes["variable"] = Decoder.SetEscape(name);
			return base.SaveData();
		}

		/// <summary>
		/// Shows the text of the variable picked (its first definition).
		/// </summary>
		private void _cmbVariable_TextChanged(object sender, EventArgs e)
		{
			_txtValue.Text = string.Empty;
			if (Project == null)
				return;
			foreach (D2HVariable variable in Project.Variables)
			{
				if (string.Compare(variable.Name, _cmbVariable.Text.Trim(), true) == 0)
				{
					_txtValue.Text = variable.Text;
					break;
				}
			}
		}

		private void InitializeComponent()
		{
			this._lblVariable = new Label();
			this._cmbVariable = new ComboBox();
			this._txtValue = new TextBox();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			// _lblVariable
			this._lblVariable.AutoSize = true;
			this._lblVariable.Location = new Point(4, 36);
			this._lblVariable.Name = "_lblVariable";
			this._lblVariable.Text = "&Variable:";
			// _cmbVariable
			this._cmbVariable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this._cmbVariable.Location = new Point(75, 33);
			this._cmbVariable.Name = "_cmbVariable";
			this._cmbVariable.Size = new Size(225, 21);
			this._cmbVariable.Sorted = true;
			this._cmbVariable.TextChanged += new EventHandler(this._cmbVariable_TextChanged);
			// _txtValue
			this._txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._txtValue.Location = new Point(75, 60);
			this._txtValue.Multiline = true;
			this._txtValue.Name = "_txtValue";
			this._txtValue.ReadOnly = true;
			this._txtValue.ScrollBars = ScrollBars.Vertical;
			this._txtValue.Size = new Size(225, 90);
			this._gbOptions.Visible = false;
			this._splitContainerMain.Panel1.Controls.Add(this._lblVariable);
			this._splitContainerMain.Panel1.Controls.Add(this._cmbVariable);
			this._splitContainerMain.Panel1.Controls.Add(this._txtValue);
			// D2HmlVariableForm
			this.ClientSize = new Size(600, 220);
			this.Name = "D2HmlVariableForm";
			this.Text = "Variable";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
