/*
 * A WinForms user control where the user picks a framework version from a drop-down list and an
 * XSLT file, either typed in or chosen with a browse dialog. The constructor adds one combo item
 * per FrameworkVersion value and maps each value to its item, so the FrameworkVersionValue setter
 * can select by value. The chosen path is kept in _xsltPath, with typed relative text resolved
 * against XsltInitialFolder. The text box shows that path as given by IO.GetRelativePath against
 * the same folder. Both kinds of change raise events with null arguments.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace C1.D2H.Sandcastle.GUI.Controls
{
	public class CommonGenerationBox : UserControl
	{
		public CommonGenerationBox()
		{
			InitializeComponent();

			_frameworkItemViewsByValue.Clear();
			cmbboxFramework.Items.Clear();

			foreach ( Generation.FrameworkVersion item in Enum.GetValues( typeof( Generation.FrameworkVersion ) ) )
			{
				GuiUtils.ComboBoxItemView itemView = new GuiUtils.ComboBoxItemView();
				itemView.Value = item;
				_frameworkItemViewsByValue.Add( item, itemView );
				itemView.Text = Generation.FrameworkAdapter.GetTextVersion( item );
				cmbboxFramework.Items.Add( itemView );
			}

			if ( cmbboxFramework.Items.Count > 0 )
			{
				// Selecting before the handler is attached below means this first selection raises
				// no FrameworkVersionValueChanged.
				cmbboxFramework.SelectedIndex = 0;
			}

			cmbboxFramework.SelectedIndexChanged += OnFrameworkBox_SelectedIndexChanged;
			buttonXsltBrowse.Click += OnXsltBrowse_Click;
			textBoxXslt.TextChanged += OnTextChanged;

			_pathErrorProvider = new GuiUtils.FilePathErrorProvider( textBoxXslt );
		}

		protected override void OnVisibleChanged( EventArgs e )
		{
			Button[] buttons = new Button[]
			{
				buttonXsltBrowse
			};

			C1.Util.UIUtils.AdjustBrowseButtons( buttons, new Control[]{ textBoxXslt } );

			base.OnVisibleChanged( e );
		}

		private void OnFrameworkBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( FrameworkVersionValueChanged != null )
			{
				FrameworkVersionValueChanged( this, null );
			}
		}

		private void OnXsltBrowse_Click( object sender, EventArgs e )
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// The browse dialog opens in the folder of the current file, or in the initial folder
			// when no path is set.
			dlg.InitialDirectory = ( string.IsNullOrEmpty( _xsltPath ) ) ? _xsltInitialFolder :
				System.IO.Path.GetDirectoryName( _xsltPath );
			dlg.Filter = "XSLT Files (*.xsl; *.xslt)|*.xsl;*.xslt|All Files (*.*)|*.*";

			if ( dlg.ShowDialog( this ) == DialogResult.OK )
			{
				_xsltPath = dlg.FileName;
				UpdateXsltPathBox();

				if ( XsltPathChanged != null )
				{
					XsltPathChanged( this, null );
				}
			}

			dlg.Dispose();
		}

		private void OnTextChanged( object sender, EventArgs e )
		{
			// Text written by UpdateXsltPathBox is skipped here, so it is not resolved back into
			// _xsltPath.
			if ( _xsltPathIsSet )
			{
				return;
			}

			string newPath = textBoxXslt.Text;

			try
			{
				// For example, initial folder C:\Docs and typed text x\t.xsl give C:\Docs\x\t.xsl.
				// A null initial folder makes Path.Combine throw ArgumentNullException, which the
				// catch also handles.
				if ( !string.IsNullOrEmpty( newPath ) &
					!System.IO.Path.IsPathRooted( newPath ) )
				{
					newPath = System.IO.Path.Combine( _xsltInitialFolder, newPath );
					newPath = System.IO.Path.GetFullPath( newPath );
				}
			}
			catch ( ArgumentException )
			{
				// Text that is not a valid path is kept as typed.
				newPath = textBoxXslt.Text;
			}

			// The event fires only when the resolved path actually differs from the stored one.
			if ( _xsltPath != newPath )
			{
				_xsltPath = newPath;

				if ( XsltPathChanged != null )
				{
					XsltPathChanged( this, null );
				}
			}

			_pathErrorProvider.Validate( _xsltPath );
		}

		private void UpdateXsltPathBox()
		{
			// The flag is raised just while the box is written, because that write fires
			// OnTextChanged.
			_xsltPathIsSet = true;

			if ( string.IsNullOrEmpty( _xsltPath ) )
			{
				textBoxXslt.Text = string.Empty;
			}
			else
			{
				textBoxXslt.Text = XmlSource.Utils.IO.GetRelativePath( _xsltPath, _xsltInitialFolder );
			}

			_xsltPathIsSet = false;
			_pathErrorProvider.Validate( _xsltPath );
		}

		// gets or sets a framework version
		public Generation.FrameworkVersion FrameworkVersionValue
		{
			get
			{
				GuiUtils.ComboBoxItemView selectedItem = cmbboxFramework.SelectedItem as GuiUtils.ComboBoxItemView;

				if ( selectedItem != null )
				{
					return (Generation.FrameworkVersion)selectedItem.Value;
				}

				// v1_0 is returned when nothing is selected.
				return Generation.FrameworkVersion.v1_0;
			}
			set
			{
				// Setting the value that is already selected leaves the combo box untouched.
				if ( FrameworkVersionValue != value )
				{
					cmbboxFramework.SelectedItem = _frameworkItemViewsByValue[ value ] as GuiUtils.ComboBoxItemView;
				}
			}
		}

		// gets or sets an path pointing to transformation XSLT file
		public string XsltPath
		{
			get
			{
				return _xsltPath;
			}
			set
			{
				_xsltPath = value;
				UpdateXsltPathBox();
			}
		}

		// gets or sets initial path where to look for a transformation file by default
		public string XsltInitialFolder
		{
			get
			{
				return _xsltInitialFolder;
			}
			set
			{
				_xsltInitialFolder = value;
				// A new initial folder changes only the relative text shown, not the stored path.
				UpdateXsltPathBox();
			}
		}

		public event EventHandler FrameworkVersionValueChanged;
		public event EventHandler XsltPathChanged;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbboxFramework = new System.Windows.Forms.ComboBox();
			this.buttonXsltBrowse = new System.Windows.Forms.Button();
			this.textBoxXslt = new System.Windows.Forms.TextBox();
			this.labelXslt = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 1, 14 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 99, 13 );
			this.label2.TabIndex = 0;
			this.label2.Text = "Framework version:";
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label1.AutoEllipsis = true;
			this.label1.Location = new System.Drawing.Point( 1, 39 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 445, 19 );
			this.label1.TabIndex = 2;
			this.label1.Text = "Framework version to which documentation links for system types should point.";
			// 
			// cmbboxFramework
			// 
			this.cmbboxFramework.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbboxFramework.FormattingEnabled = true;
			this.cmbboxFramework.Location = new System.Drawing.Point( 107, 11 );
			this.cmbboxFramework.Name = "cmbboxFramework";
			this.cmbboxFramework.Size = new System.Drawing.Size( 106, 21 );
			this.cmbboxFramework.TabIndex = 1;
			// 
			// buttonXsltBrowse
			// 
			this.buttonXsltBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonXsltBrowse.Location = new System.Drawing.Point( 403, 84 );
			this.buttonXsltBrowse.Name = "buttonXsltBrowse";
			this.buttonXsltBrowse.Size = new System.Drawing.Size( 75, 23 );
			this.buttonXsltBrowse.TabIndex = 6;
			this.buttonXsltBrowse.Text = "&Browse...";
			// 
			// textBoxXslt
			// 
			this.textBoxXslt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxXslt.Location = new System.Drawing.Point( 3, 85 );
			this.textBoxXslt.Name = "textBoxXslt";
			this.textBoxXslt.Size = new System.Drawing.Size( 394, 20 );
			this.textBoxXslt.TabIndex = 5;
			// 
			// labelXslt
			// 
			this.labelXslt.Location = new System.Drawing.Point( 3, 66 );
			this.labelXslt.Name = "labelXslt";
			this.labelXslt.Size = new System.Drawing.Size( 320, 16 );
			this.labelXslt.TabIndex = 4;
			this.labelXslt.Text = "XSLT file to transform source code comments XML:";
			this.labelXslt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point( 0, 58 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 482, 2 );
			this.label3.TabIndex = 3;
			// 
			// CommonGenerationBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.buttonXsltBrowse );
			this.Controls.Add( this.textBoxXslt );
			this.Controls.Add( this.labelXslt );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.cmbboxFramework );
			this.Name = "CommonGenerationBox";
			this.Size = new System.Drawing.Size( 482, 188 );
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#region Fields

		/// <summary>
		/// Maps each FrameworkVersion value to its combo box item.
		/// </summary>
		Hashtable _frameworkItemViewsByValue = new Hashtable();
		string _xsltPath;
		string _xsltInitialFolder;
		/// <summary>
		/// True only while UpdateXsltPathBox writes the text box.
		/// </summary>
		bool _xsltPathIsSet;
		GuiUtils.FilePathErrorProvider _pathErrorProvider;

		private System.ComponentModel.IContainer components;
		private Label label2;
		private Label label1;
		private ComboBox cmbboxFramework;
		private Button buttonXsltBrowse;
		private TextBox textBoxXslt;
		private Label labelXslt;
		private Label label3;

		#endregion Fields
	}
}
