/*
 * Edits the condition on conditional text. LoadProperties hands the condition to the condition
 * editor, and SaveProperties stores it in the hotspot's properties after a '|', with the
 * conditional style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The conditional text dialog: the platforms, targets and attributes the text is built for
	/// (D2HConditionEditor), written as the hotspot's properties
	/// ("|platform=htmlhelp+nethelp;target=Web;attribute=Level:Basic") with the style C1HConditional.
	/// </summary>
	public class D2HmlConditionalText : D2HmlBaseForm
	{
		private D2HConditionEditor _conditionEditor;

		public D2HmlConditionalText()
		{
			_dialogType = D2HMLDialogType.ConditionalText;
			_hasAttributes = false;
			InitializeComponent();
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			_conditionEditor.Project = Project;
			// A non-empty link body wins over the properties; otherwise the leading '|' is
			// stripped so the editor sees only the condition.
			string condition = _linkBody.Length > 0 ? _linkBody : _properties.TrimStart('|');
			_conditionEditor.Value = condition;
		}

		protected override void SaveProperties()
		{
			_style = D2HMLStylesHTML.C1HConditional;
			string condition = _conditionEditor.Value;
			_properties = string.IsNullOrEmpty(condition) ? string.Empty : "|" + condition;
		}

		private void InitializeComponent()
		{
			this._conditionEditor = new D2HConditionEditor();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			// _conditionEditor
			this._conditionEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this._conditionEditor.Location = new Point(0, 30);
			this._conditionEditor.Name = "_conditionEditor";
			this._conditionEditor.Size = new Size(300, 90);
			this._gbOptions.Visible = false;
			this._splitContainerMain.Panel1.Controls.Add(this._conditionEditor);
			// D2HmlConditionalText
			this.ClientSize = new Size(600, 200);
			this.Name = "D2HmlConditionalText";
			this.Text = "Conditional Text";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
