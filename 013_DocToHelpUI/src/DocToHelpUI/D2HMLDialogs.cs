/*
 * Implements ID2HMLDialogs so an editor add-in can ask the main application to show hotspot
 * dialogs and run project commands. Each Get, New, Edit or Remove method passes a dialog type to
 * RunDialog, which finds the main form. RunDialog then either calls InternalRunForm directly or,
 * with UseInvoke set, queues it on the main form's thread and returns null at once.
 * InternalRunForm checks the project state, shows the dialog and turns the result into a new
 * hotspot or value. In queued mode the caller polls Showing and then collects that result through
 * GetAsyncResults. Commands go through RunCommand instead, which waits with Invoke and turns any
 * exception into a null result.
 */
using System;
using System.Text;
using System.Windows.Forms;


namespace DocToHelpUI
{
	[Serializable]
	public class D2HMLDialogs : ID2HMLDialogs
	{
		/// <summary>
		/// Source editor, editor version, document and hidden-styles state stay at their defaults
		/// until the caller assigns them; they are copied into every hotspot dialog.
		/// </summary>
		public D2HMLDialogs()
		{
			this._useInvoke = false;
			this._parentWindow = null;
			this._mainForm = null;
			this._retHotspot = null;
			this._showing = false;
			this._asyncResult = null;
			this._converter = null;
			this._editor = null;
		}


		/// <summary>
		/// True makes dialogs run asynchronously on the main form's thread through BeginInvoke and
		/// commands run through Invoke; false runs both on the calling thread.
		/// D2HMLSupport.InitRemoting sets it to true.
		/// </summary>
		public bool	UseInvoke
		{
			get
			{
				return _useInvoke;
			}
			set
			{
				_useInvoke = value;
			}
		}

		public EditorType SourceEditor
		{
			get
			{
				return _sourceEditor;

			}
			set
			{
				_sourceEditor = value;
			}
		}

		public double	EditorVersion
		{
			get
			{
				return _editorVersion;
			}
			set
			{
				_editorVersion = value;
			}
		}

		/// <summary>
		/// Wraps a raw window handle so it can be passed as owner to ShowDialog and
		/// MessageBox.Show; until this is called the owner passed is null.
		/// </summary>
		public void SetParentWindow(IntPtr Owner)
		{
			_parentWindow = new ParentWindow(Owner);
		}

		public string Document
		{
			get
			{
				return _document;
			}
			set
			{
				_document = value;
			}
		}

		public object Editor
		{
			get
			{
				return _editor;
			}
			set
			{
				_editor =value;
			}
		}

		/// <summary>
		/// Empty when no main form is found or its project is not loaded, following GetProject.
		/// </summary>
		public string ProjectPath
		{
			get
			{
				D2HProject project = GetProject();
				if (project == null)
					return String.Empty;
				return project.FileName;
			}
		}

		/// <summary>
		/// The path is trimmed before the lookup; the result is empty when there is no loaded
		/// project or no matching document.
		/// </summary>
		public string GetDocumentName(string path)
		{
			D2HProject project = GetProject();
			if (project == null)
				return String.Empty;
			string	p = path.Trim();
			D2HDocument document = project.Documents.Find(p);
			if (document != null)
				return document.Name;
			return String.Empty;
		}

		/// <summary>
		/// Returns the new topic's ID, or 0 when RunCommand gave null, which also covers any
		/// exception thrown by the command, since that exception is discarded here.
		/// </summary>
		public int	InsertTopic(string title, string altTitle, int documentId, int styleId, int order)
		{
			Exception	ex;
			object r = RunCommand(
				Commands.InsertTopic,
				new object[] { title, altTitle, documentId, styleId, order },
				out ex);
			if (r == null)
				return 0;
			return Convert.ToInt32(r);
		}

		/// <summary>
		/// False both when the command reports false and when it failed with an exception.
		/// </summary>
		public bool	UpdateTopic(int id, string title, string altTitle, int styleId, bool asciiName, bool url, bool linkTag, bool keyword)
		{
			Exception	ex;
			object	r = RunCommand(
				Commands.UpdateTopic,
				new object[] { id, title, altTitle, styleId, asciiName, url, linkTag, keyword },
				out ex);
			if (r == null)
				return false;
			return Convert.ToBoolean(r);
		}

		/// <summary>
		/// Compares with each target's file name using invariant culture and ignoring case, so
		/// "C:\Out\Help.chm" matches "c:\out\HELP.CHM", but a relative path never matches an
		/// absolute one.
		/// </summary>
		public bool IsTargetFile(string path)
		{
			if (String.IsNullOrEmpty(path))
				return false;
			D2HProject project = GetProject();
			if (project == null)
				return false;
			StringComparer cmp = StringComparer.InvariantCultureIgnoreCase;
			foreach (D2HTarget t in project.Targets)
				if (cmp.Equals(t.FileName, path))
					return true;
			return false;
		}

		public string HiddenStylesState
		{
			get
			{
				return _hiddenStylesState;
			}
			set
			{
				_hiddenStylesState = value;
			}
		}

		public bool IsSharedProject
		{
			get
			{
				D2HProject project = GetProject();
				// False whenever no loaded project is available.
				return project != null && project.IsShared;
			}
		}

		/// <summary>
		/// False when the command returned false or threw; the same holds for UpgradeProject and
		/// ConvertDocuments.
		/// </summary>
		public bool CreateProject(string fileName)
		{
			Exception	ex;

			object	v = RunCommand(D2HMLDialogs.Commands.CreateProject, new object[] { fileName }, out ex);
			if (v == null)
				return false;
	
			return Convert.ToBoolean(v);
		}

		public bool UpgradeProject(string fileName)
		{
			Exception	ex;

			object	v = RunCommand(D2HMLDialogs.Commands.UpgradeProject, new object[] { fileName }, out ex);
			if (v == null)
				return false;
	
			return Convert.ToBoolean(v);
		}

		public bool ConvertDocuments(string[] sourceDocuments, string[] targetDocuments, int type, bool keepLocalFormatting)
		{
			Exception	ex;

			// The order of this array must match the indexes InternalRunCommand reads: sources at
			// 0, targets at 1, type at 2, flag at 3.
			object	v = RunCommand(D2HMLDialogs.Commands.ConvertDocuments, new object[] { sourceDocuments, targetDocuments, type, 
				keepLocalFormatting }, out ex);
			if (v == null)
				return false;
	
			return Convert.ToBoolean(v);
		}

		//////////////////////////////////////////////////////////////////////////////////////////

		public D2HMLHotspot	GetLink(D2HMLHotspot hotspot)
		{
			// In queued mode RunDialog returns null immediately, so this and the similar methods
			// below return null and the real hotspot arrives later through GetAsyncResults.
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.Link, hotspot);
		}

		public D2HMLHotspot	GetKeyword(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.Keyword, hotspot);
		}

		public D2HMLHotspot	GetGroup(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.Group, hotspot);
		}

		public D2HMLHotspot	GetLinkTag(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.LinkTag, hotspot);
		}

		public D2HMLHotspot	GetTopicProperties(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.TopicProperties, hotspot);
		}

		public D2HMLHotspot	GetConditionalText(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.ConditionalText, hotspot);
		}

		public D2HMLHotspot	GetVariable(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.Variable, hotspot);
		}

		public D2HMLHotspot	GetInline(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.InlineLink, hotspot);
		}

		public D2HMLHotspot GetImageRegionLink(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.ImageRegionLink, hotspot);
		}

		public D2HMLHotspot	NewTopic(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.AddTopic, hotspot);
		}

		public D2HMLHotspot	EditTopic(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.RenameTopic, hotspot);
		}

		public D2HMLHotspot	RemoveTopics(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.DeleteTopic, hotspot);
		}

		/// <summary>
		/// Works without the main form: copies text and style and only resolves Default display
		/// properties.
		/// </summary>
		public D2HMLHotspot	GetText(D2HMLHotspot hotspot)
		{
			// no dialog to show
			D2HMLHotspot retHotspot = new D2HMLHotspot(hotspot.Text);
			retHotspot.Style = hotspot.Style;
			retHotspot.DisplayProperties = GetHotspotProperties(hotspot.DisplayProperties);
			return retHotspot;
		}

		/// <summary>
		/// The converter is made on first use, bound to the project loaded at that moment, and
		/// reused afterward. Display properties, ShowAsButton and End are then taken from the input
		/// rather than from the converted hotspot.
		/// </summary>
		public D2HMLHotspot	ConvertHotspot(D2HMLHotspot hotspot)
		{
			if (_converter == null)
				_converter = CreateConverter();
			D2HMLHotspot h = _converter.Convert(hotspot);
			h.DisplayProperties = GetHotspotProperties(hotspot.DisplayProperties);
			h.ShowAsButton = hotspot.ShowAsButton;
			h.End = hotspot.End;
			return h;
		}

		public string	GetItemsVisibility(string styles, bool isAutoUpdated)
		{
			// Both values travel as one object array, which InternalRunForm casts back for the
			// hidden-styles form; the result is that form's Tag on OK, otherwise null.
			return (string)RunDialog(D2HMLDialogType.ItemsVisibility, new object[] { styles, isAutoUpdated });
		}

		public object[] GetImageHotSpots(HotAreas areas)
		{
			return (object[])RunDialog(D2HMLDialogType.HotPictureEditor, areas);
		}

		/// <summary>
		/// False on cancel, on a failed status check, and in queued mode, where RunDialog returns
		/// null.
		/// </summary>
		public bool MakeItemsVisible()
		{
			object r = RunDialog(D2HMLDialogType.MakeItemsVisible, null);
			if (r == null)
				return false;
			return (bool)r;
		}

		public void AboutBox()
		{
			RunDialog(D2HMLDialogType.AboutBox, null);
		}

		public D2HMLHotspot	GetFlashMovie(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.FlashMove, hotspot);
		}

		public D2HMLHotspot	GetHtmlHelpControl(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.HtmlHelpControl, hotspot);
		}

		public D2HMLHotspot	GetTable(D2HMLHotspot hotspot)
		{
			return (D2HMLHotspot)RunDialog(D2HMLDialogType.Table, hotspot);
		}

        public D2HMLGlossaryTerm[] GetGlossaryTerms(string text)
		{
            return (D2HMLGlossaryTerm[])RunDialog(D2HMLDialogType.GlossaryTerms, text);
		}

        public D2HMLHotspot GetCollapsibleSection(D2HMLHotspot hotspot)
        {
            return (D2HMLHotspot)RunDialog(D2HMLDialogType.CollapsibleSection, hotspot);
        }

        /// <summary>
        /// False while a dialog is still showing or before any dialog has found the main form.
        /// Otherwise EndInvoke waits for the queued InternalRunForm and hands its return value back
        /// through the reference.
        /// </summary>
        public bool GetAsyncResults(ref object hotspot)
		{
			if (_showing)
				return false;
			if (_mainForm == null)
				return false;
			hotspot = _mainForm.EndInvoke(_asyncResult);
			return true;
		}

		public bool Showing()
		{
			return _showing;
		}

#region Helpers

		/// <summary>
		/// These six dialog types may run without a loaded project; every other type needs one.
		/// </summary>
		private	bool	CanProjectIsClosed(D2HMLDialogType type)
		{
			switch (type)
			{
				case D2HMLDialogType.InlineLink:
				case D2HMLDialogType.ItemsVisibility:
				case D2HMLDialogType.MakeItemsVisible:
				case D2HMLDialogType.AboutBox:
				case D2HMLDialogType.FlashMove:
				case D2HMLDialogType.Table:
					return true;
			}

			return false;
		}

		/// <summary>
		/// These seven types are refused while the main form reports a build; every other type is
		/// allowed.
		/// </summary>
		private	bool	CanProjectIsBuilding(D2HMLDialogType type)
		{
			switch (type)
			{
				case D2HMLDialogType.Keyword:
				case D2HMLDialogType.Group:
				case D2HMLDialogType.LinkTag:
				case D2HMLDialogType.AddTopic:
				case D2HMLDialogType.RenameTopic:
				case D2HMLDialogType.DeleteTopic:
				case D2HMLDialogType.GlossaryTerms:
					return false;
			}

			return true;
		}

		/// <summary>
		/// The same seven types are refused while the main form reports editing.
		/// </summary>
		private	bool	CanProjectIsEditing(D2HMLDialogType type)
		{
			return CanProjectIsBuilding(type);
		}

		/// <summary>
		/// Tests run in order and the first failure wins: edition and editor restriction (AboutBox
		/// exempt), then no project, then a build, then editing (queued mode only). For example, a
		/// Keyword dialog during a build with a project loaded shows the building warning and
		/// returns false. A warning is shown whenever a test fails.
		/// </summary>
		private	bool	CheckProjectStatus(D2HMLDialogType type)
		{
			string	msg = null;
			
			if (!D2HMainForm.IsEnterprise && type != D2HMLDialogType.AboutBox)
			{
				if (this.SourceEditor == EditorType.VelteNorEditor || this.SourceEditor == EditorType.VelteNorEditor2)
				{
					msg = Properties.Resources.sFeatureInProOnly;
				}
 			}

			if (msg == null && !CanProjectIsClosed(type) && GetProject() == null)
				msg = Properties.Resources.sNoOpenProject;
			else if (msg == null && !CanProjectIsBuilding(type) && _mainForm.IsBuilding)
				msg = Properties.Resources.sD2HmlIsBuilding;
			else if (msg == null && _useInvoke && !CanProjectIsEditing(type) && _mainForm.IsEditing)
				msg = Properties.Resources.sD2HmlIsEditing;

			if (msg != null)
			{
				MessageBox.Show(
					_parentWindow, msg, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return msg == null;
		}

		// select right dialog and invoke it
		private	object	RunDialog(D2HMLDialogType type, object inputHotspot)
		{
			_mainForm = D2HMainForm.FindMainForm();
			if (_mainForm == null)
				return null;

			if (!_useInvoke)
				return InternalRunForm(type, inputHotspot);

			_showing = true;
			_asyncResult = _mainForm.BeginInvoke(new RunFormHandler(InternalRunForm), new object[] { type, inputHotspot });

			return null;
		}

		/// <summary>
		/// Handles two kinds of dialog: plain forms that take the raw input and return their Tag,
		/// and hotspot forms loaded from and read back into a D2HMLHotspot.
		/// </summary>
		private	object	InternalRunForm(D2HMLDialogType type, object input)
		{
			if (!CheckProjectStatus(type))
			{
				_showing = false;
				return null;
			}

			Form	f = null;

			switch (type)
			{
				case D2HMLDialogType.ItemsVisibility:
					f = new D2HmlHiddenStyles(_sourceEditor, (object[])input);
					break;
				case D2HMLDialogType.HotPictureEditor:
					f = new D2HmlHotPictureDialog(_sourceEditor, _document, (HotAreas)input);
					break;
				case D2HMLDialogType.GlossaryTerms:
					f = new D2HmlGlossaryTermsForm((string)input);
					break;
				case D2HMLDialogType.MakeItemsVisible:
					f = new D2HmlItemVisible();
					break;
				case D2HMLDialogType.AboutBox:
					f = new D2HAboutForm();
					break;
			}

			// The result is the form's Tag only when the user pressed OK; _showing is cleared
			// first so GetAsyncResults can proceed.
			if (f != null)
			{
				object r = null;
				if (f.ShowDialog(_parentWindow) == DialogResult.OK)
					r = f.Tag;
				_showing = false;
				return r;
			}

			// Cleared so that a cancelled dialog leaves no earlier hotspot behind.
			_retHotspot = null;
			D2HmlBaseForm	dlg = null;

			switch (type)
			{
				case D2HMLDialogType.Link:
					dlg = new D2HmlLinkForm();
					break;
				case D2HMLDialogType.Keyword:
					dlg = new D2HmlKeywordGroupForm(true);
					break;
				case D2HMLDialogType.Group:
					dlg = new D2HmlKeywordGroupForm(false);
					break;
				case D2HMLDialogType.LinkTag:
					dlg = new D2HmlLinkTagForm();
					break;
				case D2HMLDialogType.TopicProperties:
					dlg = new D2HmlTopicPropertiesForm();
					break;
				case D2HMLDialogType.ConditionalText:
					dlg = new D2HmlConditionalText();
					break;
				case D2HMLDialogType.Variable:
					dlg = new D2HmlVariableForm();
					break;
				case D2HMLDialogType.InlineLink:
					dlg = new D2HmlInlineTextForm();
					break;
				case D2HMLDialogType.ImageRegionLink:
					dlg = new D2HmlRegionLinkForm();
					break;
				case D2HMLDialogType.FlashMove:
					dlg = new D2HmlFlashMovieForm();
					break;
				case D2HMLDialogType.HtmlHelpControl:
					dlg = new D2HmlHHControlForm();
					break;
				case D2HMLDialogType.Table:
					dlg = new D2HmlTableForm();
					break;
				case D2HMLDialogType.AddTopic:
				case D2HMLDialogType.RenameTopic:
				case D2HMLDialogType.DeleteTopic:
					dlg = new D2HmlTopicForm(type);
					break;
                case D2HMLDialogType.CollapsibleSection:
                    dlg = new D2HmlCollapsibleSectionForm();
                    break;
				// A type handled by neither switch ends here with null.
				default:
					return null;
			}

			// Takes the main form's project directly, without GetProject's IsLoaded test, and
			// throws when it is null and the type needs a project.
			D2HProject project = _mainForm.Project;
			if (project == null && !CanProjectIsClosed(type))
			{
				_showing = false;
				throw new Exception(Properties.Resources.sNoOpenProject);
			}
			dlg.Project = project;
			dlg.Editor = Editor;
			// For these types the input must be a D2HMLHotspot; its style is turned into the
			// spaced name the dialogs use.
			D2HMLHotspot h = (D2HMLHotspot)input;
			dlg.HotspotName = h.Name;
			dlg.HotspotText = h.Text;
			dlg.HotspotCode = h.Code;
			dlg.Style = ConvertFromEditorStyle(h.Style, _sourceEditor);
			dlg.HotspotProperties = h.Properties;
			dlg.ShowAsButton = h.ShowAsButton;
			dlg.DisplayProperties = h.DisplayProperties;
			dlg.SourceEditor = _sourceEditor;
			dlg.EditorVersion = _editorVersion;
			dlg.Document = _document;
			dlg.HiddenStylesState = _hiddenStylesState;

			// On OK the dialog values are copied into a new hotspot, with the style converted
			// back, for example "C1H Jump" to "C1HJump".
			if (dlg.ShowDialog(_parentWindow) == DialogResult.OK)
			{
				_retHotspot = new D2HMLHotspot();
				_retHotspot.Style = ConvertToEditorStyle(dlg.Style, _sourceEditor);
				_retHotspot.Name = dlg.HotspotName;
				_retHotspot.Text = dlg.HotspotText;
				_retHotspot.IsTextChanged = dlg.IsTextChanged;
				_retHotspot.Code = dlg.HotspotCode;
				_retHotspot.Properties = dlg.HotspotProperties;
				_retHotspot.ShowAsButton = dlg.ShowAsButton;
				_retHotspot.DisplayProperties = dlg.DisplayProperties;
				_retHotspot.End = dlg.End;

				// The dialog is disposed and a collection forced on both the OK and the cancel
				// path.
				dlg.Dispose();
				GC.Collect();

				_showing = false;
				return _retHotspot;
			}

			dlg.Dispose();
			GC.Collect();
			_showing = false;
			return null;
		}

		/// <summary>
		/// Default becomes Comment when the user setting is on and None when it is off; any other
		/// value passes through unchanged.
		/// </summary>
		private	DisplayProperties	GetHotspotProperties(DisplayProperties properties)
		{
			if (properties == DisplayProperties.Default)
				return Properties.Settings.Default.D2HMLDefaultApplyConditionAsComment ?
					DisplayProperties.Comment : DisplayProperties.None;
			return properties;
		}

		/// <summary>
		/// Applies only when the source editor is one of the two types tested: each known constant
		/// maps to its spaced name and an unknown style becomes an empty string. All other editors
		/// get the style unchanged.
		/// </summary>
		private string ConvertFromEditorStyle(string style, EditorType type)
		{
			if (_sourceEditor == EditorType.VelteNorEditor || _sourceEditor == EditorType.VelteNorEditor2)
			{
				switch (style)
				{
					case D2HMLStylesHTML.C1HIndex:							return "C1H Index";
					case D2HMLStylesHTML.C1HIndexInvisible:					return "C1H Index Invisible";
						
					case D2HMLStylesHTML.C1HGroup:							return "C1H Group";
					case D2HMLStylesHTML.C1HGroupInvisible:					return "C1H Group Invisible";
						
					case D2HMLStylesHTML.C1HLinkTag:						return "C1H Link Tag";
					case D2HMLStylesHTML.C1HLinkTagInvisible:				return "C1H Link Tag Invisible";
						
					case D2HMLStylesHTML.C1HJump:							return "C1H Jump";
					case D2HMLStylesHTML.C1HPopup:							return "C1H Popup";
						
					case D2HMLStylesHTML.C1HKeywordLink:					return "C1H Keyword Link";
					case D2HMLStylesHTML.C1HGroupLink:						return "C1H Group Link";
						
					case D2HMLStylesHTML.C1HContextID:						return "C1H Context ID";
					case D2HMLStylesHTML.C1HConditional:					return "C1H Conditional";
					case D2HMLStylesHTML.C1HOnline:							return "C1H Online";
					case D2HMLStylesHTML.C1HManual:							return "C1H Manual";
					case D2HMLStylesHTML.C1HContentsTitle:					return "C1H Contents Title";

					case D2HMLStylesHTML.C1HTopicProperties:				return "C1H Topic Properties";
						
					case D2HMLStylesHTML.C1HInlineExpand:					return "C1H Inline Expand";
					case D2HMLStylesHTML.C1HInlinePopup:					return "C1H Inline Popup";
					case D2HMLStylesHTML.C1HInlineDropdown:					return "C1H Inline Dropdown";
						
					case D2HMLStylesHTML.C1HExpandText:						return "C1H Expand Text";
					case D2HMLStylesHTML.C1HPopupText:						return "C1H Popup Text";
					case D2HMLStylesHTML.C1HDropdownText:					return "C1H Dropdown Text";
					case D2HMLStylesHTML.C1HVariable :				        return "C1H Variable";
					case D2HMLStylesHTML.C1HSectionCollapsed:				return "C1 Section Collapsed";
					case D2HMLStylesHTML.C1HSectionExpanded:				return "C1 Section Expanded";
					case D2HMLStylesHTML.C1HSectionEnd:						return "C1 Section End";
				}
				return "";
			}
			return style;
		}

		/// <summary>
		/// Removes every space for the three editor types tested, so "C1 Section End" becomes
		/// "C1SectionEnd", matching the constant value; other editors get the style as it is.
		/// </summary>
		private string ConvertToEditorStyle(string style, EditorType type)
		{
			if (_sourceEditor == EditorType.VelteNorEditor || 
				_sourceEditor == EditorType.VelteNorEditor2 || 
				_sourceEditor == EditorType.VelteNorSchema)
			{
				return style.Replace(" ", "");
			}
			return style;
		}

		/// <summary>
		/// Looks up the main form only when none is cached, and returns its project only once it is
		/// loaded, otherwise null.
		/// </summary>
		private	D2HProject	GetProject()
		{
			if (_mainForm == null)
				_mainForm = D2HMainForm.FindMainForm();
			if (_mainForm == null)
				return null;
			D2HProject	p = _mainForm.Project;
			if (p != null && p.IsLoaded)
				return p;
			return null;
		}

		/// <summary>
		/// Minimal IWin32Window wrapper around a raw handle, so Windows Forms can use that window
		/// as owner.
		/// </summary>
		[Serializable]
		internal class ParentWindow : IWin32Window
		{
			public ParentWindow(IntPtr handle)
			{
				this._handle = handle;
			}

			public IntPtr Handle
			{
				get
				{
					return _handle;
				}
			}

			private IntPtr _handle;
		}


		/// <summary>
		/// Unlike RunDialog this waits for the result. Any exception, including the one thrown when
		/// no main form is found, is caught and reported as null.
		/// </summary>
		private object RunCommand(Commands command, object[] args, out Exception e)
		{
			e = null;
			try
			{
				_mainForm = D2HMainForm.FindMainForm();

				if (!_useInvoke)
					return InternalRunCommand(command, args);

				return _mainForm.Invoke(new RunCommand(InternalRunCommand), new object[] { command, args });
			}
			catch (Exception ex)
			{
				e = ex;
				return null;
			}
		}
		
		/// <summary>
		/// Each value has exactly one case in InternalRunCommand.
		/// </summary>
		internal enum Commands
		{
			InsertTopic,
			UpdateTopic,
			CreateProject,
			UpgradeProject,
			ConvertDocuments
		}

		/// <summary>
		/// The topic cases look up style, document or topic from the boxed arguments, change the
		/// topics, then raise the change event, recompute parents and save, in that order. With no
		/// loaded project they throw, and RunCommand turns that into null.
		/// </summary>
		private	object	InternalRunCommand(Commands command, object[] args)
		{
			switch (command)
			{
				case Commands.InsertTopic:
				{
					D2HProject	p = GetProject();
					D2HStyle	s = p.Styles.Find(args[3]);
					D2HDocument	d = p.Documents.Find(args[2]);
					int i = p.Topics.Add((string)args[0], (string)args[1], d, s, (int)args[4]).ID;
					p.RaiseDocumentsChanged();
					p.Topics.UpdateParents();
					p.SaveChanges();
					return i;
				}

				case Commands.UpdateTopic:
				{
					D2HProject	p = GetProject();
					D2HTopic	t = p.Topics.Find(args[0]);
					D2HStyle	s = p.Styles.Find(args[3]);
					t.Update((string)args[1], (string)args[2], s, (bool)args[4], (bool)args[5], (bool)args[6], (bool)args[7]);
					p.RaiseDocumentsChanged();
					p.Topics.UpdateParents();
					p.SaveChanges();
					return true;
				}

				case Commands.CreateProject:
					return _mainForm.CreateProject((string)args[0]);	

				case Commands.UpgradeProject:
					return _mainForm.UpgradeProject((string)args[0]);	

				case Commands.ConvertDocuments:
					return _mainForm.ConvertDocuments((string[])args[0], (string[])args[1], (int)args[2], (bool)args[3]);	
			}
			// An unhandled command gives null, which every caller treats as failure.
			return null;
		}

		private	D2HMLConverter	CreateConverter()
		{
			D2HMLConverter	c = new D2HMLConverter();
			// The project is fixed at creation; ConvertHotspot keeps this converter for later
			// calls.
			c.Project = GetProject();
			return c;
		}

#endregion

		private		bool				_useInvoke;
		private		ParentWindow		_parentWindow;
		private		EditorType 			_sourceEditor;
		private		double				_editorVersion;
		private		object				_editor;
		private		string				_document;
		/// <summary>
		/// Refreshed by RunDialog and RunCommand, and set lazily by GetProject.
		/// </summary>
		private		D2HMainForm			_mainForm;
		private		D2HMLHotspot		_retHotspot;
		/// <summary>
		/// True from queuing a dialog until InternalRunForm finishes with it.
		/// </summary>
		private		bool				_showing;
		/// <summary>
		/// Handle from the latest BeginInvoke, consumed by GetAsyncResults.
		/// </summary>
		private		IAsyncResult		_asyncResult;
		private		D2HMLConverter		_converter;
		private		string				_hiddenStylesState;
	}
}
