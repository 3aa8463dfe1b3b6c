/*
 * Handles the main form's project loading, project upgrade and related housekeeping.
 * UpgradeProjectDatabase calls _project.UpgradeProjectDatabase with true and, if its flags call
 * for it, again with false. Between the two calls it asks the user through message boxes, and it
 * returns adjusted flags that ReplaceProject passes to PostOpenProjectUpgrade. The
 * close-confirmation helpers walk tabControl's document pages, where a null file list means every
 * page. The remaining helpers create derived user stylesheets for protected CSS, and copy Word
 * templates and samples with dated backups.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Resources;
using System.Security.Permissions;
using System.Web;
using System.Collections.Generic;

using C1.D2H;
using C1.D2H.Multiuser.VersionControl;
using CSSEditor;
using CSSEditor.CSSModel;

using File = System.IO.File;
using static C1.D2H.Multiuser.VersionControl.Workaround;

namespace DocToHelpUI
{
	public partial class D2HMainForm : C1.Win.C1Ribbon.C1RibbonForm
	{
		#region Event handlers

		internal void ShowStatus(int progress)
		{
			// Any value of -1 or less hides the bar and resets it to 0. Zero or more shows the
			// bar, and Update repaints the status bar at once so the value appears even while the
			// UI thread is busy.
			if (progress > -1)
			{
				ribbonProgressBar1.Visible = true;
				ribbonProgressBar1.Value = progress;
				c1StatusBar1.Update();
			}
			else
			{
				ribbonProgressBar1.Visible = false;
				ribbonProgressBar1.Value = 0;
			}
		}

		/// <summary>
		/// Disables the whole form, closes any loaded project, opens projectFile with both flags
		/// set, runs CheckAllCSS(true) and closes the project again. It returns false if the
		/// current project refuses to close, the open fails or anything throws. Enabled is restored
		/// on every path.
		/// </summary>
		internal bool UpgradeProject(string projectFile)
		{
			bool result = true;

			Enabled = false;

			try
			{
				if (_project.IsLoaded)
				{
					// Brings the form to the front before the loaded project is closed.
					Activate();
				}

				if (!_project.IsLoaded || this.CloseProject(false))
				{
					if (this.OpenProject(projectFile, true, true))
					{
						this.CheckAllCSS(true);

						this.CloseProject(true);
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
			}
			catch
			{
				// After an exception the UI is forced back on, and execution still reaches the
				// Enabled = true below.
				this.ForceEnableUI();
				result = false;
			}

			Enabled = true;

			return result;
		}

		/// <summary>
		/// Passes the deleted theme name to hm when it is not null. It then raises the project's
		/// themes-changed notification for the active target whether or not hm was set.
		/// </summary>
		internal void RaiseUpdateThemes(String deletedTheme)
		{
			if (hm != null)
				hm(deletedTheme, new EventArgs());
			_project.RaiseThemesChanged(_project.ActiveTarget);
		}

		#endregion Event handlers

		#region Private methods

		private void CompleteProjectLoading()
		{
			ShowStatus();

			// The file-name notification is raised before the caption is rebuilt from
			// _project.FileName.
			_project.RaiseFileNameChanged();

			// update title
			UpdateFormCaption();

			navigationPane.Enabled = true;

			this._ribbonHandlerTopics.Visible = true;
			this._ribbonHandlerProject.Visible = true;
		}

		private void UpdateColorScheme()
		{
			// Setting 1 selects silver and 2 selects black. Any other value, including 0, falls
			// back to blue.
			switch(DocToHelpUI.Properties.Settings.Default.ColorScheme)
			{
				case 1:
					 this.Renderer = new Office2007SilverRenderer();
					break;
				case 2:
					this.Renderer = new Office2007BlackRenderer();
					break;
				default:
					this.Renderer = new Office2007BlueRenderer();
					break;
			}
		}

		private void UpdateSpellingOptions()
		{
			String userDirectory;
			// Any failure while creating the user dictionary folder is swallowed, which leaves the
			// user dictionary file name unchanged. The main dictionary and ignore options are
			// still applied.
			try
			{
				userDirectory = DocToHelpUI.Const.Paths.UserDictionaryDirectory;
				if (!Directory.Exists(userDirectory))
				{
					Directory.CreateDirectory(userDirectory);
				}
				this.spellChecker.UserDictionary.FileName = Path.Combine(userDirectory, DocToHelpUI.Const.Files.UserDictionary);
			}
			catch
			{ }

			this.spellChecker.MainDictionary.FileName = DocToHelpUI.Properties.Settings.Default.SpellDictionary;

			// HTML tags are always ignored, and each enabled setting ORs in one more flag. For
			// example, IgnoreUpperCase plus IgnoreNumbers gives HtmlTags | UpperCase |
			// WordsWithNumbers.
			C1.Win.C1SpellChecker.IgnoreOptions ignore = C1.Win.C1SpellChecker.IgnoreOptions.HtmlTags;
			if (DocToHelpUI.Properties.Settings.Default.IgnoreUpperCase)
			{
				ignore |= C1.Win.C1SpellChecker.IgnoreOptions.UpperCase;
			}
			if (DocToHelpUI.Properties.Settings.Default.IgnoreMixedCase)
			{
				ignore |= C1.Win.C1SpellChecker.IgnoreOptions.MixedCase;
			}
			if (DocToHelpUI.Properties.Settings.Default.IgnoreNumbers)
			{
				ignore |= C1.Win.C1SpellChecker.IgnoreOptions.WordsWithNumbers;
			}
			if (DocToHelpUI.Properties.Settings.Default.IgnoreAddresses)
			{
				ignore |= C1.Win.C1SpellChecker.IgnoreOptions.Urls;
			}
			this.spellChecker.Options.Ignore = ignore;

			// Listeners are told only after all dictionary and ignore settings have been written.
			if (SpellingOptionsChanged != null)
			{
				SpellingOptionsChanged(this, new EventArgs());
			}
		}

		private void UpdateFormCaption()
		{
			this.Text = _project.IsLoaded ?
				string.Format("{0} - {1}", DocToHelpUI.Properties.Resources.sApplicationName, Path.GetFileName(_project.FileName)) :
				DocToHelpUI.Properties.Resources.sApplicationName;
		}

		#endregion Private methods

		#region Util methods
        private bool ConfirmCloseDocument(D2HDocumentPage page)
		{
			// A page whose editor is not dirty returns true without any prompt.
			bool result = true;

			XHTMLEditor editor = page.Editor;
			if (editor.DocumentDirty)
			{
                string sMsgBoxText;
				MessageBoxButtons messageBoxButtons;
                // Read-only editors get a Yes/No prompt, while writable ones also offer Cancel.
                if (editor.IsReadOnly)
				{
					sMsgBoxText = DocToHelpUI.Properties.Resources.sSaveChangesToReadOnlyFilePrompt;
					sMsgBoxText = string.Format(sMsgBoxText, Path.GetFileName(editor.DocumentFileName));
					messageBoxButtons = MessageBoxButtons.YesNo;
				}
				else
				{
					sMsgBoxText = DocToHelpUI.Properties.Resources.sSaveChangesToFilePrompt;
					sMsgBoxText = string.Format(sMsgBoxText, Path.GetFileName(editor.DocumentFileName));
					messageBoxButtons = MessageBoxButtons.YesNoCancel;
				}

                DialogResult dialogResult = MsgBox(sMsgBoxText, messageBoxButtons,
                                                   MessageBoxIcon.Question);
                if (editor.IsReadOnly)
                {
                    // For read-only files, No is turned into Cancel, which keeps the page open by
                    // returning false. Every other answer is turned into Yes, which saves.
                    dialogResult = dialogResult == DialogResult.No ? DialogResult.Cancel : DialogResult.Yes;
                }
				switch (dialogResult)
				{
					case DialogResult.Yes:
						editor.Save();
						result = true;
						break;
					case DialogResult.No:
						result = true;
						break;
					case DialogResult.Cancel:
						result = false;
						break;
				}
			}

			return result;
		}

        private bool ConfirmCloseAllDocuments()
        {
			// Passing null makes ConfirmCloseDocuments consider every open document page.
			return this.ConfirmCloseDocuments(null);
        }

		private bool ConfirmCloseDocuments(List<string> files)
		{
			// A null list means all pages. Otherwise a page matches only if the list contains its
			// exact DocumentFileName, compared with the default case-sensitive string comparer.
			bool all = (files == null);
			bool result = true;
			int savingFiles = 0;
			int roFiles = 0;
			StringBuilder savingList = new StringBuilder();
			StringBuilder roList = new StringBuilder();
			// Each dirty matching editor lands in one of two lists, read-only or writable, so each
			// group gets at most one prompt.
			foreach (DragTabPage page in tabControl.TabPages)
			{
				if (page is D2HDocumentPage)
				{
					XHTMLEditor editor = ((D2HDocumentPage)page).Editor;
					if ((editor != null) && (editor.DocumentDirty))
					{
						if (all || files.Contains(editor.DocumentFileName))
						{
							if (editor.IsReadOnly)
							{
								// Each entry starts with the five characters "\r\n - ", which puts
								// every name on its own line in the multi-file prompt.
								roList.AppendFormat("\r\n - {0}", Path.GetFileName(editor.DocumentFileName));
								roFiles++;
							}
							else
							{
								savingList.AppendFormat("\r\n - {0}", Path.GetFileName(editor.DocumentFileName));
								savingFiles++;
							}
						}
					}
				}
			}

			// Read-only files are asked about first. No returns false at once and skips the
			// writable prompt. Yes only lets the method go on.
			if (roFiles > 0)
			{
				string sMsgBoxText;
				if (roFiles == 1)
				{
					sMsgBoxText = DocToHelpUI.Properties.Resources.sSaveChangesToReadOnlyFilePrompt;
					// Remove(0, 5) strips the single entry's prefix, so "\r\n - a.htm" becomes
					// "a.htm" for the one-file message.
					sMsgBoxText = string.Format(sMsgBoxText, roList.ToString().Remove(0, 5));
				}
				else
				{
					sMsgBoxText = DocToHelpUI.Properties.Resources.sSaveChangesToReadOnlyFilesPrompt;
					sMsgBoxText = string.Format(sMsgBoxText, roList.ToString());
				}

				if (MsgBox(sMsgBoxText, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return false;
				}
			}

			if (savingFiles > 0)
			{
				string sMsgBoxText;
				if (savingFiles == 1)
				{
					sMsgBoxText = DocToHelpUI.Properties.Resources.sSaveChangesToFilePrompt;
					sMsgBoxText = string.Format(sMsgBoxText, savingList.ToString().Remove(0, 5));
				}
				else
				{
					sMsgBoxText = DocToHelpUI.Properties.Resources.sSaveChangesToFilesPrompt;
					sMsgBoxText = string.Format(sMsgBoxText, savingList.ToString());
				}

				// Yes saves through SaveAllDocuments, No closes without saving, and Cancel returns
				// false. With no writable dirty files, result stays true.
				DialogResult dialogResult = MsgBox(sMsgBoxText, MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				switch (dialogResult)
				{
					case DialogResult.Yes:
						this.SaveAllDocuments();
						result = true;
						break;
					case DialogResult.No:
						result = true;
						break;
					case DialogResult.Cancel:
						result = false;
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// Calls Open with each matching dirty editor's own file name, again with null meaning
		/// every page. Clean editors are left alone.
		/// </summary>
		private void ReOpenDocuments(List<string> files)
		{
			bool all = (files == null);
			foreach (DragTabPage page in tabControl.TabPages)
			{
				if (page is D2HDocumentPage)
				{
					XHTMLEditor editor = ((D2HDocumentPage)page).Editor;
					if ((editor != null) && (editor.DocumentDirty))
					{
						if (all || files.Contains(editor.DocumentFileName))
						{
							editor.Open(editor.DocumentFileName);
						}
					}
				}
			}
		}

		private bool HasOpenDocuments(List<string> files)
		{
			// With a null list, the first document page found returns true even if its editor is
			// null. With a list, only pages that have an editor and a listed file name count.
			bool all = (files == null);
			foreach (DragTabPage page in tabControl.TabPages)
			{
				if (page is D2HDocumentPage)
				{
					if (all)
					{
						return true;
					}
					XHTMLEditor editor = ((D2HDocumentPage)page).Editor;
					if ((editor != null) && (files.Contains(editor.DocumentFileName)))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Collects the file names of document pages that have an editor, optionally filtered by
		/// the list. Returns an empty list when nothing matches.
		/// </summary>
		private List<string> GetOpenDocuments(List<string> files)
		{
			List<string> list = new List<string>();

			bool all = (files == null);
			foreach (DragTabPage page in tabControl.TabPages)
			{
				if (page is D2HDocumentPage)
				{
					XHTMLEditor editor = ((D2HDocumentPage)page).Editor;
					if (editor != null)
					{
						if (all || files.Contains(editor.DocumentFileName))
						{
							list.Add(editor.DocumentFileName);
						}
					}
				}
			}
			return list;
		}

		private bool ReplaceProject(string fileName)
		{
			// The replacement file is validated first by CheckProject, which upgrades it and
			// test-opens it. Only then is it copied over the current project file, so a bad or
			// missing file leaves the current project untouched.
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return false;
			}

			int upgradeResult = 0;
			if (!CheckProject(fileName, ref upgradeResult))
			{
				return false;
			}

			try
			{
				File.Copy(fileName, _project.FileName, true);
			}
			catch
			{
				return false;
			}

			// After the overwrite the loaded project reloads its data, and the upgrade flags from
			// the check drive the follow-up steps with messages shown.
			_project.LoadChanges();

			PostOpenProjectUpgrade(upgradeResult, false);

			return true;
		}

		private bool CheckProject(string fileName, ref int upgrateResult)
		{
			if (!UpgradeProjectDatabase(fileName, ref upgrateResult))
			{
				return false;
			}

			// Test-opens the upgraded file in a separate D2HProject instance, so the main _project
			// is not touched. The finally block closes and disposes that instance whether Open
			// succeeded or threw.
			D2HProject p = new D2HProject();
			try
			{
				p.Open(fileName);

				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				p.Close();
				p.Dispose();
			}
		}

		public bool UpgradeProjectDatabase(string fileName, ref int upgradeResult)
		{
			// Delegates with silentMode false, so every prompt and error message is shown.
			return UpgradeProjectDatabase(fileName, ref upgradeResult, false);
		}

		public bool UpgradeProjectDatabase(string fileName, ref int upgradeResult, bool silentMode)
		{
			// The first call, with true, returns a bit mask of UpgradeResult flags, or a negative
			// error code.
			upgradeResult = _project.UpgradeProjectDatabase(fileName, true);
			if (upgradeResult < 0)
			{
				if (!silentMode)
				{
				    // Only -2 and -1 have messages. Any other negative code fails without one.
				    if (upgradeResult == -2)
				    {
				        MsgBox(DocToHelpUI.Properties.Resources.sErrorLoadingLibrary, MessageBoxButtons.OK,
				               MessageBoxIcon.Error);
				    }
				    else if (upgradeResult == -1)
				    {
				        MsgBox(DocToHelpUI.Properties.Resources.sErrorExecutingLibrary, MessageBoxButtons.OK,
				               MessageBoxIcon.Error);
				    }
				}
				return false;
			}

			bool isCommunityToPro = false;
			bool upgradeTeam = false;

			// Flags are tested with bitwise AND, and several can be set at once.
			bool isMultiUserProject = ((upgradeResult & (int)D2HProject.UpgradeResult.MultiUserProject) > 0);
			if (isMultiUserProject)
			{
				// A multi-user project opened in a non-Enterprise or community edition needs
				// confirmation, with No as the default button. Silent mode accepts without asking.
				// Accepting sets isCommunityToPro, which later adds the CommunityToPro flag.
				if (!IsEnterprise || Const.Settings.IsCommunilyEdition)
				{
					if (!silentMode)
					{
						if (MsgBox(Const.Settings.IsCommunilyEdition ?
							DocToHelpUI.Properties.Resources.sMultiUserProjectCommunity :
							DocToHelpUI.Properties.Resources.sMultiUserProject,
							MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
						{
							return false;
						}
					}

					isCommunityToPro = true;
				}
			}

			// Only one version branch runs. BiggerVersion is checked first, and OK lets it
			// continue. SmallerTeamVersion needs no prompt. SmallerVersion asks before upgrading.
			// Any of the three sets upgradeTeam for the second call.
			if ((upgradeResult & (int)D2HProject.UpgradeResult.BiggerVersion) > 0)
			{
				if (!silentMode)
				{
					if (MsgBox(string.Format(DocToHelpUI.Properties.Resources.sHigherProjectVersion, fileName),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
					{
						return false;
					}
				}

				upgradeTeam = true;
			}
			else if ((upgradeResult & (int)D2HProject.UpgradeResult.SmallerTeamVersion) > 0)
			{
				upgradeTeam = true;
			}
			else if ((upgradeResult & (int)D2HProject.UpgradeResult.SmallerVersion) > 0)
			{
				string str = string.Format(DocToHelpUI.Properties.Resources.sUpgradeProjectDatabase, fileName);
				// With Version33FTS also set, a second paragraph about resetting document target
				// properties is appended to the same prompt.
				if ((upgradeResult & (int)D2HProject.UpgradeResult.Version33FTS) > 0)
				{
					str += "\r\n\r\n" + DocToHelpUI.Properties.Resources.sResetDocumentTargetDependentProperties;
				}
				if (!silentMode)
				{
					if (MsgBox(str, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
					{
						return false;
					}
				}

				upgradeTeam = true;
			}

			bool sgtToMsscci = ((upgradeResult & (int)D2HProject.UpgradeResult.SGTToMsscci) > 0);
			bool msscciToSgt = ((upgradeResult & (int)D2HProject.UpgradeResult.MsscciToSGT) > 0);
			// Outside Enterprise, a result carrying SGTToMsscci forces msscciToSgt off. The
			// MsscciToSGT bit is then cleared from the returned flags further down.
			if (!IsEnterprise)
			{
				if (sgtToMsscci)
				{
					msscciToSgt = false;	// do not ask to convert from SGT to MSSCCI in Pro version
				}
			}

			if (upgradeTeam)
			{
				string error;
				if (isMultiUserProject)
				{
					// A multi-user project has its version checked by the provider first. Its
					// error text is shown and the method fails.
					if (!C1.D2H.Multiuser.VersionControl.VersionControlProvider.CheckProjectVersion(fileName, out error))
					{
						MsgBox(error, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}

				// The second call, with false, replaces upgradeResult entirely. Everything checked
				// from here on, and the flags returned, come from this new value.
				upgradeResult = _project.UpgradeProjectDatabase(fileName, false);
			}

			// This repeats the negative-code handling because the second call can fail too.
			// Without an upgrade pass, it re-tests the first result, which is already known to be
			// non-negative.
			if (upgradeResult < 0)
			{
				if (!silentMode)
				{
				    if (upgradeResult == -2)
				    {
				        MsgBox(DocToHelpUI.Properties.Resources.sErrorLoadingLibrary, MessageBoxButtons.OK,
				               MessageBoxIcon.Error);
				    }
				    else if (upgradeResult == -1)
				    {
				        MsgBox(DocToHelpUI.Properties.Resources.sErrorExecutingLibrary, MessageBoxButtons.OK,
				               MessageBoxIcon.Error);
				    }
				}
				return false;
			}

			// A missing document, a read-only document or a database below the supported version
			// each fail, showing a message only when silentMode is false.
			if ((upgradeResult & (int)D2HProject.UpgradeResult.DocumentNotExists) > 0)
			{
				if (!silentMode)
				{
					string msgBoxText = string.Format(DocToHelpUI.Properties.Resources.sFileNotExists, fileName);
					MsgBox(msgBoxText, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				return false;
			}

			if ((upgradeResult & (int)D2HProject.UpgradeResult.DocumentReadOnly) > 0)
			{
				if (!silentMode)
				{
					string msgBoxText = string.Format(DocToHelpUI.Properties.Resources.sFileReadOnly, fileName);
					MsgBox(msgBoxText, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				return false;
			}

			if ((upgradeResult & (int)D2HProject.UpgradeResult.LowerVersion) > 0)
			{
				if (!silentMode)
				{
					MsgBox(DocToHelpUI.Properties.Resources.sDBVersionLowerThan30, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				return false;
			}

			// For example, confirming a multi-user project in Pro returns the second pass's flags
			// with CommunityToPro ORed in.
			if (isCommunityToPro)
			{
				upgradeResult |= (int)D2HProject.UpgradeResult.CommunityToPro;
			}

			if (!msscciToSgt)
			{
				// Clearing MsscciToSGT here stops PostOpenProjectUpgrade from showing its HTML
				// warning. When the bit was never set, this changes nothing.
				upgradeResult &= ~((int)D2HProject.UpgradeResult.MsscciToSGT);
			}

			return true;
		}

		private void PostOpenProjectUpgrade(int upgradeResult, bool silentMode)
		{
			// Each flag triggers its own step independently. A TOC rebuild happens first, then
			// GUID conversion, which is skipped entirely when Word is not installed.
			if ((upgradeResult & (int)D2HProject.UpgradeResult.TocRebuildRequired) > 0)
			{
				tocPanel.TocView.RebuildTocInternal();
			}
			if ((upgradeResult & (int)D2HProject.UpgradeResult.Version33GUID) > 0)
			{
				if (MSWordUtils.Installed)
				{
					_project.ConvertGUIDs(WordEditor);
				}
			}
			// In Enterprise, a project whose document type fails the check is reset to Both.
			if ((IsEnterprise) && (!_project.IsDocumentTypeCorrect()))
			{
				_project.Properties.DocumentsType = ProjectDocumentType.Both;
			}

			// The warning appears only outside Enterprise, only when not silent, and only if
			// MsscciToSGT survived UpgradeProjectDatabase.
			if (!IsEnterprise && !silentMode && (upgradeResult & (int)D2HProject.UpgradeResult.MsscciToSGT) > 0)
			{
				MsgBox(DocToHelpUI.Properties.Resources.sNoProWordHasHTML, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void CreateDerivedUserCSS(D2HDocument document)
		{
			// Uses the main project with silentMode false.
			CreateDerivedUserCSS(_project, document, false);
		}

		private void CreateDerivedUserCSS(D2HProject project, D2HDocument document, bool silentMode)
		{
			// Runs only in Enterprise and only for a non-null document. Non-protected base sheets
			// return before anything is written.
			if (!IsEnterprise)
			{
				return;
			}
			if (document == null)
			{
				return;
			}
			string baseCSSFileName = project.GetStyleSheetPath(document.FileName, true, false, false);
			// user CSS is in the same project internal folder
			string userCSSFileName = GetDerivedCSSFullFileName(baseCSSFileName);

			StyleSheet baseStyleSheet = StyleSheetManager.Load(baseCSSFileName);
			if (!baseStyleSheet.IsProtected)
			{
				return;	// non-protected, so, no need to create derived css
			}

			// The derived sheet lives in the base sheet's folder. It takes the base sheet's type
			// and is parented to the protected base, so the user's edits sit on top of the
			// protected rules.
			StyleSheet userStyleSheet = StyleSheetManager.Load(userCSSFileName);
			userStyleSheet.Type = baseStyleSheet.Type;
			userStyleSheet.SetParentStyleSheet(baseStyleSheet);	// link with protected CSS
			StyleSheetManager.Save(userStyleSheet);

			// now check if we have created target css
			if (userStyleSheet.Type == StyleSheetTypes.Target)
			{
				// we need to relink base css to user css
				string cssTemplateRelativePath = GetDerivedCSSFileName(baseStyleSheet.ParentStyleSheet.FileName);
				string cssTemplateFullPath = Path.Combine(Path.GetDirectoryName(userCSSFileName), cssTemplateRelativePath);
				StyleSheet cssTemplate = StyleSheetManager.Load(cssTemplateFullPath);
				baseStyleSheet.SetParentStyleSheet(cssTemplate);
				StyleSheetManager.Save(baseStyleSheet);
			}

			// If the project does not list the derived file yet, this document entry is repointed
			// to it. Otherwise the existing entry is used, and it also replaces the default
			// stylesheet when the original document was the default.
			D2HDocument userDocument = project.StyleSheets.Find(userCSSFileName);
			if (userDocument == null)
			{
				document.FileName = userCSSFileName;
			}
			else
			{
				if (document == project.Properties.DefaultStyleSheet)
				{
					project.Properties.DefaultStyleSheet = userDocument;
				}

				document = userDocument;
			}

			// CheckCSS always runs on the file that the project now refers to.
			CheckCSS(project, document.FileName, silentMode);
		}

		private string GetDerivedCSSFileName(string baseFileName)
		{
			// Matching is case-insensitive and uses the file name only. Both the full and short
			// form of each template map to one user name, and PrintNoMargin has its own. Any other
			// name comes back unchanged, without its directory.
			string file = Path.GetFileName(baseFileName);
			if ((string.Compare(file, DocToHelpUI.Const.HTMLTemplates.HelpFull, true) == 0) ||
				(string.Compare(file, DocToHelpUI.Const.HTMLTemplates.HelpShort, true) == 0))
			{
				file = DocToHelpUI.Const.HTMLTemplates.UserHelp;
			}
			if ((string.Compare(file, DocToHelpUI.Const.HTMLTemplates.HTMLFull, true) == 0) ||
				(string.Compare(file, DocToHelpUI.Const.HTMLTemplates.HTMLShort, true) == 0))
			{
				file = DocToHelpUI.Const.HTMLTemplates.UserHTML;
			}
			if ((string.Compare(file, DocToHelpUI.Const.HTMLTemplates.PrintFull, true) == 0) ||
				(string.Compare(file, DocToHelpUI.Const.HTMLTemplates.PrintShort, true) == 0))
			{
				file = DocToHelpUI.Const.HTMLTemplates.UserPrint;
			}
			if (string.Compare(file, DocToHelpUI.Const.HTMLTemplates.PrintNoMargin, true) == 0)
			{
				file = DocToHelpUI.Const.HTMLTemplates.UserPrintNoMargin;
			}
			if ((string.Compare(file, DocToHelpUI.Const.HTMLTemplates.SourceFull, true) == 0) ||
				(string.Compare(file, DocToHelpUI.Const.HTMLTemplates.SourceShort, true) == 0))
			{
				file = DocToHelpUI.Const.HTMLTemplates.UserSource;
			}
			return file;
		}

		private string GetDerivedCSSFullFileName(string baseFileName)
		{
			string file = GetDerivedCSSFileName(baseFileName);
			// The derived name is rooted in the base file's directory, so an unmapped name yields
			// the base path itself.
			file = Path.Combine(Path.GetDirectoryName(baseFileName), file);
			return file;
		}

		private void SetHelpTopicForDocumentPage(D2HDocumentPage newPage)
		{
			// Returns when the page is null or already has a help topic.
			if (newPage == null)
			{
				return;
			}

			if (newPage == null || _helpPanel.c1DynamicHelp1.TopicMap.ContainsKey(newPage))
			{
					return;
			}

			// Copies the topic, URL and trigger settings from the first other document page that
			// has a mapping, registering them for the new page as a Form item. If no other page is
			// mapped, nothing is added.
			for (int i = 0; i < tabControl.TabPages.Count; i++)
			{
				if ((tabControl.TabPages[i]!= newPage) &&
					(tabControl.TabPages[i] is D2HDocumentPage) && 
					_helpPanel.c1DynamicHelp1.TopicMap.ContainsKey(tabControl.TabPages[i]))
				{
					C1.Win.C1DynamicHelp.MapItem mapItem = _helpPanel.c1DynamicHelp1.TopicMap[tabControl.TabPages[i]];
					C1.Win.C1DynamicHelp.MapItem mapItem2 = new C1.Win.C1DynamicHelp.MapItem();
					mapItem2.HelpTopicTrigger = mapItem.HelpTopicTrigger;
					mapItem2.ItemType = C1.Win.C1DynamicHelp.MapItemType.Form;
					mapItem2.UIElement = newPage;
					mapItem2.Url = mapItem.Url;
					mapItem2.UseDefaultTrigger = mapItem.UseDefaultTrigger;
					_helpPanel.c1DynamicHelp1.TopicMap.Add(newPage, mapItem2);
					return;
				}
			}
		}

		internal bool ShowStartupWizard(bool ignoreShowStartupProperty)
		{
			bool exit = false;

			// The wizard runs when the setting is on or when the caller overrides it. Otherwise it
			// returns false at once.
			if (DocToHelpUI.Properties.Settings.Default.ShowStartupWizard || ignoreShowStartupProperty)
			{
				D2HConverterForm converterForm = null;
				D2HNewProjectForm newProjectForm = null;
				using (GettingStartedWizForm gettingStartedForm = new GettingStartedWizForm())
				{
					// The getting-started dialog reappears until an action sets exit or the dialog
					// itself is not confirmed with OK.
					while (!exit && (gettingStartedForm.ShowDialog(this) == DialogResult.OK))
					{
						switch (gettingStartedForm.SelectedAction)
						{
							case GettingStartedWizForm.GettingStartedAction.NewProject:
								// The new-project and converter dialogs are created once and
								// reused, so choices made in them survive a return to the first
								// dialog.
								if (newProjectForm == null)
								{
									newProjectForm = new D2HNewProjectForm(MSWordUtils.Installed);
									newProjectForm.ShowBackButton = true;
								}
								DialogResult res = newProjectForm.ShowDialog();
								if (res == DialogResult.OK)
								{
									exit = this.CreateProject(newProjectForm);
								}
								else
								{
									// Cancel in the sub-dialog ends the wizard. Any other non-OK
									// result shows the getting-started dialog again.
									exit = (res == DialogResult.Cancel);
								}
                                break;
							case GettingStartedWizForm.GettingStartedAction.OpenProject:
								exit = this.OpenProject(false);
								break;
							case GettingStartedWizForm.GettingStartedAction.SampleProject:
								exit = this.OpenProject(true);
								break;
							case GettingStartedWizForm.GettingStartedAction.ConvertProject:
								if (converterForm == null)
								{
									converterForm = new D2HConverterForm();
									converterForm.ShowBackButton = true;
								}
								DialogResult res1 = converterForm.ShowDialog();
								if (res1 == DialogResult.OK)
								{
									string ini = ConvertProject(converterForm.ConverterType);
									// A conversion counts as done only when ConvertProject returns
									// a non-empty string.
									exit = !string.IsNullOrEmpty(ini);
								}
								else
								{
									exit = (res1 == DialogResult.Cancel);
								}
                                break;
						}
					}
				}

				if (converterForm != null)
				{
					converterForm.Dispose();
				}
			}
			return exit;
		}

		#endregion Util methods

		#region Util methods for updating templates and samples

		private void CopyDirectory(string srcDir, string dstDir, bool overwrite)
		{
			// Creates the destination, recurses into subdirectories first and then copies the
			// files. With overwrite false, File.Copy throws on any file that already exists.
			if (!Directory.Exists(dstDir))
			{
				Directory.CreateDirectory(dstDir);
			}

			string[] d = Directory.GetDirectories(srcDir);
			for (int i = 0; i < d.Length; i++)
			{
				CopyDirectory(d[i], Path.Combine(dstDir, Path.GetFileName(d[i])), overwrite);
			}

			string[] f = Directory.GetFiles(srcDir);
			for (int i = 0; i < f.Length; i++)
			{
				File.Copy(f[i], Path.Combine(dstDir, Path.GetFileName(f[i])), overwrite);
			}
		}

		private bool NeedUpdateDirectory(string srcDir, string dstDir)
		{
			// Returns true at the first source file that is missing or differs at the destination,
			// searching subfolders first. Files that exist only at the destination are ignored,
			// and an empty source tree gives false.
			string[] d = Directory.GetDirectories(srcDir);
			for (int i = 0; i < d.Length; i++)
			{
				if (NeedUpdateDirectory(d[i], Path.Combine(dstDir, Path.GetFileName(d[i]))))
				{
					return true;
				}
			}

			string[] f = Directory.GetFiles(srcDir);
			for (int i = 0; i < f.Length; i++)
			{
				if (NeedUpdateFile(f[i], Path.Combine(dstDir, Path.GetFileName(f[i]))))
				{
					return true;
				}
			}

			return false;
		}

		private void TryToDelete(string directory)
		{
			// Deletes depth-first and clears the read-only attribute, because File.Delete refuses
			// read-only files. Any exception silently stops deleting that directory, so its parent
			// stays non-empty and is also left in place.
			try
			{
				foreach (string d in Directory.GetDirectories(directory))
				{
					TryToDelete(d);
				}

				foreach (string f in Directory.GetFiles(directory))
				{
					FileAttributes fa = File.GetAttributes(f);
					if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						File.SetAttributes(f, FileAttributes.Normal);
					}

					File.Delete(f);
				}

				Directory.Delete(directory);
			}
			catch {}
		}

		private bool NeedUpdateFile(string srcFile, string dstFile)
		{
			FileInfo f1 = new FileInfo(srcFile);
			FileInfo f2 = new FileInfo(dstFile);

			// A copy is stale when it is missing, or when its write time differs in either
			// direction, or its length differs.
			return (!f2.Exists) ||
				(f2.LastWriteTime != f1.LastWriteTime) ||
				(f2.Length != f1.Length);
		}

		// Usage:
		// Call this method when the application updated or first run in order to check the current content of
		// app settings directory and update it if needed.
		private bool NeedUpdateTemplates()
		{
			try
			{
				// With Word not installed, nothing is compared and false is returned. Any
				// exception, such as a missing source folder, returns true so an update is
				// attempted.
				if (MSWordUtils.Installed)
				{
					// When MSWordUtils.Version is 12, user templates come from the 2007 folder.
					string templatesSourcePath = (MSWordUtils.Version == 12) ?
						C1.D2HGlobals.Installation.UserTeamplates2007Path : C1.D2HGlobals.Installation.UserTeamplatesPath;
					foreach (string f in Directory.GetFiles(templatesSourcePath, "C1H_*.dot"))
					{
						if (NeedUpdateFile(f, Path.Combine(MSWordUtils.TemplatesPath, Path.GetFileName(f))))
						{
							return true;
						}
					}

					// The engine template always comes from the startup folder. The author
					// template comes from that same folder unless Version is 12, matching the
					// sources CopyStartupTemplates uses.
					templatesSourcePath = C1.D2HGlobals.Installation.StartupTemplatesPath;
					
					if (NeedUpdateFile(
						Path.Combine(templatesSourcePath, "C1D2HEngine.dot"),
						Path.Combine(MSWordUtils.StartupPath, "C1D2HEngine.dot")))
					{
						return true;
					}
					if (MSWordUtils.Version == 12)
					{
						templatesSourcePath = C1.D2HGlobals.Installation.UserTeamplates2007Path;
					}
					if (NeedUpdateFile(
						Path.Combine(templatesSourcePath, "C1D2HAuthor.dot"),
						Path.Combine(MSWordUtils.StartupPath, "C1D2HAuthor.dot")))
					{
						return true;
					}
				}
			}
			catch
			{
				return true;
			}

			return false;
		}

		private void CopyUserTemplates()
		{
			string backupRoot = Path.Combine(MSWordUtils.TemplatesPath, C1.D2HGlobals.Folders.TemplatesBackup);
			// The backup folder is named with the current date in yyyy-MM-dd form. If it already
			// exists, the whole copy is skipped, so templates are replaced at most once per day.
			string backupPath = Path.Combine(backupRoot, DateTime.Now.ToString("yyyy-MM-dd"));
			if (Directory.Exists(backupPath))
			{
				return;
			}
			Directory.CreateDirectory(backupPath);

			string templatesSourcePath = (MSWordUtils.Version == 12) ?
				C1.D2HGlobals.Installation.UserTeamplates2007Path : C1.D2HGlobals.Installation.UserTeamplatesPath;

			foreach (string f in Directory.GetFiles(templatesSourcePath, "C1H_*.dot"))
			{
				string relativePath = Path.GetFileName(f);
				string destinationPath = Path.Combine(MSWordUtils.TemplatesPath, relativePath);
				// Each existing template is backed up before being overwritten.
				if (File.Exists(destinationPath))
				{
					File.Copy(destinationPath, Path.Combine(backupPath, relativePath), true);
				}
				File.Copy(f, destinationPath, true);
			}

			// check that we keep no more than 10 backups
			string[] directories = Directory.GetDirectories(backupRoot, "????-??-??");
			// yyyy-MM-dd names sort chronologically as plain strings. With 12 folders, the loop
			// deletes indexes 0 and 1, which are the two oldest, leaving 10.
			if (directories.Length > 10)
			{
				Array.Sort(directories);
				for (int i = 0; i < (directories.Length - 10); i++)
				{
					TryToDelete(directories[i]);
				}
			}
		}

		private void CopyStartupTemplates()
		{
			// shared
			string templatesSourcePath = C1.D2HGlobals.Installation.StartupTemplatesPath;
			// Both copies overwrite their destinations, and exceptions reach the caller.
			File.Copy(Path.Combine(templatesSourcePath, "C1D2HEngine.dot"), Path.Combine(MSWordUtils.StartupPath, "C1D2HEngine.dot"), true);
			// user
			if (MSWordUtils.Version == 12)
			{
				templatesSourcePath = C1.D2HGlobals.Installation.UserTeamplates2007Path;
			}
			File.Copy(Path.Combine(templatesSourcePath, "C1D2HAuthor.dot"), Path.Combine(MSWordUtils.StartupPath, "C1D2HAuthor.dot"), true);
		}

		// Call this method when the application updated or first run in order to update samples project
		private void CopySamples()
		{
			// Deletion is best-effort. The overwriting copy below still replaces any files that
			// could not be removed.
			if (Directory.Exists(C1.D2HGlobals.Folders.Samples))
			{
				TryToDelete(C1.D2HGlobals.Folders.Samples);			
			}

			CopyDirectory(C1.D2HGlobals.Installation.SamplesPath, C1.D2HGlobals.Folders.Samples, true);
		}

		private bool CheckWord()
		{
			// check word process
			MSWordUtils word = MSWordUtils.Bind();
			// No running Word instance means the templates can proceed. Otherwise each Yes tries
			// Quit(true), and the prompt repeats while Quit fails. No returns false.
			if (word != null)
			{
				using(new WaitCursor(this, DocToHelpUI.Properties.Resources.sWaitingWord))
				{
					do
					{
						if (MsgBox(DocToHelpUI.Properties.Resources.sTemplatesCannotBeUpgraded, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							return false;
						}
					} while (!word.Quit(true));
				}
			}
			return true;
		}

		#endregion Util methods for updating templates and samples

		#region Source Control Providers

		private System.IDisposable GetWaitCursor(string message)
		{
			// A call from a non-UI thread is marshalled through Invoke, so the WaitCursor is
			// created on the form's thread. The caller disposes the returned object.
			if (InvokeRequired)
			{
				return (System.IDisposable)this.Invoke(
					new GetWaitCursorDelegate(this.GetWaitCursor),
					new object[] { message });
			}

			return new WaitCursor(this, message);
		}

		private List<string> GetAddedFiles(string[] files)
		{
			List<string> list = new List<string>(); 
			// Keeps only the files that the project's Team reports as added, in their original
			// order. An empty array gives an empty list.
			for (int i = 0; i < files.Length; i++)
			{
				if (_project.Team.IsAdded(files[i]))
				{
					list.Add(files[i]);
				}
			}
			return list;
		}

		#endregion Source Control Providers
	}
}
