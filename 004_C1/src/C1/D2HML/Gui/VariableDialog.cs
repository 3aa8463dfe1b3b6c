/*
 * Lets the user choose or type a variable name for a link, loaded from an ID2HMLLink by LoadLink
 * and returned by GetLink, which writes the name into the link's "variable" property. The list of
 * known variables is fetched lazily from the running host instance, cached as three-string
 * entries, and offered through a VariablesDialog by the browse button or Browse. When the user
 * presses OK, FormClosing may clear a name that repeats the link text, or warn about a name
 * missing from the list, and can keep the dialog open. The form's height is locked to fit
 * advancedView and follows its active height whenever that view resizes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.D2H;
using C1.D2HML.Gui;
using C1.Util;
using C1.Util.Localization;
using DocToHelp;
using Application = System.Windows.Forms.Application;

namespace C1.D2HML.Gui
{
	public class VariableDialog : System.Windows.Forms.Form, ILinkDialog
	{
		#region Controls and Fields

		private SourceType			_source;
		private LinkInfo			_linkInfo;
		private BehaviorConstants	_behavior;
		private LinkTypeConstants	_linkType;
		/// <summary>
		/// Stays null until a running host instance is found, so later calls retry; once filled it
		/// is reused, each entry being a string[3] whose first element is the variable name.
		/// </summary>
		private ArrayList			_variables;
		/// <summary>
		/// Raw "variable" property captured at load; CompareResult skips its prompt while the name
		/// is still this value.
		/// </summary>
		private string				_initialVariable;
		/// <summary>
		/// True when the loaded link has no text: the placeholder is then not mapped, the typed
		/// name becomes the link text, and OK needs a non-empty name.
		/// </summary>
		private bool				_isEmptyText;
		private int					MinWidthNormal = 356;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label		lblVariable;
		private System.Windows.Forms.TextBox	textBoxVariable;
		private System.Windows.Forms.Button		buttonCancel;
		private System.Windows.Forms.Button		buttonOK;
		private LinkTextView					linkTextView;
		private AdvancedView					advancedView;
		private BrowseButton					buttonBrowse;

		#endregion

		/// <summary>
		/// Initializes the new instance of VariableDialog.
		/// </summary>
		public VariableDialog(SourceType source, BehaviorConstants behavior, LinkTypeConstants linkType)
		{
			InitializeComponent();
			C1Localizer.LocalizeInheritedForm(this, components, new object[] { advancedView.DisplayInItems });

			_source		= source;
			_behavior	= behavior;
			_linkType	= linkType;

			_variables		= null;
			_isEmptyText	= false;
			_linkInfo		= new LinkInfo(string.Empty, behavior);

			InitializeButtons();
			InitializeSource();

			// Placeholder that the Variable getter reads back as empty.
			textBoxVariable.Text = UIConst.Name.VariableDefaultByText;
			UpdateSize(0);
		}

		#region Properties

		/// <summary>
		/// Maps the placeholder to and from empty unless _isEmptyText is set; for example, setting
		/// "" writes the placeholder, and reading the placeholder back yields "".
		/// </summary>
		private string Variable
		{
			get
			{
				string variable = textBoxVariable.Text.Trim();

				return (!_isEmptyText) && variable.Equals(UIConst.Name.VariableDefaultByText) ? string.Empty : variable;
			}
			set
			{
				textBoxVariable.Text = (((value == null) || (value.Length == 0)) && !_isEmptyText) ? UIConst.Name.VariableDefaultByText : value;
			}
		}

		#endregion

		#region Methods

		private void InitializeButtons()
		{
			advancedView.AddButton(buttonCancel);
			advancedView.AddButton(buttonOK);

			this.CancelButton = buttonCancel;
			this.AcceptButton = buttonOK;			
		}

		private void InitializeSource()
		{
			if (_source == SourceType.Editor)
				advancedView.ApplyAsVisible = false;

			if (_source == SourceType.FrontPage)
				advancedView.HidePropertiesVisible = false;

			// Non-editor sources start with AsComment on and relabel the two advancedView options.
			if (_source != SourceType.Editor)
			{
				AsComment					= true;
				advancedView.AsStyleText	= UIConst.Name.PropertiesInText;
				advancedView.AsCommentText	= UIConst.Name.PropertiesInAttribute;				
			}
		}

		/// <summary>
		/// Returns false when no variable list is available or the user cancels the picker; on OK
		/// the chosen name is selected in the text box.
		/// </summary>
		private bool BrowseVariables()
		{
			GetVariables();			
			
			if (_variables == null)
				return false;
			
			VariablesDialog dlg = new VariablesDialog(_variables, GetCurrentVariable());

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				Variable = dlg.Variable;
				ActivateTextBox(textBoxVariable);
				return true;
			}

			return false;
		}


		private ArrayList GetVariables()
		{
			if (_variables == null)
			{
				DocToHelpInstance dth = DocToHelpInstance.GetRunningDocToHelp(false, this);
				
				if (dth != null)
				{
					string[] items = (string[])dth.GetArray(58653);
				
					_variables = new ArrayList();	//	3 стр*стр*стр

					if (items != null)
					{
						bool t0 = true, t1 = true, t2 = true;
						string s1 = null, s2 = null;
					
						// The three flags cycle through the states s1, s2, add: item 0 goes to s1,
						// item 1 to s2, and item 2 adds {s1, s2, item 2}; item 3 starts the next
						// group. A trailing group of one or two items adds nothing.
						foreach(string s in items)
						{
							if (t0) 
								s1 = s;
							else if (t2) 
								s2 = s;
							else
								_variables.Add(new string[] {s1, s2, s});

							t1 = t0;
							t0 = !t0 && !t2;
							t2 = t1;
						}
					}
				}
			}

			return _variables;
		}


		/// <summary>
		/// Prompts only when the link has text and the name was changed to equal that text
		/// (case-sensitive). Yes clears the name so that the text supplies it, Cancel keeps the
		/// dialog open, and No keeps the name.
		/// </summary>
		private DialogResult CompareResult()
		{
			DialogResult result = DialogResult.No;

			if ((_linkInfo.UnescapedText != string.Empty) && 
			 !Variable.Equals(_initialVariable) && Variable.Equals(_linkInfo.UnescapedText))
			{
				result = MessageBox.Show(this, D2HConst.ItemsEqualsText, UIConst.ProductName,
										 MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			}

			if (result == DialogResult.Yes)
				Variable = string.Empty;

			return result;
		}


		/// <summary>
		/// An empty field or the placeholder falls back to the link text; for example, empty input
		/// with link text "Title" yields "Title".
		/// </summary>
		private string GetCurrentVariable()
		{
			string variable = Variable;

			return (string.IsNullOrEmpty(variable)) ? _linkInfo.UnescapedText : variable;
		}


		/// <summary>
		/// Compares only the first element of each entry, ignoring case; when no list can be
		/// fetched, every name counts as existing, so no warning appears.
		/// </summary>
		private bool IsExistingVariable(string variable)
		{
			if (GetVariables() == null)
				return true;

			foreach (string[] item in _variables)
			{
				if (string.Compare(item[0], variable, true) == 0)
					return true;
			}

			return false;
		}


		private void ActivateTextBox(System.Windows.Forms.TextBox textbox)
		{
			textbox.Focus();
			textbox.Select(0, textbox.TextLength);
		}

		private void SetOKButtonState()
		{
			// With normal link text, OK stays enabled even for an empty name, because the text
			// then supplies the variable.
			this.buttonOK.Enabled = (!_isEmptyText) || (Variable.Length > 0);
		}

		#endregion

		#region ILinkDialog members

		/// <summary>
		/// For an empty-text link the name becomes the link text and the property is cleared;
		/// otherwise the text is kept and the name is stored escaped.
		/// </summary>
		public ID2HMLLink GetLink()
		{
			Link link		= new Link();
			link.Text		= _isEmptyText ? Variable : _linkInfo.Text;
			link.End		= _linkInfo.EndTrim;
			_linkInfo["variable"] = _isEmptyText ? "" : Decoder.SetEscape(Variable);
			link.Properties = _linkInfo.PropertiesString();
			link.HideProperties = HideProperties;
			link.AsComment = AsComment;

			return link;
		}

		public void LoadLink(ID2HMLLink link, string style, bool hidden)
		{
			// _isEmptyText is set before Variable is assigned so the setter applies the right
			// placeholder rule.
			_linkInfo = new LinkInfo(link.Text, _behavior);
			DialogStorage.Load(this);

			_isEmptyText	= string.IsNullOrEmpty(_linkInfo.UnescapedText);
			linkTextView.Text = _linkInfo.UnescapedText;
			Variable		= _linkInfo.Unescaped("variable");
			_initialVariable= _linkInfo["variable"];

			if (_isEmptyText)
				advancedView.AllowMore = false;
		}

		public bool LoadProjectData()
		{
			return false;
		}

		public bool HideProperties
		{
			get
			{
				return HiddenLink || advancedView.HideProperties;
			}
			set
			{
				if (!HiddenLink)
					advancedView.HideProperties = value;
			}
		}

		public bool ShowAsButton
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool AdvancedMode
		{
			get
			{
				return !advancedView.LessMode;
			}
			set
			{
				advancedView.LessMode = !value;
			}
		}
		
		public bool AsComment
		{
			get
			{
				return advancedView.AsComment;
			}
			set
			{
				advancedView.AsComment = value;
			}
		}

		public bool OnlyAsComment
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool HiddenLink
		{
			get
			{
				return false;
			}
		}

		public SourceType Source
		{
			get
			{
				return _source;
			}
		}

		public BehaviorConstants Behavior
		{
			get
			{
				return _behavior;
			}
		}

		public LinkTypeConstants LinkType
		{
			get
			{
				return _linkType;
			}
		}

		public DialogResult Browse(IWin32Window source, bool hideOwner)
		{
			return BrowseVariables() ? DialogResult.OK : DialogResult.Cancel;
		}
		#endregion

		#region Form handlers

		/// <summary>
		/// MinHeight equals MaxHeight, so the height is fixed; when shrinking, the lower minimum is
		/// applied before Height changes, and when growing, the maximum is raised first, so neither
		/// old bound clamps the new height.
		/// </summary>
		private void UpdateSize(int verticalOffset)
		{
			if (verticalOffset < 0)
			{
				MinimumSize	= new Size(MinWidth, MinHeight);
				Height		+= verticalOffset;
				MaximumSize	= new Size(MaxWidth, MaxHeight);
			}
			else
			{
				MaximumSize	= new Size(MaxWidth, MaxHeight);
				Height		+= verticalOffset;
				MinimumSize	= new Size(MinWidth, MinHeight);
				FormStorage.AdjustBottomToDesktop(this);
			}
		}

		private int MinWidth
		{
			get
			{
				return FormStorage.CalculateWidth(MinWidthNormal, this); 
			}
		}

		private int MaxWidth
		{
			get
			{
				return MaximumSize.Width; 
			}
		}

		private int MinHeight
		{
			get
			{
				return MaxHeight;
			}
		}

		private int MaxHeight
		{
			get
			{
				// The fixed height covers everything down to the browse button plus advancedView's
				// active height, scaled by FormStorage.
				return FormStorage.CalculateHeight(buttonBrowse.Bottom + advancedView.ActiveHeight, this); 
			}
		}

		/// <summary>
		/// Checks run only for a visible dialog closed with OK: first the equal-to-text prompt,
		/// then a warning for an unknown name whose default button is Cancel, and Cancel keeps the
		/// dialog open.
		/// </summary>
		private void VariableDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!Visible)
				return;

			if (DialogResult != DialogResult.OK)
				return;

			e.Cancel = CompareResult() == DialogResult.Cancel;
			if (e.Cancel)
				return;
			
			string message = "";
			if (!IsExistingVariable(GetCurrentVariable()))
				message = string.Format(D2HConst.MissingVariable, GetCurrentVariable());
				
			if (message.Length > 0)
				e.Cancel = MessageBox.Show(this.Parent, message, UIConst.ProductName, 
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, 
					MessageBoxDefaultButton.Button2) == DialogResult.Cancel;
		}

		/// <summary>
		/// Settings are saved only while the form is still visible.
		/// </summary>
		private void VariableDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (Visible)
				DialogStorage.Save(this);
		}

		private void browseButton_Browsing(object sender, ref object data)
		{
			BrowseVariables();
			// The chosen name is already written to the text box, so no data is passed back
			// through the event.
			data = null;
		}
		
		private void VariableDialog_Load(object sender, EventArgs e)
		{
			FormStorage.AdjustToDesktop(this);
			SetOKButtonState();
			ActivateTextBox(textBoxVariable);
		}

		private void advancedView_SizeChanged(object sender, System.EventArgs e)
		{
			int height;

			// A non-zero gap between the client bottom and advancedView's active bottom triggers a
			// resize; for example, a gap of 40 shrinks the form by 40.
			height = ClientSize.Height - (advancedView.Top + advancedView.ActiveHeight);
			if (height == 0)
				return;

			WinAPI.LockWindow(Handle);							
			UpdateSize(-height);			
			// advancedView is pinned to the new bottom edge, and pending messages are handled
			// before the window is unlocked.
			advancedView.Top = ClientSize.Height - advancedView.ActiveHeight;

			Application.DoEvents();
			WinAPI.UnlockWindow();
		}
		#endregion

		#region Controls handlers

		private void buttonBrowse_Browsed(object sender, BrowseEventArgs e)
		{
			ActivateTextBox(textBoxVariable);
		}

		private void textBoxVariable_TextChanged(object sender, System.EventArgs e)
		{
			SetOKButtonState();
		}
		#endregion

		#region Windows.Form designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container holds the designer components, so disposing it releases
			// them along with the form.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableDialog));
			this.lblVariable = new System.Windows.Forms.Label();
			this.textBoxVariable = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.linkTextView = new C1.D2HML.Gui.LinkTextView();
			this.advancedView = new C1.D2HML.Gui.AdvancedView();
			this.buttonBrowse = new C1.D2HML.Gui.BrowseButton();
			this.SuspendLayout();
			// 
			// lblVariable
			// 
			this.lblVariable.AutoSize = true;
			this.lblVariable.Location = new System.Drawing.Point(8, 99);
			this.lblVariable.Name = "lblVariable";
			this.lblVariable.Size = new System.Drawing.Size(49, 13);
			this.lblVariable.TabIndex = 0;
			this.lblVariable.Text = "Variable:";
			// 
			// textBoxVariable
			// 
			this.textBoxVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxVariable.Location = new System.Drawing.Point(62, 96);
			this.textBoxVariable.Name = "textBoxVariable";
			this.textBoxVariable.Size = new System.Drawing.Size(273, 20);
			this.textBoxVariable.TabIndex = 1;
			this.textBoxVariable.Text = "(Variable defined by Text)";
			this.textBoxVariable.TextChanged += new System.EventHandler(this.textBoxVariable_TextChanged);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(270, 212);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(96, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(166, 212);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			// 
			// linkTextView
			// 
			this.linkTextView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.linkTextView.BannerText = "";
			this.linkTextView.Font = new System.Drawing.Font("Tahoma", 8F);
			this.linkTextView.LabelText = "Te&xt:";
			this.linkTextView.LabelWidth = 70;
			this.linkTextView.Location = new System.Drawing.Point(-1, -1);
			this.linkTextView.Name = "linkTextView";
			this.linkTextView.Size = new System.Drawing.Size(380, 84);
			this.linkTextView.TabIndex = 6;
			this.linkTextView.TabStop = false;
			this.linkTextView.TextVisible = true;
			// 
			// advancedView
			// 
			this.advancedView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.advancedView.AsButtonVisible = false;
			this.advancedView.DisplayIn = "";
			this.advancedView.DisplayInIndex = -1;
			this.advancedView.DisplayInVisible = false;
			this.advancedView.Font = new System.Drawing.Font("Tahoma", 8F);
			this.advancedView.Location = new System.Drawing.Point(12, 119);
			this.advancedView.Name = "advancedView";
			this.advancedView.Size = new System.Drawing.Size(354, 124);
			this.advancedView.TabIndex = 3;
			this.advancedView.Window = "";
			this.advancedView.Windows = ((System.Collections.ArrayList)(resources.GetObject("advancedView.Windows")));
			this.advancedView.WindowVisible = false;
			this.advancedView.SizeChanged += new System.EventHandler(this.advancedView_SizeChanged);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.BrowseText = "";
			this.buttonBrowse.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonBrowse.Location = new System.Drawing.Point(341, 94);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(24, 24);
			this.buttonBrowse.TabIndex = 2;
			this.buttonBrowse.ToolTip = "";
			this.buttonBrowse.Browsing += new BrowsingEventHandler(this.browseButton_Browsing);
			this.buttonBrowse.Browsed += new BrowseEventHandler(this.buttonBrowse_Browsed);
			// 
			// VariableDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(377, 248);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.lblVariable);
			this.Controls.Add(this.textBoxVariable);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.linkTextView);
			this.Controls.Add(this.advancedView);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1000, 282);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(355, 282);
			this.Name = "VariableDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Variable";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VariableDialog_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VariableDialog_FormClosing);
			this.Load += new System.EventHandler(this.VariableDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion		
	}
}
