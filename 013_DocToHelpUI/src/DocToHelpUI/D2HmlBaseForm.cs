using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;
using DocToHelp;

namespace DocToHelpUI
{
	/// <summary>
	/// Base of the hotspot dialogs (D2HMLDialogs): takes the hotspot's name, text, code, style and
	/// properties, lets the dialog fill its controls (InitializeForm, LoadProperties) and, on OK,
	/// collect them back (SaveProperties, SaveDisplayProperties). The hotspot text is split into the
	/// visible text (_text) and the link body after its '|' (_linkBody); dialogs with attributes
	/// keep their values in _attributes, which OK writes back as "|name=value;..." properties.
	/// </summary>
	public class D2HmlBaseForm : D2HBaseForm
	{
		protected GroupBox _gbOptions;
		protected CheckBox _chkShowAsButton;
		protected Label _lblHotspotText;
		protected Label _lblLink;

		protected D2HMLDialogType _dialogType = D2HMLDialogType.AnyType;
		protected bool _hasAttributes = true;
		private protected C1.Util.Properties _attributes = new C1.Util.Properties();
		protected string _text = string.Empty;
		protected string _linkBody = string.Empty;
		protected string _end = string.Empty;
		protected string _name = string.Empty;
		protected string _code = string.Empty;
		protected string _style = string.Empty;
		protected string _properties = string.Empty;
		protected string _document = string.Empty;
		protected string _hiddenStylesState = string.Empty;
		protected bool _showAsButton;
		protected bool _isTextChanged;
		protected DisplayProperties _displayProperties;
		protected EditorType _sourceEditor;
		protected double _editorVersion;
		protected object _editor;
		private D2HProject _project;

		public D2HmlBaseForm()
		{
			InitializeComponent();
			// the hotspot's data is the dialog's result: OK saves no project changes of its own
			_updateProjectOnClising = false;
			// Laid out once loaded: Mono's ResumeLayout(false) keeps the controls where they stand after a
			// dialog's designer sizes it, so the buttons would stay below a smaller dialog.
			SuspendLayout();
		}

		protected override void OnLoad(EventArgs e)
		{
			// the buttons and panels follow the dialog's size; the dialog's own controls stay where its designer put them
			_splitContainerMain.Panel1.SuspendLayout();
			ResumeLayout(true);
			_splitContainerMain.Panel1.ResumeLayout(false);
			base.OnLoad(e);
		}

		#region hotspot data

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new D2HProject Project
		{
			get { return _project ?? base.Project; }
			set { _project = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Editor
		{
			get { return _editor; }
			set { _editor = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HotspotName
		{
			get { return _name; }
			set { _name = value ?? string.Empty; }
		}

		/// <summary>
		/// Set: the full hotspot text, split into the visible text and the link body. Get: the
		/// visible text as the dialog leaves it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HotspotText
		{
			get { return _text; }
			set
			{
				_text = string.Empty;
				_linkBody = string.Empty;
				_end = string.Empty;
				Decoder.ParseHotspot(value ?? string.Empty, ref _text, ref _linkBody, ref _end);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HotspotCode
		{
			get { return _code; }
			set { _code = value ?? string.Empty; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Style
		{
			get { return _style; }
			set { _style = value ?? string.Empty; }
		}

		/// <summary>
		/// The hotspot's properties ("|name=value;..." for the dialogs with attributes).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HotspotProperties
		{
			get { return _properties; }
			set { _properties = value ?? string.Empty; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowAsButton
		{
			get { return _showAsButton; }
			set { _showAsButton = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DisplayProperties DisplayProperties
		{
			get { return _displayProperties; }
			set { _displayProperties = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditorType SourceEditor
		{
			get { return _sourceEditor; }
			set { _sourceEditor = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double EditorVersion
		{
			get { return _editorVersion; }
			set { _editorVersion = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Document
		{
			get { return _document; }
			set { _document = value ?? string.Empty; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HiddenStylesState
		{
			get { return _hiddenStylesState; }
			set { _hiddenStylesState = value; }
		}

		[Browsable(false)]
		public bool IsTextChanged
		{
			get { return _isTextChanged; }
		}

		/// <summary>
		/// What followed the link body (trailing spaces, line breaks): handed back unchanged.
		/// </summary>
		[Browsable(false)]
		public string End
		{
			get { return _end; }
		}

		#endregion

		#region the dialog's steps

		/// <summary>
		/// The behavior whose default property a nameless value of the link body is taken for.
		/// </summary>
		protected virtual BehaviorConstants Behavior
		{
			get
			{
				switch (_dialogType)
				{
					case D2HMLDialogType.Link:
					case D2HMLDialogType.ImageRegionLink:
						return BehaviorConstants.d2hBehaviorTopicLink;
					case D2HMLDialogType.Keyword:
						return BehaviorConstants.d2hBehaviorKeyword;
					case D2HMLDialogType.Group:
						return BehaviorConstants.d2hBehaviorGroup;
					case D2HMLDialogType.LinkTag:
						return BehaviorConstants.d2hBehaviorLinkTag;
					case D2HMLDialogType.TopicProperties:
						return BehaviorConstants.d2hBehaviorTopicProperties;
					case D2HMLDialogType.ConditionalText:
					case D2HMLDialogType.FlashMove:
					case D2HMLDialogType.HtmlHelpControl:
						return BehaviorConstants.d2hBehaviorConditionalText;
					case D2HMLDialogType.Variable:
						return BehaviorConstants.d2hBehaviorVariable;
				}
				return BehaviorConstants.d2hBehaviorNone;
			}
		}

		/// <summary>
		/// Sets the controls up before the hotspot's values are loaded: the text label shows the
		/// hotspot text and the attributes are read from the link body.
		/// </summary>
		protected virtual void InitializeForm()
		{
			SetControlText(_lblLink, _text);
			_chkShowAsButton.Checked = _showAsButton;
			if (_hasAttributes)
				_attributes.Parse(_linkBody, Behavior);
		}

		/// <summary>
		/// Fills the controls from the hotspot's values.
		/// </summary>
		protected virtual void LoadProperties(bool loadDefaultPropertyOnly)
		{
		}

		protected virtual void InitializeSettings()
		{
		}

		/// <summary>
		/// Takes the dialog's values into the hotspot's (_attributes for dialogs with attributes).
		/// </summary>
		protected virtual void SaveProperties()
		{
		}

		protected virtual void SaveDisplayProperties()
		{
			_showAsButton = _chkShowAsButton.Checked;
		}

		/// <summary>
		/// Whether OK may be pressed; the base allows it always.
		/// </summary>
		protected virtual void SetBtnOkEnabledOrDisabled()
		{
		}

		protected override void LoadData()
		{
			InitializeForm();
			LoadProperties(false);
			InitializeSettings();
			SetBtnOkEnabledOrDisabled();
		}

		protected override bool SaveData()
		{
			SaveProperties();
			SaveDisplayProperties();
			if (_hasAttributes)
			{
				string attributes = _attributes.ToString(Behavior);
				_properties = attributes.Length == 0 ? string.Empty : "|" + attributes;
			}
			return true;
		}

		#endregion

		#region helpers

		/// <summary>
		/// Changes the hotspot text; IsTextChanged tells the caller to replace it.
		/// </summary>
		protected void SetHotspotText(string text)
		{
			if (text == _text)
				return;
			_text = text;
			_isTextChanged = true;
		}

		protected void InitTextControl(TextBox control, string text)
		{
			control.Text = text;
			control.SelectionStart = 0;
			control.SelectionLength = 0;
		}

		/// <summary>
		/// Sets a control's text; for a combo box that lists the value, selects it.
		/// </summary>
		protected static void SetControlText(Control control, string text)
		{
			text = text ?? string.Empty;
			ComboBox combo = control as ComboBox;
			if (combo != null && combo.DropDownStyle == ComboBoxStyle.DropDownList)
			{
				int i = combo.FindStringExact(text);
				combo.SelectedIndex = i >= 0 || combo.Items.Count == 0 ? i : 0;
				return;
			}
			control.Text = text;
		}

		protected static string GetControlText(Control control)
		{
			return control.Text.Trim();
		}

		#endregion

		#region designer

		private void InitializeComponent()
		{
			this._gbOptions = new GroupBox();
			this._chkShowAsButton = new CheckBox();
			this._lblHotspotText = new Label();
			this._lblLink = new Label();
			this._gbOptions.SuspendLayout();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			// _lblHotspotText
			this._lblHotspotText.AutoSize = true;
			this._lblHotspotText.Location = new Point(4, 8);
			this._lblHotspotText.Name = "_lblHotspotText";
			this._lblHotspotText.Text = "Text:";
			// _lblLink
			this._lblLink.AutoEllipsis = true;
			this._lblLink.Location = new Point(75, 8);
			this._lblLink.Name = "_lblLink";
			this._lblLink.Size = new Size(220, 15);
			// _chkShowAsButton
			this._chkShowAsButton.AutoSize = true;
			this._chkShowAsButton.Location = new Point(10, 20);
			this._chkShowAsButton.Name = "_chkShowAsButton";
			this._chkShowAsButton.Text = "Show as &button";
			// _gbOptions
			this._gbOptions.Controls.Add(this._chkShowAsButton);
			this._gbOptions.Location = new Point(6, 200);
			this._gbOptions.Name = "_gbOptions";
			this._gbOptions.Size = new Size(290, 68);
			this._gbOptions.TabStop = false;
			this._gbOptions.Text = "Options";
			// _splitContainerMain.Panel1
			this._splitContainerMain.Panel1.Controls.Add(this._lblHotspotText);
			this._splitContainerMain.Panel1.Controls.Add(this._lblLink);
			this._splitContainerMain.Panel1.Controls.Add(this._gbOptions);
			// D2HmlBaseForm
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.Name = "D2HmlBaseForm";
			this._gbOptions.ResumeLayout(false);
			this._gbOptions.PerformLayout();
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
