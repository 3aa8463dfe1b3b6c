/*
 * A WinForms user control that edits a help target's locale, code page and charset through three
 * combo boxes. InitLocales fills the lists from a private LocaleData built from the platform's
 * encodings, minus a fixed exclusion list, and from the specific cultures. LoadTargetData copies
 * the target's values into the combos and SaveTargetData writes them back. The shared _loading
 * flag stops the change handlers from reacting while code sets the lists or values. Choosing a
 * locale selects its ANSI code page, and choosing a code page selects that encoding's name as
 * charset; the user is asked before a non-default choice is kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

namespace DocToHelpUI
{
	public class TargetPropertiesLocalization : TargetPropertiesBase
	{
		public TargetPropertiesLocalization()
		{
			InitializeComponent();
			InitLocales();
		}

		/// <summary>
		/// Backed directly by the combo's Enabled flag: a disabled charset combo is skipped by load
		/// and save, and OnParentChanged hides its row.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowCharset
		{
			get
			{
				return _cmbCharset.Enabled;
			}
			set
			{
				_cmbCharset.Enabled = value;
			}
		}

		[DefaultValue(true)]
		public bool ShowCodePage
		{
			get
			{
				return _cmbCodePage.Enabled;
			}
			set
			{
				_cmbCodePage.Enabled = value;
			}
		}

		/// <summary>
		/// Null when nothing is selected in the code page combo.
		/// </summary>
		public EncodingInfo EncodingInfo
		{
			get
			{
				return _cmbCodePage.SelectedItem as EncodingInfo;
			}
		}

		/// <summary>
		/// _loading is raised so that selecting items here does not cascade into other combos or
		/// show prompts. The locale is matched by LCID; if no entry matches, the previous selection
		/// stays. The code page is set through SelectedValue, which resolves through the
		/// ValueMember "CodePage".
		/// </summary>
		public override void LoadTargetData()
		{
			D2HTarget target = Target;
			if ( target != null )
			{
				_loading = true;

				int locale = target.Locale;
				foreach ( LocaleDescriptor ld in _cmbLocale.Items )
				{
					if ( ld.Locale == locale )
					{
						_cmbLocale.SelectedItem = ld;
						break;
					}
				}

				if ( _cmbCodePage.Enabled )
				{
					_cmbCodePage.SelectedValue = target.CodePage;
				}
				if ( _cmbCharset.Enabled )
				{
					_cmbCharset.Text = target.CharSet;
				}
				_loading = false;
			}
		}

		/// <summary>
		/// Returning false keeps the target unchanged and tells the caller the page cannot be
		/// saved. Locale and code page are written only when a valid item is selected.
		/// </summary>
		public override bool SaveTargetData()
		{
			D2HTarget target = Target;
			if ( target != null )
			{
				if ( _cmbCharset.Enabled )
				{
					string charset = _cmbCharset.Text.Trim();
					// The charset is validated only when it differs from the target's current
					// value; because it was trimmed, whitespace-only input counts as empty and is
					// rejected.
					if ( target.CharSet != charset )
					{
						if ( charset == string.Empty )
						{
							MessageBox.Show( Properties.Resources.sCharsetCannotEmpty, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error );
							return false;
						}
						// A null SelectedItem means the typed text matches no encoding name in the
						// list, so the user must confirm keeping it.
						if ( _cmbCharset.SelectedItem == null )
						{
							if ( MessageBox.Show( Properties.Resources.sPromptCharsetNotExistInCurrentOS, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 ) != DialogResult.Yes )
							{
								return false;
							}
						}
						target.CharSet = charset;
					}
				}
				LocaleDescriptor ld = _cmbLocale.SelectedItem as LocaleDescriptor;
				if ( ld != null )
				{
					target.Locale = ld.Locale;
				}
				if ( _cmbCodePage.Enabled )
				{
					EncodingInfo ei = _cmbCodePage.SelectedItem as EncodingInfo;
					if ( ei != null )
					{
						target.CodePage = ei.CodePage;
					}
				}
			}
			return true;
		}

		public override bool LocalizationGroupCollapsed
		{
			get
			{
				return _gbLocal.Collapsed;
			}
			set
			{
				_gbLocal.Collapsed = value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this._gbLocal = new DocToHelpUI.CollapsibleGroupBox();
			this._cmbCharset = new System.Windows.Forms.ComboBox();
			this._cmbCodePage = new System.Windows.Forms.ComboBox();
			this._cmbLocale = new System.Windows.Forms.ComboBox();
			this._lblCharset = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this._gbLocal.SuspendLayout();
			this.SuspendLayout();
			// 
			// _gbLocal
			// 
			this._gbLocal.AutoSizeParent = true;
			this._gbLocal.Controls.Add( this._cmbCharset );
			this._gbLocal.Controls.Add( this._cmbCodePage );
			this._gbLocal.Controls.Add( this._cmbLocale );
			this._gbLocal.Controls.Add( this._lblCharset );
			this._gbLocal.Controls.Add( this.label11 );
			this._gbLocal.Controls.Add( this.label10 );
			this._gbLocal.Dock = System.Windows.Forms.DockStyle.Fill;
			this._gbLocal.Location = new System.Drawing.Point( 0, 0 );
			this._gbLocal.Name = "_gbLocal";
			this._gbLocal.Size = new System.Drawing.Size( 350, 103 );
			this._gbLocal.TabIndex = 3;
			this._gbLocal.TabStop = false;
			this._gbLocal.Text = "Localization";
			// 
			// _cmbCharset
			// 
			this._cmbCharset.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this._cmbCharset.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this._cmbCharset.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this._cmbCharset.Location = new System.Drawing.Point( 133, 73 );
			this._cmbCharset.Name = "_cmbCharset";
			this._cmbCharset.Size = new System.Drawing.Size( 211, 21 );
			this._cmbCharset.TabIndex = 5;
			this._cmbCharset.SelectedIndexChanged += new System.EventHandler( this._cmbCharset_SelectedIndexChanged );
			// 
			// _cmbCodePage
			// 
			this._cmbCodePage.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this._cmbCodePage.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this._cmbCodePage.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this._cmbCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbCodePage.FormattingEnabled = true;
			this._cmbCodePage.Location = new System.Drawing.Point( 133, 46 );
			this._cmbCodePage.Name = "_cmbCodePage";
			this._cmbCodePage.Size = new System.Drawing.Size( 211, 21 );
			this._cmbCodePage.TabIndex = 3;
			this._cmbCodePage.SelectedValueChanged += new System.EventHandler( this._cmbCodePage_SelectedValueChanged );
			this._cmbCodePage.Format += new System.Windows.Forms.ListControlConvertEventHandler( this._cmbCodePage_Format );
			// 
			// _cmbLocale
			// 
			this._cmbLocale.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this._cmbLocale.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this._cmbLocale.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this._cmbLocale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbLocale.Location = new System.Drawing.Point( 133, 19 );
			this._cmbLocale.Name = "_cmbLocale";
			this._cmbLocale.Size = new System.Drawing.Size( 211, 21 );
			this._cmbLocale.TabIndex = 1;
			this._cmbLocale.SelectedValueChanged += new System.EventHandler( this._cmbLocale_SelectedValueChanged );
			// 
			// _lblCharset
			// 
			this._lblCharset.AutoSize = true;
			this._lblCharset.Location = new System.Drawing.Point( 17, 76 );
			this._lblCharset.Name = "_lblCharset";
			this._lblCharset.Size = new System.Drawing.Size( 46, 13 );
			this._lblCharset.TabIndex = 4;
			this._lblCharset.Text = "Charset:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point( 17, 22 );
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size( 42, 13 );
			this.label11.TabIndex = 0;
			this.label11.Text = "Locale:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point( 17, 49 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size( 60, 13 );
			this.label10.TabIndex = 2;
			this.label10.Text = "CodePage:";
			// 
			// TargetPropertiesLocalization
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.Controls.Add( this._gbLocal );
			this.Margin = new System.Windows.Forms.Padding( 0 );
			this.Name = "TargetPropertiesLocalization";
			this.Padding = new System.Windows.Forms.Padding( 0 );
			this.Size = new System.Drawing.Size( 350, 103 );
			this._gbLocal.ResumeLayout( false );
			this._gbLocal.PerformLayout();
			this.ResumeLayout( false );
		}

		#endregion

		/// <summary>
		/// The height first ends just below the charset row. Outside the designer, each disabled
		/// row is hidden and its combo height plus vertical margin is taken from both this control
		/// and its parent.
		/// </summary>
		protected override void OnParentChanged( EventArgs e )
		{
			ClientSize = new Size( ClientSize.Width, _cmbCharset.Bottom + _cmbCharset.Margin.Vertical + _gbLocal.Padding.Bottom );
			if ( Parent != null && ( Site == null || !Site.DesignMode ) )
			{
				if ( !_cmbCharset.Enabled )
				{
					_lblCharset.Visible = false;
					_cmbCharset.Visible = false;

					int nHeight = _cmbCharset.Height + _cmbCharset.Margin.Vertical;
					Height = Height - nHeight;
					Parent.Height = Parent.Height - nHeight;
				}

				if ( !_cmbCodePage.Enabled )
				{
					label10.Visible = false;
					_cmbCodePage.Visible = false;

					int nHeight = _cmbCodePage.Height + _cmbCodePage.Margin.Vertical;
					Height = Height - nHeight;
					Parent.Height = Parent.Height - nHeight;
				}
			}
			base.OnParentChanged( e );
		}

		/// <summary>
		/// The height ends below the lowest enabled row: charset, else code page, else locale.
		/// </summary>
		protected override void OnVisibleChanged( EventArgs e )
		{
			Control control = _cmbCharset.Enabled ? (Control) _cmbCharset : _cmbCodePage.Enabled ? _cmbCodePage : (Control) _cmbLocale;
			ClientSize = new Size( ClientSize.Width, control.Bottom + control.Margin.Vertical + _gbLocal.Padding.Bottom );

			if ( _cmbCharset.Enabled )
			{
				// Moves the caret to the end of the charset text.
				_cmbCharset.SelectionStart = _cmbCharset.Text.Length;
			}

			base.OnVisibleChanged( e );
		}

		/// <summary>
		/// Binding a DataSource raises selection-change events, which _loading suppresses. The code
		/// page combo's shown text comes from _cmbCodePage_Format; its ValueMember lets
		/// LoadTargetData select by code page number.
		/// </summary>
		private void InitLocales()
		{
			_loading = true;

			LocaleData ld = new LocaleData();

			_cmbCharset.DataSource = ld.Charsets;
			_cmbCodePage.DataSource = ld.CodePages;
			_cmbLocale.DataSource = ld.Locales;
			_cmbLocale.DisplayMember = "DisplayName";
			_cmbCodePage.DisplayMember = "Locale";
			_cmbCodePage.ValueMember = "CodePage";

			_loading = false;
		}

		/// <summary>
		/// Builds the charset, code page and locale lists once per construction, each sorted for
		/// display.
		/// </summary>
		private class LocaleData
		{
			List<string> _charsets = new List<string>();
			List<EncodingInfo> _codePages = new List<EncodingInfo>();
			List<LocaleDescriptor> _locales = new List<LocaleDescriptor>();

			// code pages left out of the selection lists
			private static readonly List<int> _restrictedCodePages = new List<int>( new int[] {
				1201,
				12000,
				12001,
				65000,
				37,
				500,
				870,
				875,
				1026,
				1140,
				1141,
				1142,
				1143,
				1144,
				1145,
				1146,
				1147,
				1148,
				1149,
				20273,
				20277,
				20278,
				20280,
				20284,
				20285,
				20290,
				20297,
				20420,
				20423,
				20424,
				20833,
				20838,
				20871,
				20880,
				20905,
				21025
			} );

			public LocaleData()
			{
				LoadData();
			}

			public List<string> Charsets
			{
				get
				{
					return _charsets;
				}
			}

			public List<EncodingInfo> CodePages
			{
				get
				{
					return _codePages;
				}
			}

			public List<LocaleDescriptor> Locales
			{
				get
				{
					return _locales;
				}
			}

			/// <summary>
			/// Keeps every platform encoding whose code page is not in _restrictedCodePages.
			/// </summary>
			private List<EncodingInfo> GetEncodings()
			{
				List<EncodingInfo> validEncs = new List<EncodingInfo>();
				EncodingInfo[] allEncs = Encoding.GetEncodings();
				foreach ( EncodingInfo ei in allEncs )
				{
					int codePage = ei.CodePage;
					if ( !_restrictedCodePages.Contains( codePage ) )
					{
						validEncs.Add( ei );
					}
				}

				return validEncs;
			}

			/// <summary>
			/// The hashtable maps code page number to encoding, so a culture gets a locale entry
			/// only if its ANSI code page survived the filter; cultures with empty names are
			/// skipped. The charset list holds the encodings' names.
			/// </summary>
			private void LoadData()
			{
				_codePages = GetEncodings();

				Hashtable ht = new Hashtable();
				foreach ( EncodingInfo ei in _codePages )
				{
					ht[ei.CodePage] = ei;
					_charsets.Add( ei.Name );
				}

				foreach ( CultureInfo ci in CultureInfo.GetCultures( CultureTypes.SpecificCultures ) )
				{
					if ( !string.IsNullOrEmpty( ci.Name ) )
					{
						EncodingInfo ei = ht[ci.TextInfo.ANSICodePage] as EncodingInfo;
						if ( ei != null )
						{
							_locales.Add( new LocaleDescriptor( ci, ei ) );
						}
					}
				}

				_codePages.Sort( CompareEncodingInfo );
				_locales.Sort( CompareLocaleDescriptor );
				_charsets.Sort();
			}

			/// <summary>
			/// Orders encodings by display name and locales by culture display name, both with
			/// culture-sensitive comparison.
			/// </summary>
			private static int CompareEncodingInfo( EncodingInfo x, EncodingInfo y )
			{
				return string.Compare( x.DisplayName, y.DisplayName );
			}

			private static int CompareLocaleDescriptor( LocaleDescriptor x, LocaleDescriptor y )
			{
				return string.Compare( x.Name, y.Name );
			}
		}

		/// <summary>
		/// Pairs a culture's LCID and display name with the encoding of its ANSI code page; LCID
		/// 1033 with name N shows as "1033 - N".
		/// </summary>
		private class LocaleDescriptor
		{
			public LocaleDescriptor( CultureInfo ci, EncodingInfo ei )
			{
				_name = ci.DisplayName;
				_locale = ci.TextInfo.LCID;
				_ei = ei;
				_displayName = string.Format( "{0} - {1}", _locale, _name );
			}

			public string DisplayName
			{
				get
				{
					return _displayName;
				}
			}

			public string Name
			{
				get
				{
					return _name;
				}
			}

			public int Locale
			{
				get
				{
					return _locale;
				}
			}

			public int DefaultCodePage
			{
				get
				{
					return _ei.CodePage;
				}
			}

			public EncodingInfo EncodingInfo
			{
				get
				{
					return _ei;
				}
			}

			private string _name;
			private int _locale;
			private EncodingInfo _ei;
			private string _displayName;
		}

		/// <summary>
		/// Selecting the locale's default encoding raises _cmbCodePage_SelectedValueChanged, which
		/// then updates the charset. Skipped when the code page row is disabled.
		/// </summary>
		private void _cmbLocale_SelectedValueChanged( object sender, EventArgs e )
		{
			if ( _loading )
			{
				return;
			}

			if ( !_cmbCodePage.Enabled )
			{
				return;
			}

			LocaleDescriptor ld = _cmbLocale.SelectedItem as LocaleDescriptor;
			if ( ld != null )
			{
				_cmbCodePage.SelectedItem = ld.EncodingInfo;
			}
		}

		private void _cmbCodePage_SelectedValueChanged( object sender, EventArgs e )
		{
			if ( _loading )
			{
				return;
			}

			LocaleDescriptor ld = _cmbLocale.SelectedItem as LocaleDescriptor;
			EncodingInfo ei = _cmbCodePage.SelectedItem as EncodingInfo;
			if ( ei != null )
			{
				// Each prompt defaults to No. The first shows when the code page differs from the
				// locale's default. The second shows for a JavaHelp target with a Unicode
				// encoding. The third shows for a NetHelp target with a Unicode encoding and Java
				// search. Conditions are short-circuited, so a No to any one reverts to the
				// locale's default encoding.
				if ( ( ld != null && ld.EncodingInfo != ei
						&& MessageBox.Show( this, Properties.Resources.sPromptChangeDefaultCodePage, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.No )
					|| ( Target.Type == TargetType.JavaHelp && Util.IsUnicodeEncoding( ei.GetEncoding() )
						&& MessageBox.Show( this, Properties.Resources.sPromptJavaHelpSetUnicode, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.No )
					|| ( Target.Type == TargetType.NetHelp && Util.IsUnicodeEncoding( ei.GetEncoding() ) && IsJavaSearchType()
						&& MessageBox.Show( this, Properties.Resources.sPromptNetHelpSetUnicodeWhenJavaSearch, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.No ) )
				{
					ei = ld.EncodingInfo;
					_cmbCodePage.SelectedItem = ei;
				}
			}

			// The charset follows the chosen encoding's name; the charset handler then finds the
			// names equal and does not prompt.
			if ( ei != null )
			{
				_cmbCharset.SelectedItem = ei.Name;
			}
		}

		/// <summary>
		/// True only when this control is hosted directly in a TargetPropertiesNetHelp set to Java
		/// search.
		/// </summary>
		private bool IsJavaSearchType()
		{
			Control uCtrl = Parent;
			return uCtrl is TargetPropertiesNetHelp && ( uCtrl as TargetPropertiesNetHelp ).SearchType == SearchType.Java;
		}

		/// <summary>
		/// Code page 1252 with display name D is shown as "1252 - D".
		/// </summary>
		private void _cmbCodePage_Format( object sender, ListControlConvertEventArgs e )
		{
			EncodingInfo ei = e.ListItem as EncodingInfo;
			if ( ei != null )
			{
				e.Value = string.Format( "{0} - {1}", ei.CodePage, ei.DisplayName );
			}
		}

		private void _cmbCharset_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( _loading )
			{
				return;
			}

			EncodingInfo ei = _cmbCodePage.SelectedItem as EncodingInfo;
			if ( _cmbCharset.Enabled )
			{
				if ( ei != null )
				{
					string name = (string) _cmbCharset.SelectedItem;
					// Names are compared case-insensitively; answering No restores the selected
					// code page's encoding name.
					if ( string.Compare( ei.Name, name, true ) != 0 )
					{
						if ( MessageBox.Show( this, Properties.Resources.sPromptChangeDefaultCharset, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.No )
						{
							_cmbCharset.SelectedItem = ei.Name;
						}
					}
				}
			}
		}

		private System.ComponentModel.IContainer components;
		private CollapsibleGroupBox _gbLocal;
		private System.Windows.Forms.ComboBox _cmbCharset;
		private System.Windows.Forms.ComboBox _cmbCodePage;
		private System.Windows.Forms.ComboBox _cmbLocale;
		private System.Windows.Forms.Label _lblCharset;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		/// <summary>
		/// Set while code fills or loads the combos so their change handlers return early.
		/// </summary>
		private bool _loading;
	}
}
