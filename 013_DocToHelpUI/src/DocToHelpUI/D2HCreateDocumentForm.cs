/*
 * Creates a new help source document on disk and adds it to the project, using this dialog to
 * collect its layout. CreateDocumentFile works out a path, through a save dialog when one is
 * needed, and a document type from the chosen filter or the given name. It then runs the
 * source-control, duplicate, source-path and overwrite checks and picks the settings for that
 * type; only HTML or XHTML documents in the Generic role show this form.
 * CreateDocumentFileInternal writes the file, through the Word helper or by filling an HTML
 * resource template, and AddDocument registers it and saves the project. The CheckedChanged
 * handlers keep the radio buttons, title box and style list in step, and FormClosing validates and
 * normalizes the values once OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	public class D2HCreateDocumentForm : D2HBaseForm
	{
		/// <summary>
		/// Role picks which template is written; Variable also marks the added document as a
		/// variable document.
		/// </summary>
		public enum DocumentRole { Generic, Glossary, Variable };

		/// <summary>
		/// Full path of the document being created, including any extension appended by
		/// CreateDocumentFile; FileName exposes it.
		/// </summary>
		string _fileName;
		/// <summary>
		/// _addMultipleDocs is set by AddHtmlDocument; it changes the captions, disables the title
		/// box and skips title validation. _accept is set by the OK and Cancel handlers.
		/// </summary>
		bool _accept, _addMultipleDocs;
		/// <summary>
		/// Mirrors the Enabled state of the children button, so children placement is available
		/// only under a single-topic parent.
		/// </summary>
		bool _isParentTopicSingle = false;
		/// <summary>
		/// Preset by the caller through DocumentType. It selects the save-dialog filter, and when
		/// it is Unknown or Rtf, closing with OK forces multiple topics.
		/// </summary>
		DocumentType _docType = DocumentType.Unknown;
		/// <summary>
		/// Base level only; the DocumentLevel getter adds one when the document is placed as a
		/// child.
		/// </summary>
		int _docLevel = 1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton _btnSingleTopic;
		private System.Windows.Forms.RadioButton _btnMultiTopic;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _txtTitle;
		private System.Windows.Forms.PictureBox _picMulti;
		private System.Windows.Forms.RadioButton _btnChildren;
		private System.Windows.Forms.RadioButton _btnSiblings;
		private System.Windows.Forms.GroupBox _gbPlace;
		private System.Windows.Forms.ComboBox _docStyle;
		private System.Windows.Forms.Label lblDocStyle;
		private System.Windows.Forms.PictureBox _picSingle;

		//------------------------------------------------------------------------
		public D2HCreateDocumentForm()
		{
			// Required designer support
			InitializeComponent();
			Font = UIUtils.GetDefaultFont();

			// Store settings
			_settings = new FormSettingsBase(this);
			_settings.SettingsKey = GetType().ToString();
		}

		//------------------------------------------------------------------------
		public D2HDocument CreateDocumentFile(string lastFileName, bool promptForHTML, bool promptForWord, 
			DocumentRole role, string fileName, bool openInEditor)
		{
			// Prepare information
			string projectDir = Path.GetDirectoryName(Project.FileName);
			// The source folder is the dialog's starting folder when it exists, otherwise the
			// project's folder; the last file's folder overrides both.
			string srcDir = Project.GetDocumentSourceFolder();

			DocumentType type = DocumentType.Unknown;
			string fileExt = string.Empty;
			string fileFilter = string.Empty;

			// The dialog appears when no name is supplied or a prompt is requested; otherwise the
			// type comes from the given name's extension, and fileExt and fileFilter stay empty.
			if ( fileName == null || promptForHTML || promptForWord )
			{
				using ( SaveFileDialog dlg = new SaveFileDialog() )
				{
					// Create a new document
					dlg.Title = Properties.Resources.sCreateNewDocument;
					dlg.InitialDirectory = Directory.Exists(srcDir) ? srcDir : projectDir;

					// If the last file directory exists (should), then browse for docs in that folder
					if ( !string.IsNullOrEmpty( lastFileName ) )
					{
						string lastDir = Path.GetDirectoryName(lastFileName);
						if ( Directory.Exists( lastDir ) )
						{
							dlg.InitialDirectory = lastDir;
						}
					}

					// Html and XHtml get their own filters, Unknown gets the new-Word filter, and
					// any other preset type gets the generic new-document filter.
					dlg.Filter =
						(_docType == DocumentType.Html) ? Properties.Resources.sFileFilterHTML :
						(_docType == DocumentType.XHtml) ? Properties.Resources.sFileFilterXHTML :
						(_docType == DocumentType.Unknown) ? Properties.Resources.sFileFilterNewWord :
						Properties.Resources.sFileFilterNewDocument;

					// When the version is above 11, the second filter is preselected if the
					// UseDocx setting is on, and the user's choice is written back to UseDocx
					// afterwards.
					bool wordOfficeEnabled = Project.WordVersion > 11;
					if ( _docType == DocumentType.Unknown )
						dlg.FilterIndex = wordOfficeEnabled && Properties.Settings.Default.UseDocx ? 2 : 1;
					// The dialog neither adds an extension nor asks about overwriting, because
					// this method appends the extension itself and asks about overwriting only
					// after the project checks pass.
					dlg.AddExtension = false;
					dlg.OverwritePrompt = false;

					if ( fileName != null )
					{
						// A malformed fileName makes Path throw; the dialog then keeps the folder
						// already chosen and an empty name.
						try
						{
							dlg.InitialDirectory = Path.GetDirectoryName( fileName );
							dlg.FileName = Path.GetFileName( fileName );
						}
						catch
						{
							// Empty
						}
					}

					if ( dlg.ShowDialog( this ) != DialogResult.OK )
						return null;

					// Get the file name
					if ( _docType == DocumentType.Unknown )
					{
						if ( wordOfficeEnabled )
						{
							// Filter indexes 2 and 3 count as choosing DOCX; any other index
							// clears the setting.
							Properties.Settings.Default.UseDocx = dlg.FilterIndex == 2 || dlg.FilterIndex == 3;
						}
					}
					// The filter alternates description and pattern, so the pattern for the
					// 1-based index i is element (i-1)*2+1. For example, index 2 gives element 3,
					// and a pattern "*.docx;*.doc" yields fileExt ".docx".
					fileName = dlg.FileName;

					// Get the file extension to create from the filter results
					fileFilter = dlg.Filter.Split('|')[(dlg.FilterIndex - 1) * 2 + 1];

					// Get the first extension from the filter
					fileExt = fileFilter.Split(';')[0].Replace("*", string.Empty).Trim();

					// The type follows the selected filter's first extension, not the extension
					// typed into the name.
					type = D2HDocument.GetDocumentTypeEx( fileExt );
				}
			}
			else
				type = D2HDocument.GetDocumentTypeEx(fileName);

			// Set the file name
			_fileName = fileName;

			// Get the extension of the file name
			string ext = Path.GetExtension(_fileName);

			// If the full path has no extension, then add the one specified in the selected
			// filter OR if just the filter name was specified, add the extension
			if ( ext == string.Empty || 
				Path.GetFileNameWithoutExtension( _fileName ) == string.Empty )
			{
				// A name without an extension gets the filter's first extension; for example,
				// "Guide" with the filter "*.htm;*.html" becomes "Guide.htm". When no dialog was
				// shown, fileExt is empty and nothing changes.
				_fileName += fileExt;
			}
			else if ( fileFilter != String.Empty )
			{
				// Assume it is NOT a valid extension
				bool bIsNotExtension = true;

				// Removing the stars turns "*.htm;*.html" into ".htm;.html", which is comparable
				// with the output of Path.GetExtension.
				string filterExtensions = fileFilter.Replace( "*", string.Empty );

				// Check each extension in the filter
				foreach ( string filterExt in filterExtensions.Split( ';' ) )
				{
					// The comparison ignores case, and the flag stays true only if ext matches
					// none of the filter's extensions. For example, "Guide.txt" against
					// ".htm;.html" becomes "Guide.txt.htm".
					bIsNotExtension &= ( string.Compare( ext, filterExt.Trim(), true ) != 0 );
				}

				// If it is not a valid extension, add the default extension for the filter
				if ( bIsNotExtension )
				{
					_fileName += fileExt;
				}
			}

			// Check the source control
			Exception exception;
			// Each check from here on returns null before anything is written, so a refusal leaves
			// neither a file nor a project entry.
			if ( !Project.Team.CanAddDocument( _fileName, true, out exception ) )
			{
				MainForm.MsgBox( exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}

			// Check if it is already added
			if ( Project.Documents.Contains( _fileName ) )
			{
				MainForm.MsgBox( Properties.Resources.sFileAlreadyInProject, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return null;
			}

			// Check the source path
			if ( !MainForm.ProjectPanel.TreeView.CheckSourcePath( new [] { _fileName }, type ) )
				return null;

			// Check if exists
			if ( File.Exists( _fileName ) && 
				MainForm.MsgBox( Properties.Resources.sOverwritePrompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
				return null;

			// Set the title to the document file name
			DocumentTitle = Path.GetFileNameWithoutExtension(_fileName);

			// Settings
			switch ( type )
			{
				// Word-family documents are always multi-topic at level 1 with an empty title, and
				// this form is not shown for them.
				case DocumentType.Doc:
				case DocumentType.Rtf:
				case DocumentType.DocX:
				case DocumentType.DocM:
					SingleTopic = false;
					DocumentLevel = 1;
					DocumentTitle = null;
					break;
				case DocumentType.Html:
				case DocumentType.XHtml:
					// SingleTopic is set before ShowDialog so that OnLoad's refresh uses it.
					// Glossary and variable HTML documents skip the dialog as multi-topic, and
					// cancelling returns null before the file exists.
					SingleTopic = ( role == DocumentRole.Generic );
					if ( role == DocumentRole.Generic && ShowDialog() != DialogResult.OK )
						return null;
					break;
				default:
					// Any other type is rejected here, which is why CreateDocumentFileInternal
					// never reaches its false fallback from this path.
					MainForm.MsgBox( Properties.Resources.sFormatNotSupported, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return null;
			}

			// Create the file on the disk
			if ( !CreateDocumentFileInternal( type, role, openInEditor ) )
				return null;

			// Add it as a document into the project
			return AddDocument( _fileName, SingleTopic, DocumentLevel, DocumentTitle, DocumentStyle, role );
		}

		//------------------------------------------------------------------------
		public DialogResult AddHtmlDocument( bool addMultipleDocs )
		{
			// Without an explicit choice, the dialog opens on a single topic.
			return AddHtmlDocument( addMultipleDocs, true );
		}

		//------------------------------------------------------------------------
		public DialogResult AddHtmlDocument( bool addMultipleDocs, bool singleTopic )
		{
			// This must be set before ShowDialog, because the handler run by OnLoad reads it to
			// enable the title box.
			_addMultipleDocs = addMultipleDocs;


			Text = Properties.Resources.sAddDocumentTitle;
			if ( _addMultipleDocs )
			{
				_btnChildren.Text = Properties.Resources.sChildrenOfSelectedDocument;
				_btnSiblings.Text = Properties.Resources.sSiblingsOfSelectedDocument;
				_gbPlace.Text = Properties.Resources.sAddDocumentsAs;
				_btnMultiTopic.Text = Properties.Resources.sMultipleTopicsInDocument;
				_btnSingleTopic.Text = Properties.Resources.sSingleTopicInDocument;
			}

			SingleTopic = singleTopic;
			return ShowDialog();
		}

		//------------------------------------------------------------------------
		public int DocumentLevel
		{
			// For example, with a base of 2, Children gives 3 and Siblings gives 2. The setter
			// stores only the base, so a value read back can be one higher than the one set.
			get { return _docLevel + ( Siblings ? 0 : 1 ); }
			set { _docLevel = value; }
		}

		//------------------------------------------------------------------------
		public string FileName
		{
			get { return _fileName; }
		}

		//------------------------------------------------------------------------
		public string DocumentTitle
		{
			get { return _txtTitle.Text.Trim(); }
			// Tag keeps the last assigned title so the topic handler can restore it when switching
			// to multiple topics.
			set { _txtTitle.Text = value == null ? string.Empty : value; _txtTitle.Tag = _txtTitle.Text; }
		}

		//------------------------------------------------------------------------
		public bool SingleTopic
		{
			get { return _btnSingleTopic.Checked; }
			// Both buttons are set so the pair stays consistent without relying on the radio group
			// unchecking its partner.
			set { _btnSingleTopic.Checked = value; _btnMultiTopic.Checked = !value; }
		}

		//------------------------------------------------------------------------
		public bool Siblings
		{
			get { return _btnSiblings.Checked; }
			// Both are set for the same reason as in SingleTopic; changing the siblings button
			// also reloads the style list through its handler.
			set { _btnSiblings.Checked = value; _btnChildren.Checked = !value; }
		}

		//------------------------------------------------------------------------
		public bool IsParentTopicSingle
		{
			get { return _isParentTopicSingle; }
			set
			{
				_isParentTopicSingle = value;
				_btnChildren.Enabled = value;
			}
		}

		//------------------------------------------------------------------------
		public DocumentType DocumentType
		{
			get { return _docType; }
			set { _docType = value; }
		}

		//------------------------------------------------------------------------
		public D2HStyle DocumentStyle
		{
			// Returns null when the leading "no style" entry is selected, because that item is a
			// string, not a D2HStyle.
			get { return _docStyle.SelectedItem as D2HStyle; }
		}

		//------------------------------------------------------------------------
		protected override void OnLoad(EventArgs e)
		{
			// Running the handler once makes the enabled states and style list match the initial
			// SingleTopic, since assigning an unchanged Checked value raises no event.
			_btnSingleTopic_CheckedChanged( _btnSingleTopic, e );
			base.OnLoad (e);
		}

		//------------------------------------------------------------------------
		#region Base overrides

		//------------------------------------------------------------------------
		protected override void LoadData()
		{
			// Empty
		}

		//------------------------------------------------------------------------
		protected override bool SaveData()
		{
			// Empty
			return true;
		}

		//------------------------------------------------------------------------
		protected override void UpdateProject()
		{
			base.UpdateProject( false );
		}

		#endregion

		//------------------------------------------------------------------------
		bool CreateDocumentFileInternal( DocumentType type, DocumentRole role, bool openInEditor )
		{
			// Only the glossary role uses a style, the glossary term heading; it supplies the Word
			// style name or the HTML term tag and class.
			D2HStyle style = ( role == DocumentRole.Glossary ) ? Project.Styles.GetGlossaryTermHeading() : null;

			switch ( type )
			{
				case DocumentType.Doc:
				case DocumentType.Rtf:
				case DocumentType.DocX:
				case DocumentType.DocM:
				{
					bool success = true;
					MSWordUtils util = MainForm.WordEditor;
					// A running Word editor is reused; otherwise a new one is created and stored
					// on MainForm for later calls.
					if ( util == null || !util.IsRunning() )
						util = MSWordUtils.Create( null, true, openInEditor );

					// Set to main form
					MainForm.WordEditor = util;

					// Use the default template, if any.
					string template = Project.GetDefaultTemplatePath();

					// If the selected default template is used, then make sure it exists
					template = ( template != null && File.Exists(template) ) ? template : null;

					// Get the style name if any
					string styleName = ( style != null ) ? style.Name : null;

					// A missing default template becomes null. After a failure, the close and
					// activate steps below still run, so a hidden instance is not left open.
					if ( !util.CreateBlankDocument( _fileName, template, type, role, Project.FileName, openInEditor, styleName ) )
					{
						MessageBox.Show( Properties.Resources.sErrorCreateBlankDocument, Properties.Resources.sApplicationName, 
							MessageBoxButtons.OK, MessageBoxIcon.Error );
						success = false;
					}

					// An instance that is not meant for editing and is not visible is closed; a
					// visible one is left as it is.
					if ( !openInEditor && !util.IsVisible )
						util.Close();
					else if ( openInEditor )
					{
						// Activate the document only
						if ( success )
							util.Activate();
					}

					return success;
				}
				case DocumentType.Html:
				case DocumentType.XHtml:
				{
					// The writer replaces any existing file, whose overwrite the user has already
					// confirmed.
					using ( StreamWriter writer = new StreamWriter( _fileName ) )
					{
						// Create text
						string txt = null;
						switch ( role )
						{
							case DocumentRole.Generic:
								if ( type == DocumentType.Html )
									txt = SingleTopic ? Properties.Resources.NewDocumentSingleTopicHtml :
										Properties.Resources.NewDocumentMultiTopicHtml;
								else
									txt = SingleTopic ? Properties.Resources.NewDocumentSingleTopicXHtml :
										Properties.Resources.NewDocumentMultiTopicXHtml;
								break;
							case DocumentRole.Glossary:
								if ( type == DocumentType.Html )
									txt = Properties.Resources.NewGlossaryHtml;
								else
									txt = Properties.Resources.NewGlossaryXHtml;
								break;
							case DocumentRole.Variable:
								if ( type == DocumentType.Html )
									txt = Properties.Resources.NewVariableHtml;
								else
									txt = Properties.Resources.NewVariableXHtml;
								break;
						}

						// Replace the token with the level
						string levelString = string.Format( "{0}", DocumentLevel );
						// Single-topic documents use the typed title; multi-topic documents use
						// the file name without its extension, inserted unescaped.
						string docTitle;
						if ( SingleTopic )
						{
							docTitle = DocumentTitle;
							// The single-topic title goes into the HTML template, so markup
							// characters are escaped. The ampersand must be replaced first, or the
							// "&" inside "&lt;" and "&gt;" would be escaped a second time.
							if ( !string.IsNullOrEmpty( docTitle ) && docTitle.IndexOfAny(new[] { '<', '>', '&' } ) >= 0 )
							{
								// Make XML
								docTitle = docTitle.Replace( "&", "&amp;" );
								docTitle = docTitle.Replace( "<", "&lt;" );
								docTitle = docTitle.Replace( ">", "&gt;" );
							}
						}
						else
							docTitle = Path.GetFileNameWithoutExtension(_fileName);

						// Each placeholder is replaced at every occurrence in the template text.
						txt = txt.Replace( "{Title}", docTitle );
						txt = txt.Replace( "{Level}", levelString.ToString() );

						// Compute the route relative to the document file
						if ( type == DocumentType.Html )
						{
							// The stylesheet is linked by a relative URI; for example, a document
							// at C:\P\Src\a.htm with a sheet at C:\P\css\s.css gets
							// "../css/s.css". No stylesheet gives an empty path, and XHtml
							// templates are left untouched.
							string relPath = Project.GetDefaultStyleSheetPath(true, true, false);
							if ( relPath == null )
								relPath = string.Empty;
							else
								relPath = new Uri(_fileName).MakeRelativeUri(new Uri(relPath)).ToString();
							txt = txt.Replace( "{cssPath}", relPath );
						}

						// Add values for a glossary
						if ( role == DocumentRole.Glossary )
						{
							// The tag defaults to "p". The class comes from the style, or from the
							// glossary constant when there is no style. For example, "p" with
							// class "Term" gives p class="Term", and an empty class gives just
							// "p".
							string termTag = ( style != null ) ? style.TagName : string.Empty;
							termTag = ( string.IsNullOrEmpty(termTag) ) ? "p" : termTag;
							string termClass = ( style != null ) ? style.ClassName : Const.D2HValues.GlossaryHeadingClass;
							string termStyle = ( string.IsNullOrEmpty( termClass ) ) ?
								termTag : string.Format("{0} class=\"{1}\"", termTag, termClass );

							txt = txt.Replace( "{termTag}", termTag );
							txt = txt.Replace( "{termStyle}", termStyle );
						}

						// Write the contents
						writer.Write( txt );
					}

					return true;
				}
			}
			return false;
		}

		// Adds the document to the project.
		D2HDocument AddDocument( string fileName, bool singleTopic, int level, string title, D2HStyle style, DocumentRole role )
		{
			// The wait cursor is shown only when MainForm exists, and the finally block disposes
			// it even if Add throws.
			WaitCursor busy = null;
			if ( MainForm != null )
			{
				busy = new WaitCursor( MainForm, 
					string.Format( Properties.Resources.sAddingDocument, Path.GetFileName( fileName ) ) );
			}

			try
			{
				// Add to the project
				D2HDocument doc = Project.Documents.Add(fileName, singleTopic, level, title, style);
				// The variable flag is set before SaveChanges so that the save includes it.
				if ( role == DocumentRole.Variable )
					doc.Variable = true;

				Project.SaveChanges(false);
				return doc;
			}
			finally
			{
				if ( busy != null )
					busy.Dispose();
			}
		}

		//------------------------------------------------------------------------
		void LoadAvailableStyles()
		{
			// Clear items
			_docStyle.Items.Clear();

			// Always add no style
			_docStyle.Items.Add( Properties.Resources.sNoStyle );

			// Single topic documents are based off of content styles ONLY
			if ( !SingleTopic )
			{
				// Multi-topic documents offer only the "no style" entry, which is selected.
				_docStyle.SelectedIndex = 0;
				return;
			}

			// Keep track of the selected item
			D2HStyle selectedItem = null;

			// Add the appropriate styles and set the selected item appropriately
			foreach ( D2HStyle style in Project.Styles.GetSortedItems() )
			{
				// Add the ONLY content body styles for the appropriate level ONLY
				if ( !style.MidTopic && ( style.Level == DocumentLevel || style.Level == 11 ) )
				{
					// Entries are styles that are not mid-topic at DocumentLevel or level 11.
					// Selection takes the first style at the exact level, then the first listed
					// style, then "no style". For example, at level 2 with only level-11 styles
					// listed, index 1 is selected.
					_docStyle.Items.Add( style );

					// Select the item if it is at the appropriate level
					if ( selectedItem == null && style.Level == DocumentLevel )
						selectedItem = style;
				}
			}

			// Set the selected item
			if ( selectedItem != null )
				_docStyle.SelectedItem = selectedItem;
			else if ( _docStyle.Items.Count > 1 )
				_docStyle.SelectedIndex = 1;
			else
				_docStyle.SelectedIndex = 0;
		}

		//------------------------------------------------------------------------
		private void _btnSingleTopic_CheckedChanged(object sender, EventArgs e)
		{
			// Clear out the doc title if they selected multiple docs
			if ( !SingleTopic )
			{
				// Switching to multiple topics restores the last assigned title from Tag, which
				// discards typed edits.
				_txtTitle.Text = _txtTitle.Tag as string;
			}

			// Disable children option if not a single topic doc
			if ( !SingleTopic && _btnChildren.Checked )
			{
				// Store it's value for later
				_btnChildren.Tag = true;

				// Tag records that children was chosen so that returning to a single topic
				// restores it. Checking siblings here also fires its handler, which reloads the
				// styles.
				_btnChildren.Checked = false;
				_btnSiblings.Checked = true;
			}
			// If it is single top and we are a sibling and previously we checked children, reset back to that
			else if ( SingleTopic && _btnSiblings.Checked && _btnChildren.Tag is bool )
			{
				// Tag holds a bool only after an earlier pass through this handler has stored one.
				bool isChildren = (bool)_btnChildren.Tag;
				if ( isChildren )
				{
					_btnChildren.Checked = true;
					_btnSiblings.Checked = false;
				}
			}
			// Just store it's value
			else
				_btnChildren.Tag = _btnChildren.Checked;

			// Enable place documents options
			_gbPlace.Enabled = SingleTopic;

			// Enable style choices
			_docStyle.Enabled = SingleTopic;
			lblDocStyle.Enabled = SingleTopic;

			// Only document files on anything other than a single topic
			_txtTitle.Enabled = !_addMultipleDocs && SingleTopic;
			// The label's state follows the text box, which stays disabled when several documents
			// are added.
			label1.Enabled = _txtTitle.Enabled;

			// Load the available styles
			LoadAvailableStyles();
		}

		//------------------------------------------------------------------------
		private void _btnSiblings_CheckedChanged(object sender, EventArgs e)
		{
			// Load the available styles
			LoadAvailableStyles();
		}

		//------------------------------------------------------------------------
		private void _btnOK_Click(object sender, EventArgs e)
		{
			// The OK and Cancel handlers only record the choice; the checks run in FormClosing.
			_accept = true;
		}

		//------------------------------------------------------------------------
		private void _btnCancel_Click(object sender, EventArgs e)
		{
			_accept = false;
		}

		//------------------------------------------------------------------------
		private void D2HCreateDocumentForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Validation runs only after OK: a dialog result of OK means the dialog closed
			// through OK rather than by a system or user close. (Mono closes the dialog while OK
			// sets the result, before _accept is set, and gives the user's close reason.)
			if ( DialogResult != DialogResult.OK )
				return;

			// Make sure the user enters a title for single topic docs
			if ( SingleTopic && !_addMultipleDocs )
			{
				// Setting e.Cancel keeps the dialog open with focus on the field that needs input.
				if ( string.IsNullOrEmpty( DocumentTitle ) )
				{
					MessageBox.Show( Properties.Resources.sEmptyDocumentTitle, Properties.Resources.sApplicationName,
						MessageBoxButtons.OK, MessageBoxIcon.Error );
					_txtTitle.Focus();
					e.Cancel = true;
				}
				else if ( DocumentStyle == null &&
					MessageBox.Show( Properties.Resources.sWrongDocumentsStylePrompt, Properties.Resources.sApplicationName,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
				{
					// Yes means the user wants to go back and pick a style, so closing is
					// cancelled.
					_docStyle.Focus();
					e.Cancel = true;
				}
			}

			// For Word docs, make sure single topic is not allowed
			if ( _docType  == DocumentType.Unknown || _docType == DocumentType.Rtf )
				SingleTopic = false;

			// Handle multi file
			if ( !SingleTopic )
			{
				// Multi-topic results are normalized to siblings with base level 1, so
				// DocumentLevel reads 1, and an empty title. This also runs when closing was
				// cancelled above.
				Siblings = true;
				DocumentLevel = 1;
				DocumentTitle = null;
			}
		}

		//------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, before the base form
			// disposes.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		//------------------------------------------------------------------------
		private void InitializeComponent()
		{
			_btnSingleTopic = new System.Windows.Forms.RadioButton();
			_btnMultiTopic = new System.Windows.Forms.RadioButton();
			label1 = new System.Windows.Forms.Label();
			_txtTitle = new System.Windows.Forms.TextBox();
			_picMulti = new System.Windows.Forms.PictureBox();
			_btnChildren = new System.Windows.Forms.RadioButton();
			_btnSiblings = new System.Windows.Forms.RadioButton();
			_gbPlace = new System.Windows.Forms.GroupBox();
			_docStyle = new System.Windows.Forms.ComboBox();
			lblDocStyle = new System.Windows.Forms.Label();
			_picSingle = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._picMulti)).BeginInit();
			this._gbPlace.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._picSingle)).BeginInit();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(358, 384);
			this._btnOK.TabIndex = 7;
			this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(455, 384);
			this._btnCancel.TabIndex = 8;
			this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(9, 388);
			this._helpLink.Size = new System.Drawing.Size(74, 16);
			this._helpLink.Text = "Close help";
			// 
			// _helpPanel
			// 
			this._helpPanel.Size = new System.Drawing.Size(246, 364);
			// 
			// _splitContainerMain.Panel1
			// 
			this._splitContainerMain.Panel1.Controls.Add(this._picMulti);
			this._splitContainerMain.Panel1.Controls.Add(this.label1);
			this._splitContainerMain.Panel1.Controls.Add(this._txtTitle);
			this._splitContainerMain.Panel1.Controls.Add(this._picSingle);
			this._splitContainerMain.Panel1.Controls.Add(this._gbPlace);
			this._splitContainerMain.Panel1.Controls.Add(this.lblDocStyle);
			this._splitContainerMain.Panel1.Controls.Add(this._btnMultiTopic);
			this._splitContainerMain.Panel1.Controls.Add(this._btnSingleTopic);
			this._splitContainerMain.Panel1.Controls.Add(this._docStyle);
			this._splitContainerMain.Panel1MinSize = 237;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(534, 366);
			this._splitContainerMain.SplitterDistance = 282;
			// 
			// _btnSingleTopic
			// 
			this._btnSingleTopic.AutoSize = true;
			this._btnSingleTopic.Checked = true;
			this._btnSingleTopic.Location = new System.Drawing.Point(54, 103);
			this._btnSingleTopic.Name = "_btnSingleTopic";
			this._btnSingleTopic.Size = new System.Drawing.Size(159, 17);
			this._btnSingleTopic.TabIndex = 1;
			this._btnSingleTopic.TabStop = true;
			this._btnSingleTopic.Text = "&Single topic in the document";
			this._btnSingleTopic.UseVisualStyleBackColor = true;
			this._btnSingleTopic.CheckedChanged += new System.EventHandler(this._btnSingleTopic_CheckedChanged);
			// 
			// _btnMultiTopic
			// 
			this._btnMultiTopic.AutoSize = true;
			this._btnMultiTopic.Location = new System.Drawing.Point(54, 26);
			this._btnMultiTopic.Name = "_btnMultiTopic";
			this._btnMultiTopic.Size = new System.Drawing.Size(172, 17);
			this._btnMultiTopic.TabIndex = 0;
			this._btnMultiTopic.Text = "&Multiple topics in the document";
			this._btnMultiTopic.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 157);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "&Title:";
			// 
			// _txtTitle
			// 
			this._txtTitle.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this._txtTitle.Location = new System.Drawing.Point(54, 154);
			this._txtTitle.MaxLength = 255;
			this._txtTitle.Name = "_txtTitle";
			this._txtTitle.Size = new System.Drawing.Size( 222, 21 );
			this._txtTitle.TabIndex = 3;
			// 
			// _picMulti
			// 
			this._picMulti.Image = global::DocToHelpUI.Properties.Resources.MultiTopic;
			this._picMulti.Location = new System.Drawing.Point(3, 9);
			this._picMulti.Name = "_picMulti";
			this._picMulti.Size = new System.Drawing.Size(48, 48);
			this._picMulti.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this._picMulti.TabIndex = 4;
			this._picMulti.TabStop = false;
			// 
			// _btnChildren
			// 
			this._btnChildren.AutoSize = true;
			this._btnChildren.Location = new System.Drawing.Point(6, 20);
			this._btnChildren.Name = "_btnChildren";
			this._btnChildren.Size = new System.Drawing.Size(173, 17);
			this._btnChildren.TabIndex = 0;
			this._btnChildren.Text = "&Child of the selected document";
			this._btnChildren.UseVisualStyleBackColor = true;
			// 
			// _btnSiblings
			// 
			this._btnSiblings.AutoSize = true;
			this._btnSiblings.Checked = true;
			this._btnSiblings.Location = new System.Drawing.Point(6, 43);
			this._btnSiblings.Name = "_btnSiblings";
			this._btnSiblings.Size = new System.Drawing.Size(180, 17);
			this._btnSiblings.TabIndex = 1;
			this._btnSiblings.TabStop = true;
			this._btnSiblings.Text = "Si&bling of the selected document";
			this._btnSiblings.UseVisualStyleBackColor = true;
			this._btnSiblings.CheckedChanged += new System.EventHandler(this._btnSiblings_CheckedChanged);
			// 
			// _gbPlace
			// 
			this._gbPlace.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this._gbPlace.Controls.Add(this._btnChildren);
			this._gbPlace.Controls.Add(this._btnSiblings);
			this._gbPlace.Location = new System.Drawing.Point(12, 190);
			this._gbPlace.Name = "_gbPlace";
			this._gbPlace.Size = new System.Drawing.Size(264, 71);
			this._gbPlace.TabIndex = 4;
			this._gbPlace.TabStop = false;
			this._gbPlace.Text = "Add document as:";
			// 
			// _docStyle
			// 
			this._docStyle.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this._docStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._docStyle.FormattingEnabled = true;
			this._docStyle.Location = new System.Drawing.Point(54, 276);
			this._docStyle.Name = "_docStyle";
			this._docStyle.Size = new System.Drawing.Size(222, 21);
			this._docStyle.TabIndex = 6;
			// 
			// lblDocStyle
			// 
			this.lblDocStyle.AutoSize = true;
			this.lblDocStyle.Location = new System.Drawing.Point(9, 279);
			this.lblDocStyle.Name = "lblDocStyle";
			this.lblDocStyle.Size = new System.Drawing.Size(35, 13);
			this.lblDocStyle.TabIndex = 5;
			this.lblDocStyle.Text = "St&yle:";
			// 
			// _picSingle
			// 
			this._picSingle.Image = global::DocToHelpUI.Properties.Resources.SingleTopic;
			this._picSingle.Location = new System.Drawing.Point(3, 90);
			this._picSingle.Name = "_picSingle";
			this._picSingle.Size = new System.Drawing.Size(48, 48);
			this._picSingle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this._picSingle.TabIndex = 6;
			this._picSingle.TabStop = false;
			// 
			// D2HCreateDocumentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(558, 414);
			this.HelpPanelWidth = 248;
			this.Icon = global::DocToHelpUI.Properties.Resources.DocToHelp;
			this.IsHelpPanelVisible = true;
			this.MaximumSize = new System.Drawing.Size(800, 800);
			this.MinimumSize = new System.Drawing.Size(427, 395);
			this.Name = "D2HCreateDocumentForm";
			this.Text = "New Document";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.D2HCreateDocumentForm_FormClosing);
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._picMulti)).EndInit();
			this._gbPlace.ResumeLayout(false);
			this._gbPlace.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._picSingle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
