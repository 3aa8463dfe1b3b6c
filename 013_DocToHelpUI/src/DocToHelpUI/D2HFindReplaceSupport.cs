using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1Editor;
using C1.Win.C1Editor.Internal;
using C1.Win.C1Editor.Internal.HTML;
using C1.Win.C1DynamicHelp;
using C1.Win.C1Ribbon;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// Binds to one document editor at a time, tracked by _activeDocumentID, and holds COM range
	/// and pointer objects for it. Dispose releases them and the hidden helper editor.
	/// </summary>
	public class D2HFindReplaceSupport : IDisposable
	{
		#region Fields

		private bool						_initialized;
		private bool						_positionChanged;
		private bool						_crossDocumentBound;

		//Selection settings
		private	C1Editor					_editor;
		/// <summary>
		/// These five are rebuilt together by Init whenever the editor or its mode changes, and
		/// released by FreeResources.
		/// </summary>
		private IHTMLDocument2				_htmlDocument;
		private IMarkupServices				_markupServices;
		private IHTMLTxtRange				_range;
		private IMarkupPointer				_startPointer;
		private IMarkupPointer				_currentPointer;

		//Search settings
		private bool						_searchUp;
		private bool						_matchCase;
		private bool						_matchWholeWord;
		private string						_searchPattern;
		private string						_replacePattern;

		//Other
		private C1Ribbon					_ribbon;
		private FindReplaceForm				_findReplaceDialog;

		//Set of sources for "Search through all documents"
		private D2HMainForm					_mainForm;
		private bool						_throughAllDocuments = true;
		/// <summary>
		/// -1 means no document is connected. DisconnectFromCurrentDocument does nothing while it
		/// holds -1.
		/// </summary>
		private int							_activeDocumentID = -1;
		private List<D2HDocument>			_documentsQueue = new List<D2HDocument>();
		/// <summary>
		/// Starts empty. A formatted key always contains "|", so the first IsSearchOptionsChanged
		/// call always reports a change and builds the queue.
		/// </summary>
		private string						_previousSearchOptions = string.Empty;
		private C1Editor					_helperEditor;
		#endregion

		#region Constructor

		public D2HFindReplaceSupport(D2HMainForm mainForm, C1Ribbon ribbon)
		{
			_mainForm = mainForm;
			_ribbon = ribbon;
			//We should handle switching between documents.
			_mainForm.TabControl.SelectedTabChanged += OnSelectedTabChanged;
			
			// A single dialog instance is reused. A user close is turned into Hide in
			// OnFindReplaceFormClosing.
			_findReplaceDialog = new FindReplaceForm(this);
			//Init helper editor.
			_helperEditor = new C1Editor();
			// The helper editor is never shown. It only loads unopened project files to test them
			// for a match.
			_helperEditor.XhtmlType = XhtmlType.Html;
			_helperEditor.SetFocusAfterLoading = false;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Perform "Search Up" operation.
		/// </summary>
		public bool SearchUp
		{
			get { return _searchUp; }
			set { _searchUp = value; }
		}
		/// <summary>
		/// Match whole words only.
		/// </summary>
		public bool MatchWholeWord
		{
			get { return _matchWholeWord; }
			set { _matchWholeWord = value; }
		}
		/// <summary>
		/// Match case.
		/// </summary>
		public bool MatchCase
		{
			get { return _matchCase; }
			set { _matchCase = value; }
		}
		/// <summary>
		/// Search string pattern.
		/// </summary>
		public string SearchPattern
		{
			get { return _searchPattern; }
			set { _searchPattern = value; }
		}
		/// <summary>
		/// Replace string pattern.
		/// </summary>
		public string ReplacePattern
		{
			get { return _replacePattern; }
			set { _replacePattern = value; }
		}
		#endregion

		#region Public methods

		public void FindNext()
		{
			if (!string.IsNullOrEmpty(SearchPattern))
			{
				PreProcessExecuting();
				// The caret was moved since the last search, so restart from the new selection.
				if (_positionChanged)
					SetInitialRangePosition();
				FindNextExecute();
				// Cleared after the search, so a selection change made by the search itself does
				// not restart the next search at the selection.
				_positionChanged = false;
			}
		}
		
		/// <summary>
		/// Needs a connected document, because _range is used directly. The current range is
		/// replaced only if it holds text, meaning a previous match.
		/// </summary>
		public void Replace()
		{
			PreProcessExecuting();
			if(!string.IsNullOrEmpty(_range.text))
				_range.text = ReplacePattern;
			FindNextExecute();
			_positionChanged = false;
		}

		public void ReplaceAll()
		{
			PreProcessExecuting();
			Cursor cursor = _mainForm.Cursor;
			_mainForm.Cursor = Cursors.WaitCursor;
			// Lets the wait cursor paint before the replace loop runs.
			Application.DoEvents();
			try
			{
				// Moves to the far end opposite the search direction, so the whole document is
				// covered whatever the caret position.
				_range.move("character", _searchUp ? int.MaxValue : -int.MaxValue);
				while (_range.findText(_searchPattern, int.MaxValue, GetFlags()))
				{
					_range.text = _replacePattern;
					// Collapses past the inserted text in the search direction. Replacing "a" with
					// "aa" therefore does not match its own output and loop forever.
					_range.collapse(_searchUp);
				}
				if (_throughAllDocuments)
				{
					using (WaitCursor waitCursor = new WaitCursor(_mainForm, string.Format(Resources.sSearchingState, "...")))
					{
						// Locks the UI so the user cannot switch tabs, which would reconnect to
						// another editor in the middle of a replace.
						_mainForm.TabControl.Enabled = false;
						_mainForm.NavigationPane.Enabled = false;
						_ribbon.Enabled = false;
						_findReplaceDialog.Enabled = false;
						try
						{
							ReplaceAllInProject();
						}
						finally
						{
							_findReplaceDialog.Enabled = true;
							_mainForm.TabControl.Enabled = true;
							_mainForm.NavigationPane.Enabled = true;
							_ribbon.Enabled = true;
						}
					}
				}

				Application.DoEvents();
			}
			finally
			{
				_positionChanged = false;
				_mainForm.Cursor = cursor;
				// By now ReplaceAllInProject has drained the queue. If the dialog is visible, this
				// reports completion for all documents and rebuilds the queue.
				OnSearchComplete();
			}
		}
		/// <summary>
		/// Show find or replace dialog.
		/// </summary>
		public void Show(bool startWithFindDialog)
		{
			if (!IsDialogVisible)
			{
				// On the first show, the search starts at the current selection. The closing
				// handler added here is removed on user close, so it is never added twice.
				SetInitialRangePosition();
				_findReplaceDialog.FormClosing += OnFindReplaceFormClosing;
				if (_throughAllDocuments)
					BuildDocumentsQueue();
			}
			_findReplaceDialog.Show(_mainForm, startWithFindDialog);
		}
		/// <summary>
		/// Perform search operation through all opened documents and help sources.
		/// </summary>
		public bool ThroughAllDocuments
		{
			get { return _throughAllDocuments; }
			set
			{
				if (_throughAllDocuments != value)
				{
					_throughAllDocuments = value;
					// The queue is rebuilt only when the option is switched on.
					if (_throughAllDocuments)
						BuildDocumentsQueue();
				}
			}
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			FreeResources();
			_helperEditor.Dispose();
		}
		#endregion

		#region Events handlers

		private void OnSelectedTabChanged(object sender, EventArgs e)
		{
			D2HDocumentPage documentPage = _mainForm.TabControl.SelectedTab as D2HDocumentPage;
			if (documentPage != null)
			{
				// Tag is expected to hold the int document ID. Any other type makes the cast
				// throw.
				int documentID = (int)documentPage.Tag;
				//If the selected tab changed by a user, synchronize search parameters.
				if (_activeDocumentID != documentID)
				{
					DisconnectFromCurrentDocument();
					ConnectToDocument(documentID);
				}
				//Update search buttons state. Pay attention, we also call this method during synchronization of search parameters.
				_findReplaceDialog.SetButtonsState(documentPage.Editor.ViewMode != XHTMLEditorViewModes.Preview);
			}
			else
			{
				//If there are no opened documents, disconnect from current document.
				if (!IsExistOpenedDocument())
				{
					DisconnectFromCurrentDocument();
					_findReplaceDialog.Hide();
				}
				//Hmm, if our document layer does not contain active document and dialog still visible, disconnect from current editor.
				else if (IsDialogVisible && _activeDocumentID != -1 && _mainForm.TabControl.TabPages.Find(_activeDocumentID) == null)
				{
					DisconnectFromCurrentDocument();
					_findReplaceDialog.SetButtonsState(false);
				}
			}
		}

		/// <summary>
		/// Set initial position of searching.
		/// </summary>
		private void OnEditorSelectionChanged(object sender, EventArgs e)
		{
			_positionChanged = true;
		}
		/// <summary>
		/// Set initial position of searching.
		/// </summary>
		private void OnEditorModeChanged(object sender, EventArgs e)
		{
			// Each mode has its own document object, so the range and pointers must be recreated
			// before any search.
			Init();
			SetInitialRangePosition();
			_findReplaceDialog.SetButtonsState(_editor.Mode != EditorMode.Preview);
		}
		/// <summary>
		/// Hide find or replace dialog.
		/// </summary>
		private void OnFindReplaceFormClosing(object sender, FormClosingEventArgs args)
		{
			if (args.CloseReason == CloseReason.UserClosing)
			{
				// Only a user close is cancelled. Other close reasons, such as application exit,
				// proceed.
				args.Cancel = true;
				_findReplaceDialog.Hide();
				_findReplaceDialog.FormClosing -= OnFindReplaceFormClosing;
				D2HEditorPage page = _mainForm.TabControl.SelectedTab as D2HEditorPage;
				if (page != null)
					page.Editor.Focus();
			}
		}

		private void OnFindNextExecuting(object sender, CancelEventArgs e)
		{
			// Always suppresses the editor's own find-next. While the dialog is visible, that
			// command does nothing here.
			e.Cancel = true;
			if (!IsDialogVisible && !string.IsNullOrEmpty(SearchPattern))
				FindNext();
		}

		private void OnFindDialogShowing(object sender, CancelEventArgs e)
		{
			// Shows this dialog in place of the editor's built-in one.
			e.Cancel = true;
			Show(true);
		}

		private void OnReplaceDialogShowing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			Show(false);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Find text in _range.
		/// </summary>
		private void FindNextExecute()
		{
			// Collapsing in the search direction skips the current match. The first pass runs to
			// the document end. If it finds nothing, the search wraps once and continues from the
			// opposite end, and a match at or beyond the start pointer after the wrap ends the
			// search.
			_range.collapse(SearchUp);
			if (IsSearchComplete())
				OnSearchComplete();
			else if (_range.findText(SearchPattern, int.MaxValue, GetFlags()))
			{
				if (!IsSearchComplete())
					_range.select();
				else
					OnSearchComplete();
			}
			else if (!_crossDocumentBound)
			{
				_crossDocumentBound = true;
				_range.move("character", SearchUp ? int.MaxValue : -int.MaxValue);
				if (_range.findText(SearchPattern, int.MaxValue, GetFlags()))
				{
					if (!IsSearchComplete())
						_range.select();
					else
						OnSearchComplete();
				}
				else
					OnSearchComplete();
			}
			else
				OnSearchComplete();
		}

		/// <summary>
		/// Set Initial position of finding.
		/// </summary>
		private void SetInitialState()
		{
			_markupServices.MoveRangeToPointers(_startPointer, _startPointer, _range);
			_currentPointer.MoveToPointer(_startPointer);
			_crossDocumentBound = false;
		}
		/// <summary>
		/// Checks whether we did the whole search.
		/// </summary>
		private bool IsSearchComplete()
		{
			// Can be true only after the wrap. A down search is done once the range reaches or
			// passes the start pointer to the right; an up search, to the left.
			_markupServices.MovePointersToRange(_range, _currentPointer, null);
			bool result = false;
			if (_crossDocumentBound)
			{
				if (!SearchUp)
					_currentPointer.IsRightOfOrEqualTo(_startPointer, out result);
				else
					_currentPointer.IsLeftOfOrEqualTo(_startPointer, out result);
			}
			return result;
		}
		/// <summary>
		/// Handles search completing.
		/// </summary>
		private void OnSearchComplete()
		{
			//If user "Search through all documents" in this case we find next document in our documents queue.
			if (_throughAllDocuments && IsDialogVisible)
			{
				// FindNextDocument drops queue heads that hold no match. The first remaining
				// document is opened and searched, then removed.
				FindNextDocument();
				if (_documentsQueue.Count == 0)
				{
					MessageBox.Show(_mainForm, Resources.sMessageAllDocumentsSearchComplete, Resources.sApplicationName,
					                MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Rebuilt after the report, so further searches cycle through the project
					// again.
					BuildDocumentsQueue();
				}
				else
				{
					// Disabled while the next document opens, so no second search starts
					// meanwhile.
					_findReplaceDialog.Enabled = false;
					try
					{
						_mainForm.OpenDocumentInPlace(_documentsQueue[0]);
						FindNext();
					}
					finally
					{
						_findReplaceDialog.Enabled = true;
					}
					_documentsQueue.RemoveAt(0);
				}
			}
			else
			{
				// Returns to the original start, so the next FindNext begins a fresh pass.
				SetInitialState();
				_range.select();
				MessageBox.Show(_mainForm, Resources.sMessageSearchComplete, Resources.sApplicationName,
				                MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// Set initial position of finding.
		/// </summary>
		private void SetInitialRangePosition()
		{
			if (!_initialized)
				Init();
			IHTMLSelectionObject selectionObject = _htmlDocument.selection as IHTMLSelectionObject;
			object selectionRange = selectionObject.CreateRange();
			//If there are multi-selected text.
			//NOTE: Editor has own implementation of selection! All work here must be done via ISegmentList interface.
			if (selectionRange is ISegmentList)
			{
				_markupServices.CreateMarkupPointer(out _startPointer);
				IMarkupPointer endPointer;
				_markupServices.CreateMarkupPointer(out endPointer);
				ISegmentList segmentList = selectionRange as ISegmentList;
				ISegmentListIterator iterator;
				segmentList.CreateIterator(out iterator);
				iterator.First();
				ISegment segment;
				iterator.Current(out segment);
				segment.GetPointers(_startPointer, endPointer);
				_markupServices.MoveRangeToPointers(_startPointer, endPointer, _range);
				if (!string.IsNullOrEmpty(_range.text))
				{
					//If SearchPattern has a value, finding will start from the next specified symbol.
					_searchPattern = _range.text.Trim().Replace("\r\n", " ");
				}
				Common.ReleaseComObject(endPointer);
				Common.ReleaseComObject(iterator);
				Common.ReleaseComObject(segment);
				segmentList = null;
			}
			Common.ReleaseComObject(selectionRange);
			Common.ReleaseComObject(selectionObject);
			// Collapses to the start, so the selected text itself is the first match found.
			_range.collapse(true);
			_markupServices.MovePointersToRange(_range, _startPointer, null);

			_positionChanged = false;
			_crossDocumentBound = false;
		}
		/// <summary>
		/// Initialize resources.
		/// NOTE: It is neccessary to set reset initial pointer and range positions after call this method.
		/// </summary>
		private void Init()
		{
			FreeResources();
			// Any mode other than Design or Source falls back to the Preview document.
			if(_editor.Mode == EditorMode.Design)
				_htmlDocument = _editor.Design.Document;
			else if (_editor.Mode == EditorMode.Source)
				_htmlDocument = _editor.Source.Document;
			else
				_htmlDocument = _editor.Preview.Document;
			_markupServices = _htmlDocument as IMarkupServices;
			
			_markupServices.CreateMarkupPointer(out _startPointer);
			_markupServices.CreateMarkupPointer(out _currentPointer);
			IHTMLBodyElement body = _htmlDocument.body as IHTMLBodyElement;
			_range = body.createTextRange();
			Common.ReleaseComObject(body);
			//Mark as initialized.
			_initialized = true;
		}
		/// <summary>
		/// Get search options value.
		/// </summary>
		private int GetFlags()
		{
			// Uses the findText flag bits: 1 backwards, 2 whole word, 4 match case. For example,
			// up plus match case gives 5.
			int result = 0;
			if (_searchUp)
				result += 1;
			if (_matchWholeWord)
				result += 2;
			if (_matchCase)
				result += 4;
			return result;
		}
		/// <summary>
		/// Release resources.
		/// </summary>
		private void FreeResources()
		{
			// Can be called repeatedly. Only the range and pointers are released; the document
			// references are just dropped.
			_initialized = false;
			_htmlDocument = null;
			_markupServices = null;
			if (_range != null)
			{
				Common.ReleaseComObject(_range);
				_range = null;
			}
			if (_startPointer != null)
			{
				Common.ReleaseComObject(_startPointer);
				_startPointer = null;
			}
			if (_currentPointer != null)
			{
				Common.ReleaseComObject(_currentPointer);
				_currentPointer = null;
			}
		}
		/// <summary>
		/// Preapare environment for searching.
		/// </summary>
		private void ConnectToDocument(int documentID)
		{
			// If the tab is not an editor page, nothing is connected and _activeDocumentID is left
			// unchanged.
			D2HEditorPage page = _mainForm.TabControl.TabPages.Find(documentID) as D2HEditorPage;
			if (page != null)
			{
				_editor = page.Editor.Editor;
				_editor.ModeChanged += OnEditorModeChanged;
				_editor.SelectionChanged += OnEditorSelectionChanged;
				//Intercept button click to IDEs search dialogs.
				_editor.FindDialogShowing += OnFindDialogShowing;
				_editor.ReplaceDialogShowing += OnReplaceDialogShowing;
				_editor.FindNextExecuting += OnFindNextExecuting;
				
				Init();
				SetInitialRangePosition();
				_activeDocumentID = documentID;
			}
		}
		/// <summary>
		/// Disconnect from current document. Release all resources.
		/// </summary>
		private void DisconnectFromCurrentDocument()
		{
			if (_activeDocumentID != -1)
			{
				if (_editor != null)
				{
					try 
					{
						_editor.ModeChanged -= OnEditorModeChanged;
						_editor.SelectionChanged -= OnEditorSelectionChanged;
						//Restore IDEs search dialogs.
						_editor.FindDialogShowing -= OnFindDialogShowing;
						_editor.ReplaceDialogShowing -= OnReplaceDialogShowing;
						_editor.FindNextExecuting -= OnFindNextExecuting;
					}
					catch { }
					_editor = null;
				}
				FreeResources();
				_activeDocumentID = -1;
			}
		}
		/// <summary>
		/// Checks whether we opened any document in editor.
		/// </summary>
		private bool IsExistOpenedDocument()
		{
			foreach (DragTabPage page in _mainForm.TabControl.TabPages)
			{
				if (page is D2HDocumentPage)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Determines whether Find or Replace dialog is visible.
		/// </summary>
		private bool IsDialogVisible
		{
			get { return _findReplaceDialog.Visible; }
		}
		/// <summary>
		/// Rebuild search queue of opened document for "Search through all documents" functionality.
		/// </summary>
		private void BuildDocumentsQueue()
		{
			//Only XHTML source documents other than the one currently being searched are added.
			_documentsQueue.Clear();
			foreach (D2HDocument doc in _mainForm.Project.Documents)
			{
				// Keeps project order and skips the connected document.
				if (doc.IsXHTMLSource() && doc.ID != _activeDocumentID)
					_documentsQueue.Add(doc);
			}
		}
		/// <summary>
		/// Set required environment before processing FindNext or Replace operations.
		/// </summary>
		private void PreProcessExecuting()
		{
			SetActivePage();
			if (IsSearchOptionsChanged())
				BuildDocumentsQueue();
		}
		/// <summary>
		/// If there are an opened document select page contains document is being searched.
		/// </summary>
		private void SetActivePage()
		{
			if (_activeDocumentID != -1)
			{
				D2HDocumentPage page = _mainForm.TabControl.TabPages.Find(_activeDocumentID) as D2HDocumentPage;
				if (page != null)
					_mainForm.TabControl.SelectedTab = page;
			}
		}
		/// <summary>
		/// Checks whether "Search Up", "Match Case", "Match Whole Word" or "Search Pattern" is changed.
		/// </summary>
		private bool IsSearchOptionsChanged()
		{
			// For example "False|True|False|foo". A call stores the new key, so each change is
			// reported only once.
			string searchOptions = string.Format("{0}|{1}|{2}|{3}", SearchUp, MatchCase, MatchWholeWord, SearchPattern);
			bool result = !string.Equals(searchOptions, _previousSearchOptions, StringComparison.Ordinal);
			_previousSearchOptions = searchOptions; 
			return result;
		}
		/// <summary>
		/// Get next document from search queue that contains specified search pattern.
		/// </summary>
		private void FindNextDocument()
		{
			// Project styles are loaded into the helper editor before any file is loaded into it.
			_helperEditor.XmlExtensions = XHTMLEditor.LoadStyles(_mainForm.Project.Styles);
			while (_documentsQueue.Count > 0)
			{
				D2HDocument doc = _documentsQueue[0];
				D2HDocumentPage page = _mainForm.TabControl.TabPages.Find(doc.ID) as D2HDocumentPage;
				//Check help source on already opened or at the file level.
				if (page == null && File.Exists(doc.FileName))
				{
					if (IsDocumentContainSearchPattern(doc))
						break;
				}
				if (page != null)
				{
					if (IsDocumentContainSearchPattern(page))
						break;
				}
				_documentsQueue.RemoveAt(0);
			}
		}
		/// <summary>
		/// Determines whether search pattern present in the document. The document is opened in editor.
		/// </summary>
		private bool IsDocumentContainSearchPattern(D2HDocumentPage docPage)
		{
			bool result = false;
			C1Editor editor = docPage.Editor.Editor;
			IHTMLBodyElement body = editor.Design.Document.body as IHTMLBodyElement;
			IHTMLTxtRange range = body.createTextRange();
			try
			{
				// Collapses to the end opposite the search direction, so the whole body is
				// searched. The Design document is always used.
				range.collapse(!SearchUp);
				result = range.findText(SearchPattern, int.MaxValue, GetFlags());
			}
			finally
			{
				Common.ReleaseComObject(body);
				Common.ReleaseComObject(range);
			}
			return result;
		}
		/// <summary>
		/// Determines whether search pattern present in the document. The document is not opened in editor.
		/// </summary>
		private bool IsDocumentContainSearchPattern(D2HDocument doc)
		{
			//We doesn't put doc content into editor. We load doc content into helper editor to check.
			bool result = false;
			// A file that fails to load counts as having no match.
			if (_helperEditor.LoadXml(doc.FileName, true, null))
			{
				IHTMLBodyElement body = _helperEditor.Design.Document.body as IHTMLBodyElement;
				IHTMLTxtRange range = body.createTextRange();
				try
				{
					range.collapse(!SearchUp);
					result = range.findText(SearchPattern, int.MaxValue, GetFlags());
				}
				finally
				{
					Common.ReleaseComObject(body);
					Common.ReleaseComObject(range);
				}
			}
			return result;
		}
		/// <summary>
		/// Check whether specified help source is read only.
		/// </summary>
		private bool IsDocumentReadOnly(D2HDocument doc)
		{
			FileInfo info = new FileInfo(doc.FileName);
			return (info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
		}
		/// <summary>
		/// Perform "Replace All" operation for specified document.
		/// </summary>
		/// <param name="editor"></param>
		private void ReplaceAllInDocument(C1Editor editor)
		{
			IHTMLBodyElement body = editor.Design.Document.body as IHTMLBodyElement;
			IHTMLTxtRange range = body.createTextRange();
			try
			{
				range.collapse(!SearchUp);
				while (range.findText(SearchPattern, int.MaxValue, GetFlags()))
				{
					range.text = ReplacePattern;
					range.collapse(SearchUp);
				}
			}
			finally
			{
				Common.ReleaseComObject(body);
				Common.ReleaseComObject(range);
			}
		}
		/// <summary>
		/// Perform "Replace All" operation for all documents in queue.
		/// </summary>
		private void ReplaceAllInProject()
		{
			_helperEditor.XmlExtensions = XHTMLEditor.LoadStyles(_mainForm.Project.Styles);
			List<D2HDocumentPage> openedPages = new List<D2HDocumentPage>();
			while (_documentsQueue.Count > 0)
			{
				D2HDocument doc = _documentsQueue[0];
				_mainForm.ShowStatus(string.Format(Resources.sSearchingState, doc.FileName));
				_mainForm.Cursor = Cursors.WaitCursor;

				D2HDocumentPage page = _mainForm.TabControl.TabPages.Find(doc.ID) as D2HDocumentPage;
				//Check help source on already opened or at the file level.
				if (page == null && File.Exists(doc.FileName) && !IsDocumentReadOnly(doc) && IsDocumentContainSearchPattern(doc))
				{
					page = _mainForm.OpenDocumentInQuickMode(doc);
					if (page != null)
						openedPages.Add(page);
				}
				if (page != null)
				{
					//Perform replacement operation.
					ReplaceAllInDocument(page.Editor.Editor);
				}
				//Move to next document.
				_documentsQueue.RemoveAt(0);
			}
			//Make all opened document visible.
			foreach (D2HDocumentPage page in openedPages)
			{
				page.Editor.Editor.SetFocusAfterLoading = true;
				page.TabVisible = true;
			}
		}
		#endregion
	}
}
