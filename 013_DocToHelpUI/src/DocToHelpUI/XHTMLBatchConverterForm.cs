/*
 * Lets the user convert a project's documents to XHTML in one batch, with one set of shared
 * settings and optional settings for each document. Each tree node in the document view gets a
 * DocumentWrapper that holds its target file, style map, option flags and error bits; the wrapper
 * also pushes its error state onto the D2HDocument it wraps. RefreshTargetFileNames rebuilds every
 * wrapper from the shared controls, then ValidateTargetFolder and ValidateMap check the shared
 * folder and map. Edits to shared controls are copied to each wrapper not marked for individual
 * data, and edits in the individual panel go to the selected node's wrapper only. The Convert
 * button runs XHTMLConverterSupport and then a rename for each checked node, and the form deletes
 * its own empty folders when it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using C1.Util;
using C1.Util.IO;
using System.Configuration;
using System.Drawing;

namespace DocToHelpUI
{
	public partial class XHTMLBatchConverterForm : D2HBaseForm
	{
		#region TargetFileErrors enum

		/// <summary>
		/// Bit flags, so one wrapper can carry several errors at once. AllFileNameErrors leaves out
		/// MapIncorrectPath and ConvertingError, so changing a target file name clears file errors
		/// but keeps map and conversion errors.
		/// </summary>
		[FlagsAttribute]
		private enum TargetFileErrors
		{
			NoErrors = 0x00,
			FileExistsInProject = 0x01,
			FileExists = 0x02,
			IncorrectPath = 0x04,
			DuplicateName = 0x08,
			IsNotAuthorItem = 0x10,
			WordDocumentOpened = 0x20,
			FolderNotFound = 0x40,
			MapIncorrectPath = 0x80,
			ConvertingError = 0x100,
			AllFileNameErrors =
				FileExistsInProject | FileExists | IncorrectPath | DuplicateName | IsNotAuthorItem |
				WordDocumentOpened | FolderNotFound
		}

		#endregion TargetFileErrors enum

		#region DocumentWrapper class

		/// <summary>
		/// Holds the conversion state of one tree node. SetErrorState turns the accumulated flags
		/// into one message, a convert-enabled flag and an icon postfix on the wrapped document.
		/// </summary>
		private class DocumentWrapper
		{
			/// <summary>
			/// The node whose Checked state decides whether this wrapper's errors are shown and
			/// whether it takes part in conversion.
			/// </summary>
			private TreeNode _node;
			private D2HDocument _document;
			/// <summary>
			/// The other document that claims the same target name; SetErrorState reads its Name
			/// for the DuplicateName message.
			/// </summary>
			private D2HDocument _dupDocument;
			/// <summary>
			/// Holds the exception whose Message becomes the text for IncorrectPath.
			/// </summary>
			private Exception _exception;
			private string _errorText;
			private string _mapError;
			private string _convertingError;

			private string _targetFileName;
			private string _targetFolder;
			private string _targetMap;
			/// <summary>
			/// True when this document keeps its own folder, map and options instead of following
			/// the shared controls.
			/// </summary>
			private bool _useIndData;
			private bool _useMap;
			private TargetFileErrors _errors;

			/// <summary>
			/// Recomputed by SetErrorState; it is false for blocking errors and true for the
			/// warning-only cases FileExists and ConvertingError.
			/// </summary>
			private bool _convertEnabled = true;
			public bool BackupOriginal;
			public bool Converted;
			public bool KeepLocalFormatting;

			/// <summary>
			/// node.Tag must hold a D2HDocument, because the constructor calls IsWordSource on it
			/// right away. Only Word sources start with the style map turned on.
			/// </summary>
			public DocumentWrapper(TreeNode node)
			{
				_node = node;
				_document = node.Tag as D2HDocument;
				_targetFileName = null;
				_targetFolder = null;
				_targetMap = null;
				_useIndData = false;
				_useMap = _document.IsWordSource();
				BackupOriginal = true;
				KeepLocalFormatting = false;
			}


			/// <summary>
			/// Adds the flag to the existing ones and recomputes the displayed state. Earlier flags
			/// stay set until ClearError removes them.
			/// </summary>
			public void SetError(TargetFileErrors error)
			{
				_errors |= error;
				SetErrorState();
			}

			/// <summary>
			/// Used for IncorrectPath, whose message SetErrorState reads from the stored exception.
			/// </summary>
			public void SetError(TargetFileErrors error, Exception e)
			{
				_exception = e;

				_errors |= error;
				SetErrorState();
			}

			/// <summary>
			/// Used for DuplicateName; the stored document supplies the name in the message.
			/// </summary>
			public void SetError(TargetFileErrors error, D2HDocument dupDocument)
			{
				_dupDocument = dupDocument;

				_errors |= error;
				SetErrorState();
			}

			/// <summary>
			/// An empty or null text clears the flag instead of setting it, so callers can pass a
			/// cached validation message as it is. This overload takes only MapIncorrectPath or
			/// ConvertingError; any other flag throws ArgumentException.
			/// </summary>
			public void SetError(TargetFileErrors error, string errorString)
			{
				if (string.IsNullOrEmpty(errorString))
				{
					ClearError(error);
					return;
				}
				if (error == TargetFileErrors.MapIncorrectPath)
					_mapError = errorString;
				else if(error == TargetFileErrors.ConvertingError)
					_convertingError = errorString;
				else
					throw new ArgumentException();

				_errors |= error;
				SetErrorState();
			}

			public void ClearError(TargetFileErrors error)
			{
				// The mask may hold several flags, for example AllFileNameErrors clears seven bits
				// in one step.
				_errors &= ~error;
				// The map text is dropped only when the cleared mask includes the map flag.
				if ((error & TargetFileErrors.MapIncorrectPath) == TargetFileErrors.MapIncorrectPath)
					_mapError = null;
				SetErrorState();
			}

			public string TargetFileName
			{
				get
				{
					return _targetFileName;
				}
				set
				{
					// Assigning the same text again changes nothing, so existing file-name errors
					// survive a refresh that produces the same name.
					if (String.Compare(value, _targetFileName) != 0)
					{
						// Errors are cleared before the new name is stored; callers must check the
						// new name again with SetErrorForTargetFileName or ScanForDuplicates.
						ClearError(TargetFileErrors.AllFileNameErrors);
						_targetFileName = value;
					}
				}
			}

			public D2HDocument SourceDocument
			{
				get
				{
					return _document;
				}
			}

			public TreeNode Node
			{
				get
				{
					return _node;
				}
			}

			public TargetFileErrors Errors
			{
				get
				{
					return _errors;
				}
			}

			/// <summary>
			/// An unchecked node never blocks the Convert button, so it reports true whatever its
			/// stored flag says.
			/// </summary>
			public bool ConvertEnabled
			{
				get
				{
					if (!_node.Checked)
						return true;

					return _convertEnabled;
				}
			}

			/// <summary>
			/// Unchecked nodes show no error text in the individual panel.
			/// </summary>
			public string TargetFileError
			{
				get
				{
					if (!_node.Checked)
						return string.Empty;

					return _errorText;
				}
			}

			public string TargetMapError
			{
				get
				{
					if (!_node.Checked)
						return string.Empty;

					return _mapError;
				}
			}

			public bool HasConvertingError()
			{
				return (_errors & TargetFileErrors.ConvertingError) == TargetFileErrors.ConvertingError;
			}

			/// <summary>
			/// Gives the text shown for this wrapper once the document's Error refers to it. A map
			/// error takes priority, a conversion error is returned without formatting, and any
			/// other error is wrapped in the sConvertingDataError format.
			/// </summary>
			public override string ToString()
			{
				string dataError;
				if ((_errors & TargetFileErrors.MapIncorrectPath) == TargetFileErrors.MapIncorrectPath)
					dataError = _mapError;
				else if ((_errors & TargetFileErrors.ConvertingError) == TargetFileErrors.ConvertingError)
					return _convertingError;
				else
					dataError = _errorText;
				return string.Format(Properties.Resources.sConvertingDataError, dataError);
			}

			public string TargetFolder
			{
				get
				{
					return _targetFolder;
				}
				// A change of folder clears only FolderNotFound; other file errors depend on
				// TargetFileName.
				set
				{
					if (String.Compare(value, _targetFolder) != 0)
					{
						ClearError(TargetFileErrors.FolderNotFound);
						_targetFolder = value;
					}
				}
			}

			public string TargetMap
			{
				get { return _targetMap; }
				set
				{
					// A new map path clears the old map error; ValidateMap sets it again when the
					// new path is still invalid.
					if (String.Compare(value, _targetMap) != 0)
					{
						ClearError(TargetFileErrors.MapIncorrectPath);
						_targetMap = value;
					}
				}
			}

			public bool UseIndData
			{
				get
				{
					return _useIndData;
				}
				// Turning individual data off clears folder and map errors, because the shared
				// validation applies to this wrapper again afterwards.
				set
				{
					if (!value)
					{
						ClearError(TargetFileErrors.FolderNotFound);
						ClearError(TargetFileErrors.MapIncorrectPath);
					}
					_useIndData = value;
				}
			}

			public bool UseMap
			{
				get { return _useMap; }
				set 
				{
					// With the map turned off a bad map path no longer matters, so its error is
					// cleared.
					if (!value)
						ClearError(TargetFileErrors.MapIncorrectPath);
					_useMap = value;
				}
			}

			/// <summary>
			/// Errors are checked in a fixed priority and only the first match sets the text, so
			/// IsNotAuthorItem hides a WordDocumentOpened error set at the same time. Unchecking a
			/// node detaches the wrapper from the document, so no error icon remains for it.
			/// </summary>
			public void SetErrorState()
			{
				if (!_node.Checked)
				{
					_document.Error = null;
					return;
				}

				_document.Error = this;
				_document.ErrorIconPostfix = null;

				if ((_errors & TargetFileErrors.IsNotAuthorItem) == TargetFileErrors.IsNotAuthorItem)
				{
					_convertEnabled = false;
					_errorText = Properties.Resources.sEditSharedItem;
				}
				else if ((_errors & TargetFileErrors.WordDocumentOpened) == TargetFileErrors.WordDocumentOpened)
				{
					_convertEnabled = false;
					_errorText = Properties.Resources.sXHTMLConvertCloseWordDocument;
				}
				else if((_errors & TargetFileErrors.IncorrectPath) == TargetFileErrors.IncorrectPath)
				{
					_convertEnabled = false;
					_errorText = _exception.Message;
				}
				else if ((_errors & TargetFileErrors.FileExistsInProject) == TargetFileErrors.FileExistsInProject)
				{
					_convertEnabled = false;
					_errorText = string.Format(Properties.Resources.sFileInProject, _targetFileName);
				}
				else if ((_errors & TargetFileErrors.DuplicateName) == TargetFileErrors.DuplicateName)
				{
					_convertEnabled = false;
					_errorText = string.Format(Properties.Resources.sDuplicatedName,
						_targetFileName, _dupDocument.Name);
				}
				else if ((_errors & TargetFileErrors.FolderNotFound) == TargetFileErrors.FolderNotFound)
				{
					_convertEnabled = false;
					_errorText = Properties.Resources.sPathNotExists;
				}
				else if((_errors & TargetFileErrors.FileExists) == TargetFileErrors.FileExists)
				{
					// An existing target file is only a warning: conversion stays enabled and the
					// document gets the "NA" icon postfix.
					_convertEnabled = true;
					_errorText = string.Format(Properties.Resources.sFileExists, _targetFileName);
					_document.ErrorIconPostfix = "NA";
				}
				else if ((_errors & TargetFileErrors.ConvertingError) == TargetFileErrors.ConvertingError)
				{
					// A failed earlier conversion still allows a retry; _errorText is kept, and
					// ToString returns _convertingError for this case.
					_convertEnabled = true;
					_document.ErrorIconPostfix = "NA";
				}
				else
				{
					// With no flags set, all cached error data is dropped and the document's error
					// is cleared.
					_convertEnabled = true;
					_errorText = null;
					_exception = null;
					_dupDocument = null;
					_document.Error = null;
				}

				// Checked after the chain, so a bad map blocks conversion even when no file error
				// exists. It also sets Error again, which the no-error branch had cleared.
				if((_errors & TargetFileErrors.MapIncorrectPath) == TargetFileErrors.MapIncorrectPath)
				{
					_convertEnabled = false;
					_document.Error = this;
					_document.ErrorIconPostfix = null;
				}
			}
		}

		#endregion DocumentWrapper class

		#region XHTMLBatchConverterFormSettings class

		/// <summary>
		/// Saves the splitter position between the document tree and the settings panel, keyed by
		/// the form's type name in the constructor.
		/// </summary>
		protected class XHTMLBatchConverterFormSettings : FormSettingsBase
		{
			public XHTMLBatchConverterFormSettings(XHTMLBatchConverterForm form)
				: base(form) { }

			/// <summary>
			/// The default of -1 means no position has been saved yet; Load skips it and keeps the
			/// designer distance.
			/// </summary>
			[UserScopedSetting]
			[DefaultSettingValue("-1")]
			public int BatchConvertingSplitDistance
			{
				get { return (int) this["BatchConvertingSplitDistance"]; }
				set { this["BatchConvertingSplitDistance"] = value; }
			}

			public override void Load()
			{
				base.Load();
				XHTMLBatchConverterForm form = (XHTMLBatchConverterForm) _form;
				if (BatchConvertingSplitDistance >= 0)
					form._splitContainer.SplitterDistance = BatchConvertingSplitDistance;
			}

			public override void Save()
			{
				XHTMLBatchConverterForm form = (XHTMLBatchConverterForm) _form;
				// The splitter is read before base.Save so the current value is the one written.
				BatchConvertingSplitDistance = form._splitContainer.SplitterDistance;
				base.Save();
			}
		}

		#endregion XHTMLBatchConverterFormSettings class

		#region Fields

		/// <summary>
		/// Keyed by tree node; it is rebuilt from scratch each time RefreshTargetFileNames runs,
		/// which drops any individual edits.
		/// </summary>
		private Dictionary<TreeNode, DocumentWrapper> _wrappers;
		private D2HDocumentView _docView;
		/// <summary>
		/// Last shared map validation message, reapplied by SetPansState when a document goes back
		/// to shared settings.
		/// </summary>
		private string _mapFileError;
		private string _targetFolderError;
		/// <summary>
		/// The folder text as it was at the last ValidateTargetFolder; that method uses it to
		/// rewrite target paths that start with the old folder.
		/// </summary>
		private string _targetFolder;
		private ErrorProviderFixed _errProvider;
		/// <summary>
		/// Folders created while target names are computed; FormClosed deletes those that are still
		/// empty.
		/// </summary>
		private List<string> _dirList;
		/// <summary>
		/// When set, only this document starts checked, and the default save location follows its
		/// source type.
		/// </summary>
		private D2HDocument _singleDocument;
		private StringFormat _ellipsisTextFormat;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// The document tree is built in code and added to the first split panel, so it is not part
		/// of InitializeComponent. The four browse buttons get a custom painter that draws the
		/// ellipsis text centred.
		/// </summary>
		public XHTMLBatchConverterForm(bool forVariables, D2HDocument singleDocument)
		{
			InitializeComponent();

			_settings = new XHTMLBatchConverterFormSettings(this);
			_settings.SettingsKey = GetType().ToString();
			Font = UIUtils.GetDefaultFont();

			_docView = new D2HDocumentView();
			_docView.CheckBoxes = true;
			_docView.ForBatchConvert = true;
			_docView.ShowNodeToolTips = true;
			_docView.ForVariables = forVariables;
			_splitContainer.Panel1.Controls.Add(_docView);
			_docView.Dock = DockStyle.Fill;
			_singleDocument = singleDocument;

			_ellipsisTextFormat = new StringFormat();
			_ellipsisTextFormat.Alignment = StringAlignment.Center;
			_ellipsisTextFormat.LineAlignment = StringAlignment.Center;

			_btnBrowse.Paint += new PaintEventHandler(_btnBrowse_Paint);
			_btnMapBrowse.Paint += new PaintEventHandler(_btnBrowse_Paint);
			_btnIndBrowse.Paint += new PaintEventHandler(_btnBrowse_Paint);
			_btnIndMapBrowse.Paint += new PaintEventHandler(_btnBrowse_Paint);
			UIUtils.AdjustBrowseButtons(new Button[] { _btnBrowse, _btnMapBrowse, _btnIndBrowse, _btnIndMapBrowse },
				new Control[] { _txtFolder, _txtMap, _txtIndTargetFile, _txtIndMap });
		}

		#endregion Constructors

		#region Private methods

		private void _btnBrowse_Paint(object sender, PaintEventArgs e)
		{
			Button btn = sender as Button;
			// The text colour follows the button's ForeColor, so a disabled button is drawn with
			// whatever colour the button holds at that moment.
			using (SolidBrush br = new SolidBrush(btn.ForeColor))
			{
				e.Graphics.DrawString(Properties.Resources.sBrowseEllipsis, btn.Font, br, btn.ClientRectangle, _ellipsisTextFormat);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Keeps the settings panel at least as wide as the widest radio button plus a margin,
			// measured after layout gives that button its real width.
			_splitContainer.Panel2MinSize = _rbtnOriginalLocation.Width + 30;
		}

		/// <summary>
		/// Works out the default target for one wrapper, checks its node if the document can be
		/// converted, and flags shared or open documents. With Save-to-target, the base folder is
		/// the target itself, a Word source folder or the project folder, whichever matches first,
		/// and the document's path below that base is rebuilt under the target. For example, base
		/// C:\P\Docs, document folder C:\P\Docs\Ch1 and target "out" give "out\Ch1".
		/// </summary>
		private void PopulateTargetFileName(DocumentWrapper wrapper)
		{
			string targetPath = _txtFolder.Text;
			string targetFullPath = GetFullPath(targetPath);
			D2HDocument doc = wrapper.SourceDocument;
			string dir = Path.GetDirectoryName(doc.FileName);

			if (_rbtnTarget.Checked)
			{
				string[] docFolders = Project.Properties.GetSourceFolders(DocumentType.Doc);
				string destFolder = null;

				// The document already sits in the target folder, so no subfolder is added.
				if (String.Compare(targetFullPath, dir, true) == 0)
					destFolder = string.Empty;
				else if (IO.IsInsideDirectory(targetFullPath, dir))
					destFolder = targetFullPath;
				else
				{
					foreach(string f in docFolders)
					{
						if (String.Compare(f, dir, true) == 0)
						{
							destFolder = string.Empty;
							break;
						}
						if (IO.IsInsideDirectory(f, dir))
						{
							destFolder = f;
							break;
						}
					}

					// Fallback to the project folder when no Word source folder matched, unless
					// the document lies directly in the project folder.
					if (destFolder == null)
					{
						string prjDocFolder = Project.Folder;
						if (String.Compare(prjDocFolder, dir, true) != 0 &&
							IO.IsInsideDirectory(prjDocFolder, dir))
							destFolder = prjDocFolder;
					}
				}

				string path;
				if (!string.IsNullOrEmpty(destFolder))
				{
					// A mirrored subfolder makes this wrapper individual, so later edits of the
					// shared folder box do not rewrite its path.
					wrapper.UseIndData = true;

					path = Path.Combine(targetPath, IO.GetRelativePath(dir, destFolder));

					string destFullPath = GetFullPath(path);
					// Missing subfolders are created now so the target check sees an existing
					// folder; each one is recorded for cleanup when the form closes.
					if (!Directory.Exists(destFullPath))
					{
						Directory.CreateDirectory(destFullPath);
						_dirList.Add(destFullPath);
					}
				}
				else
					path = targetPath;

				wrapper.TargetFileName = GetTargetFileName(wrapper.Node, path);
			}
			else
			{
				wrapper.UseIndData = false;
				// Original location: the new file goes next to the source, with the path kept
				// relative to the project folder.
				wrapper.TargetFileName = GetTargetFileName(wrapper.Node, IO.GetRelativePath(dir, Project.Folder));
			}

			bool isDocOpened = MainForm.IsWordDocumentOpened(doc.Type, doc.FileName);
			// A node starts checked only if its source file exists, belongs to this project
			// author, is not open in Word and, in single-document mode, is that document.
			wrapper.Node.Checked = File.Exists(doc.FileName) && doc.IsAuthorItem && !isDocOpened && (_singleDocument == null || doc == _singleDocument);

			// find the first checked node
			if (_firstChecked == null && wrapper.Node.Checked)
				_firstChecked = wrapper.Node;

			// These two errors are set after the Checked value, because SetErrorState ignores
			// unchecked nodes.
			if (!doc.IsAuthorItem)
				wrapper.SetError(TargetFileErrors.IsNotAuthorItem);
			else if (isDocOpened)
				wrapper.SetError(TargetFileErrors.WordDocumentOpened);
		}

		/// <summary>
		/// Walks the tree depth first, creating and filling a wrapper for every node. It returns
		/// true when any node in the subtree is a Word source, which decides whether the shared
		/// style map panel is shown. A null or empty collection returns false.
		/// </summary>
		private bool PopulateTargetFileNames(TreeNodeCollection nodes)
		{
			if (nodes == null || nodes.Count == 0)
				return false;

			bool hasWord = false;
			foreach (TreeNode node in nodes)
			{
				D2HDocument doc = node.Tag as D2HDocument;
				// The wrapper is stored before its name is computed, so GetDuplicate sees it
				// together with every wrapper filled earlier.
				_wrappers.Add(node, new DocumentWrapper(node));
				DocumentWrapper wrapper = _wrappers[node];
				PopulateTargetFileName(wrapper);
				wrapper.TargetMap = _txtMap.Text.Trim();
				wrapper.BackupOriginal = _chbBackupOriginal.Checked;
				wrapper.KeepLocalFormatting = _chbKeepLocalFormatting.Checked;

				hasWord |= PopulateTargetFileNames(node.Nodes) || doc.IsWordSource();
			}
			return hasWord;
		}

		/// <summary>
		/// Returns the first other checked node whose target path matches, ignoring case. Unchecked
		/// nodes never count as duplicates.
		/// </summary>
		private TreeNode GetDuplicate(string filePath, TreeNode node)
		{
			foreach (KeyValuePair<TreeNode, DocumentWrapper> pair in _wrappers)
			{
				if (!ReferenceEquals(pair.Key, node) && pair.Key.Checked && String.Compare(filePath, pair.Value.TargetFileName, true) == 0)
				{
					return pair.Key;
				}
			}
			return null;
		}

		/// <summary>
		/// A malformed path is returned trimmed but unresolved, because it cannot be made absolute.
		/// </summary>
		private string GetTargetFolderFullPath()
		{
			Exception ex;
			string path = _txtFolder.Text.Trim();
			if(Util.IsWellFormedPath(path, out ex))
				return GetFullPath(path);
			return path;
		}

		/// <summary>
		/// Recomputes DuplicateName for every checked wrapper. If two documents share a target,
		/// each is marked with the other as its duplicate.
		/// </summary>
		private void ScanForDuplicates()
		{
			foreach(KeyValuePair<TreeNode, DocumentWrapper> pair in _wrappers)
			{
				if (pair.Key.Checked)
				{
					TreeNode dup = GetDuplicate(pair.Value.TargetFileName, pair.Key);
					if (dup != null)
					{
						pair.Value.SetError(TargetFileErrors.DuplicateName, dup.Tag as D2HDocument);
					}
					else
					{
						pair.Value.ClearError(TargetFileErrors.DuplicateName);
					}
				}
			}
			// Redraws all nodes so error icons match the new flags.
			_docView.UpdateNodesInfo();
		}

		/// <summary>
		/// Returns IncorrectPath alone with the exception when the name is malformed. Otherwise
		/// FolderNotFound and FileExists exclude each other, and FileExistsInProject can be added
		/// to either, so the result may hold two flags.
		/// </summary>
		private TargetFileErrors CheckTargetFileName(string filePath, out Exception ex)
		{
			ex = null;
			if (!Util.IsWellFormedFileName(filePath, false, true, out ex))
				return TargetFileErrors.IncorrectPath;

			string fullPath = GetFullPath(filePath);
			TargetFileErrors result = TargetFileErrors.NoErrors;
			if (!Directory.Exists(Path.GetDirectoryName(fullPath)))
			{
				result |= TargetFileErrors.FolderNotFound;
			}
			else if (File.Exists(fullPath))
			{
				result |= TargetFileErrors.FileExists;
			}

			if(_docView.Project.Documents.Contains(fullPath))
				result |= TargetFileErrors.FileExistsInProject;

			return result;
		}

		/// <summary>
		/// Appends _1, _2 and so on to the name until the check returns no error, exactly
		/// FolderNotFound or exactly IncorrectPath, and no other checked node uses the name. For
		/// example, if "a.xhtml" exists the next tries are "a_1.xhtml", then "a_2.xhtml". A missing
		/// folder or bad path ends the loop unchanged, because a suffix would not help; those
		/// errors are reported later.
		/// </summary>
		private string GetTargetFileName(TreeNode node, string dir, string fileNameWithExtension)
		{
			string name = Path.GetFileNameWithoutExtension(fileNameWithExtension);
			string extension = Path.GetExtension(fileNameWithExtension);
			string fileName = Path.Combine(dir, fileNameWithExtension);
			int i = 1;

			Exception ex;
			while ((CheckTargetFileName(fileName, out ex) != TargetFileErrors.NoErrors &&
				CheckTargetFileName(fileName, out ex) != TargetFileErrors.FolderNotFound &&
				CheckTargetFileName(fileName, out ex) != TargetFileErrors.IncorrectPath) | GetDuplicate(fileName, node) != null)
			{
				fileNameWithExtension = string.Format("{0}_{1}{2}", name, i++, extension);
				fileName = Path.Combine(dir, fileNameWithExtension);
			}

			return fileName;
		}

		/// <summary>
		/// Builds the default name from the source file name with the XHTML extension, then makes
		/// it unique in dir.
		/// </summary>
		private string GetTargetFileName(TreeNode node, string dir)
		{
			D2HDocument doc = node.Tag as D2HDocument;
			DocumentWrapper wr;
			_wrappers.TryGetValue(node, out wr);

			// find the right name for the file
			string name = Path.GetFileNameWithoutExtension(doc.FileName);
			return GetTargetFileName(node, dir, name + Const.Extensions.XHTML);
		}

		/// <summary>
		/// Checks the selected or given wrapper's target name again and puts the error on the
		/// individual target box. The exception overload is used only for IncorrectPath, where
		/// SetErrorState needs the exception message.
		/// </summary>
		private void SetErrorForTargetFileName(TreeNode node)
		{
			DocumentWrapper wrapper = _wrappers[node];
			Exception ex;
			TargetFileErrors errors = CheckTargetFileName(wrapper.TargetFileName, out ex);
			if (errors == TargetFileErrors.NoErrors)
			{
				wrapper.ClearError(TargetFileErrors.AllFileNameErrors);
			}
			else if (ex == null)
			{
				wrapper.SetError(errors);
			}
			else
			{
				wrapper.SetError(errors, ex);
			}

			// Duplicates are scanned again because a name change can create or resolve a clash
			// with other documents.
			ScanForDuplicates();
			ShowError(_txtIndTargetFile, wrapper.TargetFileError);
		}

		private void ShowError(Control control, string error)
		{
			// Padding and alignment are set on each call because the provider may not have seen
			// this control yet; an empty error string clears the icon.
			_errProvider.SetIconPadding(control, 3);
			_errProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
			_errProvider.SetError(control, error);
		}

		/// <summary>
		/// True when every wrapped node is checked, and also when there are no wrappers. Convert
		/// uses it to warn before a partial batch.
		/// </summary>
		private bool IsAllChecked()
		{
			bool result = true;
			foreach (TreeNode node in _wrappers.Keys)
			{
				result &= node.Checked;
			}
			return result;
		}

		/// <summary>
		/// True only if at least one node is checked and each checked node allows conversion and
		/// still has its source file on disk.
		/// </summary>
		private bool IsConvertEnabled
		{
			get
			{
				bool exists = false;
				foreach (KeyValuePair<TreeNode, DocumentWrapper> pair in _wrappers)
				{
					exists |= pair.Key.Checked;
					if (pair.Key.Checked &&
						(!pair.Value.ConvertEnabled || !File.Exists((pair.Key.Tag as D2HDocument).FileName)))
						return false;
				}
				return exists;
			}
		}

		/// <summary>
		/// Checks the shared folder box, then rewrites the target names of all non-individual
		/// wrappers from the old folder text to the new one. It must run before _targetFolder is
		/// updated at the end, since the rewrite needs the previous value. Individual wrappers keep
		/// their names and errors.
		/// </summary>
		private void ValidateTargetFolder()
		{
			string path = _txtFolder.Text.Trim();

			string s;
			Exception ex;
			if (Util.IsWellFormedPath(path, out ex))
			{
				string fullPath = GetFullPath(path);
				s = Directory.Exists(fullPath) ? string.Empty : Properties.Resources.sPathNotExists;
			}
			else
				s = ex.Message;
			ShowError(_txtFolder, s);

			foreach(DocumentWrapper wrapper in _wrappers.Values)
			{
				if (!wrapper.UseIndData)
				{
					// Clearing the box removes as many leading characters as the old folder text
					// had; an empty old folder instead puts the new text in front.
					if (string.IsNullOrEmpty(path))
						wrapper.TargetFileName = wrapper.TargetFileName.Remove(0, _targetFolder.Length);
					else if(string.IsNullOrEmpty(_targetFolder))
						wrapper.TargetFileName = wrapper.TargetFileName.Insert(0, path);
					else
						wrapper.TargetFileName = wrapper.TargetFileName.Replace(_targetFolder, path);

					// An empty folder box is not marked as a path error, even though validation
					// produced a message for it.
					if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(path))
						wrapper.ClearError(TargetFileErrors.IncorrectPath);
					else
						wrapper.SetError(TargetFileErrors.IncorrectPath, new Exception(s));
				}
			}
			_targetFolder = path;
			_targetFolderError = s;
			_docView.UpdateNodesInfo();
			// The selected node is refreshed because its individual panel shows the rewritten name
			// and error.
			RefreshData(_docView.SelectedNode);
			_btnOK.Enabled = IsConvertEnabled;
		}

		/// <summary>
		/// Validates either map box. The individual box updates only the selected wrapper, and its
		/// error is set only while that wrapper uses a map. The shared box updates every
		/// non-individual wrapper that is not an HTML source and caches the message for
		/// SetPansState.
		/// </summary>
		private void ValidateMap(TextBox txtMap)
		{
			string path = txtMap.Text.Trim();

			string s;
			Exception ex;
			if (Util.IsWellFormedPath(path, out ex))
			{
				string fullPath = GetFullPath(path);
				s = File.Exists(fullPath) ? string.Empty : string.Format(Properties.Resources.sXHTMLMapFileNotExists, fullPath);
			}
			else
				s = ex.Message;

			ShowError(txtMap, s);
			if (ReferenceEquals(txtMap, _txtIndMap))
			{
				DocumentWrapper wrapper = _wrappers[_docView.SelectedNode];
				wrapper.TargetMap = path;
				if (wrapper.UseMap)
					wrapper.SetError(TargetFileErrors.MapIncorrectPath, s);
				_docView.UpdateNodeInfo(_docView.SelectedNode);
			}
			else
			{
				foreach (DocumentWrapper wrapper in _wrappers.Values)
				{
					if (!wrapper.UseIndData && !wrapper.SourceDocument.IsHTMLSource())
					{
						wrapper.TargetMap = path;
						// With the shared map turned off, a bad path is not reported as an error.
						if(string.IsNullOrEmpty(s) || !_chbUseMap.Checked)
							wrapper.ClearError(TargetFileErrors.MapIncorrectPath);
						else
							wrapper.SetError(TargetFileErrors.MapIncorrectPath, s);
					}
				}
				_mapFileError = s;
				_docView.UpdateNodesInfo();
				RefreshData(_docView.SelectedNode);
			}
			_btnOK.Enabled = IsConvertEnabled;
		}

		/// <summary>
		/// Runs on a user click of the individual checkbox, not on CheckedChanged, so RefreshData
		/// setting that box from code does not call it again. On switching back to shared settings,
		/// the target is rebuilt in the shared folder. The current file name is kept if valid, and
		/// the cached folder and map errors plus the shared options are applied again.
		/// </summary>
		private void SetPansState()
		{
			DocumentWrapper wrapper = _wrappers[_docView.SelectedNode];
			wrapper.UseIndData = _chbUseIndividual.Checked;
			if (!wrapper.UseIndData)
			{
				string name = Path.GetFileName(wrapper.TargetFileName);
				string dir = _rbtnTarget.Checked ? _txtFolder.Text.Trim() :
					IO.GetRelativePath(Path.GetDirectoryName(wrapper.SourceDocument.FileName), Project.Folder);

				Exception ex;
				if (Util.IsWellFormedFileName(name, false, false, out ex))
					wrapper.TargetFileName = GetTargetFileName(wrapper.Node, dir, name);
				else
					wrapper.TargetFileName = GetTargetFileName(wrapper.Node, dir);

				if(string.IsNullOrEmpty(_targetFolderError))
					wrapper.ClearError(TargetFileErrors.IncorrectPath);
				else
					wrapper.SetError(TargetFileErrors.IncorrectPath, new Exception(_targetFolderError));
		
				wrapper.TargetMap = _txtMap.Text.Trim();
				// Passing an empty cached message clears the map error through the string
				// overload.
				wrapper.SetError(TargetFileErrors.MapIncorrectPath, _mapFileError);
				wrapper.UseMap = _chbUseMap.Checked;
				wrapper.BackupOriginal = _chbBackupOriginal.Checked;
				wrapper.KeepLocalFormatting = _chbKeepLocalFormatting.Checked;
			}

			RefreshData(_docView.SelectedNode);
			_docView.UpdateNodeInfo(_docView.SelectedNode);
			_btnOK.Enabled = IsConvertEnabled;
		}

		/// <summary>
		/// Copies the wrapper of the given node into the individual panel, or blanks the panel for
		/// an unchecked node. A null node, as before any selection, does nothing.
		/// </summary>
		private void RefreshData(TreeNode node)
		{
			if (node == null)
				return;

			DocumentWrapper wrapper = _wrappers[node];
			// The individual group is disabled for unchecked nodes, since they are not converted.
			cgbInd.Enabled = node.Checked;
			if (node.Checked)
			{
				_txtIndTargetFile.Text = wrapper.TargetFileName;
				_txtIndMap.Text = wrapper.TargetMap;

				ShowError(_txtIndTargetFile, wrapper.TargetFileError);
				ShowError(_txtIndMap, wrapper.TargetMapError);

				_chbIndBackupOriginal.Checked = wrapper.BackupOriginal;
				_chbIndKeepLocalFormatting.Checked = wrapper.KeepLocalFormatting;
				_chbIndUseMap.Checked = wrapper.UseMap;

				_panInd.Enabled = wrapper.UseIndData;
				_chbUseIndividual.Checked = wrapper.UseIndData;
			}
			else
			{
				_txtIndTargetFile.Text = string.Empty;
				_txtIndMap.Text = string.Empty;
				ShowError(_txtIndTargetFile, string.Empty);
				ShowError(_txtIndMap, string.Empty);

				_chbIndBackupOriginal.Checked = false;
				_chbIndKeepLocalFormatting.Checked = false;
				_chbIndUseMap.Checked = false;

				_chbUseIndividual.Checked = false;
			}
			// The word map section of the individual panel is visible only for Word sources.
			_panelIndWord.Visible = wrapper.SourceDocument.IsWordSource();
		}

		/// <summary>
		/// Map paths inside the project folder are shown relative to it; paths elsewhere stay
		/// absolute.
		/// </summary>
		private string GetRelativePathForMap(string path)
		{
			if(IO.IsInsideDirectory(Project.Folder, Path.GetDirectoryName(path)))
				return IO.GetRelativePath(path, Project.Folder);

			return path;
		}

		/// <summary>
		/// Resolves a path against the project folder, so the relative paths shown in the boxes
		/// work wherever the current directory is.
		/// </summary>
		private string GetFullPath(string path)
		{
			return IO.GetFullPath(Project.Folder, path);
		}

		/// <summary>
		/// Rebuilds all wrappers from the shared controls; before LoadData creates _wrappers it
		/// does nothing. Tree handlers are detached during the rebuild because population sets
		/// Checked on each node, and AfterCheck would look up wrappers that do not exist yet.
		/// </summary>
		private void RefreshTargetFileNames()
		{
			if (_wrappers == null) return;

			_docView.AfterSelect -= _docView_AfterSelect;
			_docView.AfterCheck -= _docView_AfterCheck;

			_txtFolder.Enabled = _rbtnTarget.Checked;
			_btnBrowse.Enabled = _rbtnTarget.Checked;

			_wrappers.Clear();
			// The shared Word map panel appears only when the tree holds at least one Word source.
			_panelWord.Visible = PopulateTargetFileNames(_docView.Nodes);
			_docView.UpdateNodesInfo();

			// Folder validation runs before map validation, and both run after population so they
			// find every wrapper.
			ValidateTargetFolder();
			ValidateMap(_txtMap);

			_docView.AfterSelect += _docView_AfterSelect;
			_docView.AfterCheck += _docView_AfterCheck;
		}

		/// <summary>
		/// Trims the box, forces the XHTML extension, writes the result back into the box and
		/// returns it. For example, "out\a.doc" becomes "out\a.xhtml".
		/// </summary>
		private static string CheckForXmlExtension(TextBox textBox)
		{
			return textBox.Text = Path.ChangeExtension(textBox.Text.Trim(), Const.Extensions.XHTML);
		}

		private void _docView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			RefreshData(e.Node);
		}

		/// <summary>
		/// Checking or unchecking a node shows or hides its errors. It can also create or remove a
		/// duplicate clash with other nodes, so all of them are scanned again.
		/// </summary>
		private void _docView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			DocumentWrapper wrapper = _wrappers[e.Node];
			wrapper.SetErrorState();
			ScanForDuplicates();
			RefreshData(_docView.SelectedNode);
			_btnOK.Enabled = IsConvertEnabled;
		}

		/// <summary>
		/// Shared by both map browse buttons, which are told apart by sender. The dialog opens in
		/// the folder of the current map when that path is well formed and exists, and otherwise in
		/// the folder of the default map.
		/// </summary>
		private void _btnMapBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				TextBox txtMap = ReferenceEquals(sender, _btnMapBrowse) ? _txtMap : _txtIndMap;

				_txtMap.Text = _txtMap.Text.Trim();
				dlg.Title = Properties.Resources.sChooseXHTMLMappingFile;
				string path;
				Exception ex;
				bool initialDirectorySet = false;
				if (!string.IsNullOrEmpty(txtMap.Text) && Util.IsWellFormedPath(txtMap.Text, out ex))
				{
					string fullPath =  Path.GetDirectoryName(GetFullPath(txtMap.Text));
					path = fullPath;
					if (!string.IsNullOrEmpty(fullPath) && Directory.Exists(path))
					{
						dlg.InitialDirectory = path;
						initialDirectorySet = true;
					}
				}

				if (!initialDirectorySet)
					dlg.InitialDirectory = Path.GetDirectoryName(XHTMLConverterSupport.GetXHTMLDefaultMap());

				dlg.Filter = Properties.Resources.sFileFilterMap;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// The chosen file is stored relative to the project when it lies inside it,
					// then validated at once.
					txtMap.Text = GetRelativePathForMap(dlg.FileName);
					ValidateMap(txtMap);
				}
			}
		}

		/// <summary>
		/// The save dialog opens in the current target's folder only when the wrapper has no
		/// errors; otherwise it opens in the project's document source folder.
		/// </summary>
		private void _btnIndBrowse_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				DocumentWrapper wrapper = _wrappers[_docView.SelectedNode];
				_txtIndTargetFile.Text = _txtIndTargetFile.Text.Trim();
				dlg.Title = Properties.Resources.sSelectSaveAsXHTMLDocument;
				if (wrapper.Errors == TargetFileErrors.NoErrors)
				{
					dlg.InitialDirectory = Path.GetDirectoryName(GetFullPath(_txtIndTargetFile.Text));
				}
				else
				{
					dlg.InitialDirectory = _docView.Project.GetDocumentSourceFolder();
				}

				dlg.Filter = Properties.Resources.sFileFilterXHTML;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// The chosen path is made relative to the project and gets the XHTML extension
					// before it is stored and checked.
					_txtIndTargetFile.Text = IO.GetRelativePath(dlg.FileName, Project.Folder);
					wrapper.TargetFileName = CheckForXmlExtension(_txtIndTargetFile);
					SetErrorForTargetFileName(wrapper.Node);
					_btnOK.Enabled = IsConvertEnabled;
				}
			}
		}

		/// <summary>
		/// After a folder is picked, it is stored relative to the project and all shared target
		/// names are rewritten by ValidateTargetFolder.
		/// </summary>
		private void _btnBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = Properties.Resources.sBatchConvertSelectFolder;
			dlg.SelectedPath = _docView.Project.GetDocumentSourceFolder();
			dlg.ShowNewFolderButton = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_txtFolder.Text = IO.GetRelativePath(dlg.SelectedPath, Project.Folder);
				ValidateTargetFolder();
			}
		}

		private void _txtFolder_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ValidateTargetFolder();
		}

		/// <summary>
		/// Runs when focus leaves the individual target box. The text is normalised to XHTML and
		/// stored on the selected wrapper, then checked again.
		/// </summary>
		private void _txtIndTargetFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_wrappers[_docView.SelectedNode].TargetFileName = CheckForXmlExtension(_txtIndTargetFile);
			SetErrorForTargetFileName(_docView.SelectedNode);
			_btnOK.Enabled = IsConvertEnabled;
		}

		private void _txtMap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ValidateMap(sender as TextBox);
		}

		/// <summary>
		/// Copies the shared backup choice to every wrapper that follows the shared settings;
		/// individual wrappers keep their own.
		/// </summary>
		private void _chbBackupOriginal_Click(object sender, EventArgs e)
		{
			foreach (DocumentWrapper wrapper in _wrappers.Values)
			{
				if (!wrapper.UseIndData)
					wrapper.BackupOriginal = _chbBackupOriginal.Checked;
			}
			RefreshData(_docView.SelectedNode);
		}

		/// <summary>
		/// Same copying rule as for the backup option, applied to local formatting.
		/// </summary>
		private void _chbKeepLocalFormatting_Click(object sender, EventArgs e)
		{
			foreach (DocumentWrapper wrapper in _wrappers.Values)
			{
				if (!wrapper.UseIndData)
					wrapper.KeepLocalFormatting = _chbKeepLocalFormatting.Checked;
			}
			RefreshData(_docView.SelectedNode);
		}

		/// <summary>
		/// Only Word sources that follow the shared settings take the new map choice; the map is
		/// then validated again so errors appear or disappear.
		/// </summary>
		private void _chbUseMap_CheckedChanged(object sender, EventArgs e)
		{
			_txtMap.Enabled = _chbUseMap.Checked;
			_btnMapBrowse.Enabled = _chbUseMap.Checked;
			foreach (DocumentWrapper wrapper in _wrappers.Values)
			{
				if (!wrapper.UseIndData && wrapper.SourceDocument.IsWordSource())
					wrapper.UseMap = _chbUseMap.Checked;
			}
			ValidateMap(_txtMap);
			RefreshData(_docView.SelectedNode);
		}

		/// <summary>
		/// Asks up to three questions in order: a formatting prompt if any checked wrapper has
		/// KeepLocalFormatting false, a removal warning if any checked wrapper does not keep a
		/// backup, and a warning if not every node is checked. The &amp;&amp; chain stops at the
		/// first No, so later questions are not asked. Each checked document is converted and then
		/// renamed in the project, and results are recorded on its wrapper.
		/// </summary>
		private void _btnConvert_Click(object sender, EventArgs e)
		{
			bool removeOriginal = false;
			bool keepLocalFormatting = false;

			foreach(KeyValuePair<TreeNode, DocumentWrapper> pair in _wrappers)
			{
				if (pair.Key.Checked)
				{
					removeOriginal |= !pair.Value.BackupOriginal;
					keepLocalFormatting |= !pair.Value.KeepLocalFormatting;
				}
			}

			if (
				(!keepLocalFormatting || (MessageBox.Show(MainForm, Properties.Resources.sPromptConvertXHTMLBatch, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)) &&
				(!removeOriginal || MessageBox.Show(MainForm, Properties.Resources.sPromptRemoveOriginalFileOnXHTMLConvertingBatch, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes) &&
				(IsAllChecked() || MessageBox.Show(MainForm, Properties.Resources.sBatchConvertingCaution, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
			{
				bool batchConvertResult = true;
				bool converted = false;
				bool cancelled = false;
				bool backupCreated = false;
				// Counts checked nodes; a float is used so the progress step below divides without
				// truncating.
				float all = 0;
				foreach (TreeNode node in _wrappers.Keys)
					all += node.Checked ? 1 : 0;

				int convertedCount = 0;
				using (ProgressForm progressForm = new ProgressForm(this, Properties.Resources.sXHTMLConverting))
				{
					// collect conversion info
					Dictionary<string, string> filesToConvert = new Dictionary<string, string>();
					// Maps each lowercased full source path to its full target path. Every
					// converter receives the same map, so each knows the target of every document
					// in the batch.
					foreach (KeyValuePair<TreeNode, DocumentWrapper> conv in _wrappers)
						if (conv.Key.Checked)
							filesToConvert.Add(GetFullPath((conv.Key.Tag as D2HDocument).FileName).ToLower(),
								GetFullPath(conv.Value.TargetFileName));

					// With four checked documents, each step is one quarter of MaxProgressValue.
					float progressStep = ProgressForm.MaxProgressValue / all;
					float progress = 0;

					// Cancelling is offered only when more than one document is converted.
					progressForm.AllowCancel = all > 1;
					progressForm.StepTime = 400;
					foreach (KeyValuePair<TreeNode, DocumentWrapper> pair in _wrappers)
					{
						if (pair.Key.Checked)
						{
							convertedCount++;

							D2HDocument doc = pair.Key.Tag as D2HDocument;
							progressForm.ShowStatus(string.Format(Properties.Resources.sXHTMLConvertingDocument, doc.Name));
							progressForm.ShowStatus(Convert.ToInt32(progress));
							progressForm.NextPosition = Convert.ToInt32(progress += progressStep);

							string targetFileName = GetFullPath(pair.Value.TargetFileName);
							string targetMap = GetFullPath(pair.Value.TargetMap);
							Exception convertingError = null;
							Exception renameError = null;
							// The style map is passed only for Word sources, taken from the
							// wrapper when it is individual and from the shared checkbox
							// otherwise. The original is backed up or removed according to the
							// wrapper.
							var convert = new XHTMLConverterSupport(_docView.Project, doc.FileName,
								targetFileName, doc.Type, pair.Value.BackupOriginal	? ConvertingOriginalFileActionMode.Backup : ConvertingOriginalFileActionMode.Remove,
								doc.IsWordSource() && (pair.Value.UseIndData ? pair.Value.UseMap : _chbUseMap.Checked) ? targetMap : null,
								false, false, _docView.Project != null ? _docView.Project.Folder + "\\" : null) { ConvertingDocuments = filesToConvert };
							// The rename runs only after a successful conversion, because && skips
							// it otherwise.
							bool artificialConvertResult = convert.Convert(true, pair.Value.KeepLocalFormatting, out convertingError) &&
								_docView.RenameDocument(doc, targetFileName, false, out renameError);
							backupCreated |= convert.BackupCreated;
							batchConvertResult &= artificialConvertResult;
							converted |= artificialConvertResult;
							// The conversion error wins over a rename error; a document with no
							// error is marked Converted.
							if (convertingError != null)
							{
								pair.Value.SetError(TargetFileErrors.ConvertingError, convertingError.Message);
							}
							else if (renameError != null)
							{
								pair.Value.SetError(TargetFileErrors.ConvertingError, renameError.Message);
							}
							else
							{
								pair.Value.Converted = true;
							}
							// Cancel is checked after each document, so the current one always
							// finishes.
							if (progressForm.Cancelled)
								break;
						}
					}
					cancelled = progressForm.Cancelled;
					if (!cancelled)
						progressForm.ShowStatus(ProgressForm.MaxProgressValue);
				}
				// convertedCount counts documents attempted, so this message appears only if the
				// batch stopped early.
				if (cancelled && convertedCount < all)
				{
					MessageBox.Show(MainForm, Properties.Resources.sCancelledConverting,
						Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else if (batchConvertResult)
				{
					string msg = Properties.Resources.sMessageConvertedXHTMLBatch;
					if (backupCreated)
						msg += "\n\n" + Properties.Resources.sConvertingBackupWarningMulti;
					MessageBox.Show(MainForm, msg,
						Properties.Resources.sApplicationName, MessageBoxButtons.OK, backupCreated ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
					// A full success closes the form with Yes, so the caller can see that the
					// project changed.
					DialogResult = DialogResult.Yes;
					Close();
					return;
				}
				else
				{
					MessageBox.Show(MainForm, Properties.Resources.sBatchConvertingWithErrors,
						Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				// After a partial success, Cancel also returns Yes, because some documents were
				// converted.
				if (converted)
					_btnCancel.DialogResult = DialogResult.Yes;

				// Converted nodes are taken out of the tree and their child nodes move to the top
				// level, so only the remaining documents can be converted again.
				foreach (KeyValuePair<TreeNode, DocumentWrapper> pair in _wrappers)
				{
					if (pair.Value.Converted && !pair.Value.HasConvertingError())
					{
						pair.Key.Remove();
						pair.Key.Checked = false;
						while (pair.Key.Nodes.Count > 0)
						{
							TreeNode child = pair.Key.Nodes[0];
							pair.Key.Nodes.Remove(child);
							_docView.Nodes.Add(child);
						}
					}
				}
				_docView.UpdateNodesInfo();
			}
		}

		private void _chbUse_Click(object sender, EventArgs e)
		{
			SetPansState();
		}

		/// <summary>
		/// Stores the backup choice on the selected wrapper only.
		/// </summary>
		private void _chbIndBackupOriginal_Click(object sender, EventArgs e)
		{
			DocumentWrapper wrapper = _wrappers[_docView.SelectedNode];
			wrapper.BackupOriginal = _chbIndBackupOriginal.Checked;
		}

		private void _chbIndKeepLocalFormatting_Click(object sender, EventArgs e)
		{
			DocumentWrapper wrapper = _wrappers[_docView.SelectedNode];
			wrapper.KeepLocalFormatting = _chbIndKeepLocalFormatting.Checked;
		}

		/// <summary>
		/// Updates the selected wrapper's map flag, enables the map controls to match and validates
		/// the individual map again.
		/// </summary>
		private void _chbIndUseMap_CheckedChanged(object sender, EventArgs e)
		{
			DocumentWrapper wrapper = _wrappers[_docView.SelectedNode];
			wrapper.UseMap = _chbIndUseMap.Checked;
			_txtIndMap.Enabled = _chbIndUseMap.Checked;
			_btnIndMapBrowse.Enabled = _chbIndUseMap.Checked;
			ValidateMap(_txtIndMap);
			RefreshData(wrapper.Node);
		}
		#endregion Private methods

		#region Protected methods

		/// <summary>
		/// Sets up the form for the current project. The error provider is created before
		/// RefreshTargetFileNames, because validation shows errors through it. The default target
		/// folder is the document source folder relative to the project, or "." when the two
		/// folders are the same.
		/// </summary>
		protected override void LoadData()
		{
			UpdateProjectOnClosing = false;
			_dirList = new List<string>();
			_txtMap.Text = GetRelativePathForMap(XHTMLConverterSupport.GetXHTMLDefaultMap());
			_docView.Project = Project;
			_docView.Populate();
			_docView.ExpandAll();
			string sourceFolder = Project.GetDocumentSourceFolder();
			string projectFolder = Project.Folder;
			if (String.Compare(sourceFolder, projectFolder, true) == 0)
				_targetFolder = ".";
			else
				_targetFolder = IO.GetRelativePath(_docView.Project.GetDocumentSourceFolder(), Project.Folder);
			_txtFolder.Text = _targetFolder;
			_wrappers = new Dictionary<TreeNode, DocumentWrapper>(_docView.Nodes.Count);
			_errProvider = new ErrorProviderFixed(this);

			// Save-to-target is the default unless the project has exactly one Word source folder
			// or a top-level node is not a Word source. In single-document mode it depends only on
			// whether that document is a Word source.
			bool rbtnTargetChecked = true;
			// is parent project has one word source folder
			if (Project.Properties.GetSourceFolders(DocumentType.Doc, true).Length == 1)
				rbtnTargetChecked = false;
			else if (_singleDocument == null)
			{
				// or all docs are in HTML sources
				foreach (TreeNode node in _docView.Nodes)
				{
					if (!(node.Tag as D2HDocument).IsWordSource())
					{
						rbtnTargetChecked = false;
						break;
					}
				}
			}
			else
				rbtnTargetChecked = _singleDocument.IsWordSource();

			if (rbtnTargetChecked)
				_rbtnTarget.Checked = true;
			else
				_rbtnOriginalLocation.Checked = true;

			RefreshTargetFileNames();

			// The first node is selected and then the first checked node, if any, so the
			// individual panel opens on a document that will be converted.
			if (_docView.Nodes.Count > 0)
				_docView.SelectedNode = _docView.Nodes[0];
			_docView.Select();
			if (_firstChecked != null)
				_docView.SelectedNode = _firstChecked;
		}

		/// <summary>
		/// Clears the error markers this form put on every document, so no icons remain in other
		/// views. Folders created for targets are deleted when they hold no files; a failed delete
		/// is ignored.
		/// </summary>
		private void D2HBatchConvertForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			foreach (TreeNode pair in _wrappers.Keys)
			{
				D2HDocument doc = pair.Tag as D2HDocument;
				doc.Error = null;
				doc.ErrorIconPostfix = null;
			}
			foreach (string dir in _dirList)
			{
				if (Directory.Exists(dir) && Directory.GetFiles(dir).Length == 0)
				{
					try
					{
						Directory.Delete(dir);
					}
					catch { }
				}
			}
		}
		#endregion Protected methods

		/// <summary>
		/// First node that PopulateTargetFileName checked; LoadData selects it.
		/// </summary>
		TreeNode _firstChecked;

		/// <summary>
		/// Switching the save location rebuilds every wrapper, so individual settings made earlier
		/// are lost.
		/// </summary>
		private void _rbtnTarget_Click(object sender, EventArgs e)
		{
			_rbtnOriginalLocation.Checked = false;
			RefreshTargetFileNames();
		}

		private void _rbtnOriginalLocation_Click(object sender, EventArgs e)
		{
			_rbtnTarget.Checked = false;
			RefreshTargetFileNames();
		}

		/// <summary>
		/// The individual group expands only while the box is checked. The text boxes are resized
		/// to end 2 pixels before their browse buttons, because the buttons may have moved during
		/// layout.
		/// </summary>
		private void _chbUseIndividual_CheckedChanged(object sender, EventArgs e)
		{
			cgbInd.AutoSize = _chbUseIndividual.Checked;
			cgbInd.Collapsed = !_chbUseIndividual.Checked;
			_chbUseIndividual.Enabled = true;

			_txtIndTargetFile.Width = _btnIndBrowse.Left - _txtIndTargetFile.Left - 2;
			_txtIndMap.Width = _btnIndMapBrowse.Left - _txtIndMap.Left - 2;
		}
	}
}
