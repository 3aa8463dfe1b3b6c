/*
 * A modal dialog that adds a variable to a Variables collection or edits an existing one. The
 * caller sets Application and Variables first; when editing, it also seeds VarName, VarText and
 * VarCondition, whose setters record the original values. The "..." button passes the current
 * condition, split into an array, to the engine's RunCommand and copies back the condition it
 * returns. When the dialog closes with OK, the inputs are validated and the variable is then added
 * or updated; any failure keeps the dialog open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;
using C1.D2HML.Gui;
using DocToHelp;

namespace C1.D2H.Gui.MainGUI
{
	using DocToHelp = global::DocToHelp; // the engine interop, not the namespace C1.DocToHelp
	public class D2HAddOrModifyVariable : Form
	{
		#region Data members

		/// <summary>
		/// Passed as the command id to RunCommand when the "..." button is clicked.
		/// </summary>
		private const int ConditionDialogCommand = 58654;

		private IContainer components;

		private Label _lblName;
		private TextBox _txtName;
		private TextBox _txtText;
		private Label _lblText;
		protected Button _btnCancel;
		protected Button _btnOK;
		private Label _lblCondition;
		private TextBox _txtCondition;
		private Button _btnCondition;

		/// <summary>
		/// On OK, true makes the dialog update the variable found by its original values instead of
		/// adding a new one.
		/// </summary>
		private bool _modify;
		private bool _secondary;
		private DocToHelp.Application _application;
		private Variables _variables;
		/// <summary>
		/// Set only by the property setters; they locate the variable to update and show whether
		/// anything changed.
		/// </summary>
		private string _origName;
		private string _origText;
		private string _origCondition;

		#endregion Data members

		#region Inherited Form Methods (InitializeComponent, Dispose)

		/// <summary>
		/// Releases the resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initializes the form.
		/// </summary>
		private void InitializeComponent()
		{
			_lblName = new Label();
			_txtName = new TextBox();
			_txtText = new TextBox();
			_lblText = new Label();
			_btnCancel = new Button();
			_btnOK = new Button();
			_lblCondition = new Label();
			_txtCondition = new TextBox();
			_btnCondition = new Button();
			SuspendLayout();
			// 
			// _lblName
			// 
			_lblName.AutoSize = true;
			_lblName.FlatStyle = FlatStyle.System;
			_lblName.Location = new Point(11, 15);
			_lblName.Name = "_lblName";
			_lblName.Size = new Size(38, 13);
			_lblName.TabIndex = 0;
			_lblName.Text = "&Name:";
			// 
			// _txtName
			// 
			_txtName.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			_txtName.Location = new Point(69, 12);
			_txtName.Name = "_txtName";
			_txtName.Size = new Size(333, 20);
			_txtName.TabIndex = 1;
			// 
			// _txtText
			// 
			_txtText.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			_txtText.Location = new Point(69, 51);
			_txtText.Multiline = true;
			_txtText.Name = "_txtText";
			_txtText.ScrollBars = ScrollBars.Vertical;
			_txtText.Size = new Size(333, 62);
			_txtText.TabIndex = 3;
			// 
			// _lblText
			// 
			_lblText.AutoSize = true;
			_lblText.FlatStyle = FlatStyle.System;
			_lblText.Location = new Point(11, 54);
			_lblText.Name = "_lblText";
			_lblText.Size = new Size(31, 13);
			_lblText.TabIndex = 2;
			_lblText.Text = "&Text:";
			// 
			// _btnCancel
			// 
			_btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			_btnCancel.CausesValidation = false;
			_btnCancel.DialogResult = DialogResult.Cancel;
			_btnCancel.Location = new Point(311, 166);
			_btnCancel.Name = "_btnCancel";
			_btnCancel.Size = new Size(91, 25);
			_btnCancel.TabIndex = 8;
			_btnCancel.Text = "&Cancel";
			_btnCancel.UseVisualStyleBackColor = true;
			// 
			// _btnOK
			// 
			_btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			_btnOK.DialogResult = DialogResult.OK;
			_btnOK.Location = new Point(214, 166);
			_btnOK.Name = "_btnOK";
			_btnOK.Size = new Size(91, 25);
			_btnOK.TabIndex = 7;
			_btnOK.Text = "&OK";
			_btnOK.UseVisualStyleBackColor = true;
			// 
			// _lblCondition
			// 
			_lblCondition.AutoSize = true;
			_lblCondition.FlatStyle = FlatStyle.System;
			_lblCondition.Location = new Point(11, 131);
			_lblCondition.Name = "_lblCondition";
			_lblCondition.Size = new Size(54, 13);
			_lblCondition.TabIndex = 4;
			_lblCondition.Text = "&Condition:";
			// 
			// _txtCondition
			// 
			_txtCondition.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			_txtCondition.Location = new Point(69, 128);
			_txtCondition.Name = "_txtCondition";
			_txtCondition.Size = new Size(303, 20);
			_txtCondition.TabIndex = 5;
			// 
			// _btnCondition
			// 
			_btnCondition.Location = new Point(378, 126);
			_btnCondition.Name = "_btnCondition";
			_btnCondition.Size = new Size(24, 23);
			_btnCondition.TabIndex = 6;
			_btnCondition.Text = "...";
			_btnCondition.UseVisualStyleBackColor = true;
			_btnCondition.Click += new EventHandler(_btnCondition_Click);
			// 
			// D2HAddOrModifyVariable
			// 
			AcceptButton = _btnOK; 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = _btnCancel;
			ClientSize = new Size(414, 203);
			Controls.Add(_btnCondition);
			Controls.Add(_lblCondition);
			Controls.Add(_txtCondition);
			Controls.Add(_btnCancel);
			Controls.Add(_btnOK);
			Controls.Add(_lblName);
			Controls.Add(_txtName);
			Controls.Add(_txtText);
			Controls.Add(_lblText);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "D2HAddOrModifyVariable";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Add Variable";
			FormClosing += new FormClosingEventHandler(D2HAddVariable_FormClosing);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion Inherited Form Methods (InitializeComponent, Dispose)

		#region Class Constructor

		public D2HAddOrModifyVariable(bool modify, bool secondary)
		{
			InitializeComponent();

			_modify = modify;
			_secondary = secondary;

			// Secondary is checked first, so a dialog that is both secondary and modify gets the
			// secondary caption, and its name box is read-only.
			if (secondary)
			{
				_txtName.ReadOnly = true;
				_txtName.TabStop = false;
				Text = Const.AddSecondaryCaption;
			}
			else if (modify)
			{
				Text = Const.ModifyVariable;
			}
		}

		#endregion Class Constructor

		#region Public Properties

		public DocToHelp.Application Application
		{
			get { return _application; }
			set { _application = value; }
		}

		public Variables Variables
		{
			get { return _variables; }
			set { _variables = value; }
		}

		public string VarName
		{
			// Only the name is trimmed, so "  abc " is validated and saved as "abc"; text and
			// condition keep their spaces.
			get { return _txtName.Text.Trim(); }
			set
			{
				_txtName.Text = value;
				_origName = value;
			}
		}

		public string VarText
		{
			get { return _txtText.Text; }
			set
			{
				_txtText.Text = value;
				_origText = value;
			}
		}

		public string VarCondition
		{
			get { return _txtCondition.Text; }
			set
			{
				_txtCondition.Text = value;
				_origCondition = value;
			}
		}

		#endregion Public Properties

		#region Private Methods

		/// <summary>
		/// Return the definition of a variable as array of strings. It is used by help compiler dialog boxes.
		/// </summary>
		private object GetPropertiesArray()
		{
			ArrayList list = new ArrayList();
			list.Clear();
			// The array always starts with two "false" entries, followed by at most one key/value
			// pair, picked by first match in the order target, platform, attribute. A condition
			// holding both target and platform sends only target. An attribute adds its name and
			// value, giving 5 entries; with no match there are only 2.
			list.Add("false");
			list.Add("false");
			Properties props = new Properties();
			props.Parse(VarCondition, BehaviorConstants.TargetPlatformAttribute);

			if (props.Contains("target"))
			{
				list.Add("target");
				list.Add(props["target"]);
			}
			else if (props.Contains("platform"))
			{
				list.Add("platform");
				list.Add(props["platform"]);
			}
			else if (props.Contains("attribute"))
			{
				AttributeInfo attrInfo = new AttributeInfo(props["attribute"]);
				list.Add("attribute");
				list.Add(attrInfo.Name);
				list.Add(attrInfo.Value);
			}
			return list.ToArray();
		}

		#endregion Private Methods

		#region Event Handling

		/// <summary>
		/// FormClosing event that validates form inputs, when the DialogResult = DialogResult.OK
		/// or prevents from closing if validation fails.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">An <see cref="T:System.Windows.Forms.FormClosingEventArgs"/> that contains the event data.</param>
		private void D2HAddVariable_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close with OK is validated, so Cancel never changes Variables.
			if (DialogResult == DialogResult.OK)
			{
				try
				{
					string name = VarName, text = VarText, cond = VarCondition;

					if (String.IsNullOrEmpty(name))
					{
						MessageBox.Show(Const.EmptyVariableNameError, Const.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						_txtName.Select();
						// Cancelling the close keeps the dialog open, with focus on the empty box.
						e.Cancel = true;
						return;
					}

					if (String.IsNullOrEmpty(text))
					{
						MessageBox.Show(Const.EmptyVariableTextError, Const.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						_txtText.Select();
						e.Cancel = true;
						return;
					}

					if (!_modify)
					{
						_variables.Add(name, text, cond);
					}
					else if (name != _origName || text != _origText || cond != _origCondition)
					{
						// The lookup uses the original name and condition because the user may
						// have changed both. Note that Update takes condition before text.
						Variable var = _variables.Item(_origName, _origCondition);
						var.Update(name, cond, text);
						Com.ReleaseVariable(ref var);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Const.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// Errors from Add or Update are shown to the user, and the dialog stays open
					// so the input can be corrected.
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Click event for button ... to show Edit Condition dialog. Invokes the application's RunCommand to perform the action.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		private void _btnCondition_Click(object sender, EventArgs e)
		{
			try
			{
				object result = _application.RunCommand(ConditionDialogCommand, this.Handle, GetPropertiesArray());

				// A null or false result leaves the condition box unchanged. Any other result is
				// cast to an object array whose first element becomes the condition text.
				if (result == null || (result.GetType() == typeof(bool) && !(bool)result))
					return;

				object[] attribs = (object[])result;
				_txtCondition.Text = (string)attribs[0];
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Const.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		#endregion Event Handling
	}
}
