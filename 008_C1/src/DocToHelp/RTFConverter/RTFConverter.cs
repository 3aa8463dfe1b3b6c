/*
 * Converts the RTF files of a help project into a D2H project by driving Word. Convert(HPJProject,
 * wordApp) first fills the shared fields: the two projects, the file counter and the file count.
 * When IsRoboHelp is set, it moves a user template aside and restores it afterwards. For each
 * RTFFile it copies, opens, converts, saves and closes a Word document, then runs a glossary pass.
 * Per-document conversion is a fixed chain of steps that share the main text range, the _end
 * marker and a list of RTFTopics built from link-tag footnotes. Static helpers copy and create
 * styles, join semicolon lists of groups, keywords and attributes with '+', and compute relative
 * paths.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Reflection;

using Word = Microsoft.Office.Interop.Word;
using C1.Util;
using C1.Util.Collections;
using C1.DocToHelp.CHMConverter;
using C1.DocToHelp.Utils;

namespace C1.DocToHelp.RTFConverter
{
	//-------------------------------------------------------------------------------
	//Main RTFConvert Class
	//Purpose: Converts all RTF files of a help project
	//-------------------------------------------------------------------------------
	internal partial class RTFConverter
	{
		/// <summary>
		/// _step is the current index into RTFConst.Log.Steps, _fileNum is the zero-based index of
		/// the file being converted, and _fileCount scales the combined progress down to 0–100.
		/// </summary>
		private int _step, _fileNum, _fileCount;

		/// <summary>
		/// Its Start is the denominator for the progress that ConvertLinks and ConvertFootnotes
		/// report, so it must be assigned before those steps run.
		/// </summary>
		private Word.Range _end;
		private RTFFile _rtfFile;
		/// <summary>
		/// Style names handed to RTFTopic.Convert; CreateNonTopicStyle appends each style it
		/// creates through AddStyle.
		/// </summary>
		private ArrayList _styles;
		private D2HProject _d2hProject;
		private HPJProject _hpjProject;
		/// <summary>
		/// Holds the renamed template path (extension .d2h) once DisableRoboHelp has found the
		/// template, and stays empty otherwise.
		/// </summary>
		private string _rhTemplate = string.Empty;

		//Constructor
		//Purpose: Creates new RTFConvert Class
		internal RTFConverter()
		{
		}

		//This methods provides feedback on the percentage and the message
		//Purpose: Updates the Feedback class
		private void Feedback(int step)
		{
			// A null message makes the three-argument overload fall back to the step's own label.
			this.Feedback(step, 0, null);
		}

		private void Feedback(string message)
		{
			this.Feedback(_step, 0, message);
		}

		private void Feedback(int percentage, string message)
		{
			this.Feedback(_step, percentage, message);
		}

		/// <summary>
		/// Each Steps entry pairs a label (Key) with the step's starting percentage (Value), so
		/// Steps[step + 1] must exist. With step start 40, next start 60, percentage 50, _fileNum 1
		/// and _fileCount 3: the step's width is 20, the total is 100 + 40 + 10 = 150, and 150 / 3
		/// = 50 is reported.
		/// </summary>
		private void Feedback(int step, int percentage, string message)
		{
			_step = step;
			if (message == null)
			{
				message = "   " + (string)RTFConst.Log.Steps[step].Key;
			}
			int stepPercentage = (int)RTFConst.Log.Steps[step + 1].Value - (int)RTFConst.Log.Steps[step].Value;
			percentage = _fileNum * 100 + (int)RTFConst.Log.Steps[step].Value + percentage * stepPercentage / 100;
			_hpjProject.Feedback(-1, percentage / _fileCount, message);
		}

		/// <summary>
		/// Resetting _fileNum makes progress restart for each call. The finally block puts the
		/// template back even when a file's conversion throws.
		/// </summary>
		internal void Convert(HPJProject hpjProject, object wordApp)
		{
			_fileNum = 0;
			_hpjProject = hpjProject;
			_d2hProject = _hpjProject.D2HProject;

			Word.Application word = wordApp as Word.Application;
			try
			{
				// The template is moved aside before any document is opened and stays moved until
				// every file and the glossary are done.
				DisableRoboHelp(word);
				CreateAppearanceStyles(_d2hProject);

				_fileCount = _hpjProject.Files.Count;
				foreach (RTFFile rtfFile in _hpjProject.Files)
				{
					Convert(word, rtfFile);
					_fileNum++;
				}
				ConvertGlossary(word);
			}
			finally 
			{
				EnableRoboHelp();
			}
		}

		/// <summary>
		/// Looks for the template in Word's user-templates folder and renames it with a .d2h
		/// extension, first deleting a stale .d2h copy. A failure only adds a warning. _rhTemplate
		/// is still set in that case, but EnableRoboHelp moves the file only if it exists.
		/// </summary>
		private void DisableRoboHelp(Word.Application word)
		{
			if (!_hpjProject.IsRoboHelp)
			{
				return;
			}

			string path = word.Options.get_DefaultFilePath(Word.WdDefaultFilePath.wdUserTemplatesPath);
			string template = Path.Combine(path, "robohelp.dot");
			if (!File.Exists(template))
			{
				return;
			}

			_rhTemplate = Path.ChangeExtension(template, ".d2h");
			try
			{
				if (File.Exists(_rhTemplate))
				{
					File.Delete(_rhTemplate);
				}
				File.Move(template, _rhTemplate);
			}
			catch
			{
				_hpjProject.AddWarning(RTFConst.Warning.ErrorDisableRH);
			}
		}

		/// <summary>
		/// Moves the file back only when the .d2h copy exists and no .dot file has reappeared in
		/// the meantime, so an existing template is never overwritten. Errors become a warning that
		/// names the renamed path.
		/// </summary>
		private void EnableRoboHelp()
		{
			if (!_hpjProject.IsRoboHelp)
			{
				return;
			}

			try
			{
				string newTemplate = Path.ChangeExtension(_rhTemplate, ".dot");
				if (File.Exists(_rhTemplate) && !File.Exists(newTemplate))
				{
					File.Move(_rhTemplate, newTemplate);
				}
			}
			catch
			{
				_hpjProject.AddWarning(string.Format(RTFConst.Warning.ErrorEnableRH, _rhTemplate));
			}
		}

		private void CreateAppearanceStyles(D2HProject d2hProject)
		{
			// Registers the four link-appearance character styles in the D2H project before any
			// file is converted.
			d2hProject.AddCharacterStyle((string)RTFConst.Style.C1HJumpAppearance, 3, -1, true, false);
			d2hProject.AddCharacterStyle((string)RTFConst.Style.C1HPopupAppearance, 3, -2, true, false);
			d2hProject.AddCharacterStyle((string)RTFConst.Style.C1HGroupLinkAppearance, 4, -3, true, false);
			d2hProject.AddCharacterStyle((string)RTFConst.Style.C1HKeywordLinkAppearance, 5, -4, true, false);
		}

		/// <summary>
		/// _rtfFile must be set first because later steps read its Source and Id. The document is
		/// opened from the path returned by Copy() rather than from the source file itself.
		/// </summary>
		private void Convert(Word.Application word, RTFFile rtfFile)
		{
			this.Feedback(0, 0, Path.GetFileName(rtfFile.Source));

			_rtfFile = rtfFile;
			object fileName = _rtfFile.Copy();
			Word.Document document = this.Open(word, fileName);
			// The file is registered with the D2H project before the document is converted,
			// because ConvertTopics later uses _rtfFile.Id.
			_d2hProject.AddRTFFile(_rtfFile);
			this.Convert(document);
			this.Close(document, fileName);

			// Delete the old converted rtf file.
			try
			{
				// Removes a leftover .rtf beside the destination. Errors are ignored so a locked
				// or missing file does not stop the run.
				string path = Path.ChangeExtension(_rtfFile.Destination, ".rtf");
				if (File.Exists(path))
				{
					File.Delete(path);
				}
			}
			catch {}
		}

		private void ConvertGlossary(Word.Application word)
		{
			if (!_hpjProject.IsRoboHelp)
			{
				return;
			}
			
			// Reports under step 0 with the glossary message; the work runs only for IsRoboHelp
			// projects and after all files are done.
			Feedback(0, 0, RTFConst.Message.ConvertingGlossary);

			Glossary glossary = new Glossary(_hpjProject);
			glossary.Convert(word);
		}

		/// <summary>
		/// Copies the named styles from C1H_NOMARGIN.dot in the user-templates folder into the
		/// destination. Styles passed the feedback object only warn when their copy fails. Those
		/// passed null throw on failure, which stops the styles still to be copied.
		/// </summary>
		internal static void CopyD2HMLStyles(Word.Application word, string desination, CHMConverter.IFeedback feedback)
		{
			string path = word.Options.get_DefaultFilePath(Word.WdDefaultFilePath.wdUserTemplatesPath);
			string dot = Path.Combine(path, "C1H_NOMARGIN.dot");
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HGroup, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HGroupLink, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HGroupInvisible, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HIndex, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HKeywordLink, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HIndexInvisible, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HLinkTag, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HLinkTagInvisible, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HJump, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HPopup, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HContextId, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HContentsTitle, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HTopicProperties, null);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HConditional, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HManual, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HOnline, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HInlineExpand, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HInlineDropdown, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HInlinePopup, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HExpandText, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HDropdownText, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HPopupText, feedback);
			CopyD2HMLStyle(word, dot, desination, (string)RTFConst.Style.C1HCondHidden, feedback);
		}

		internal static void CopyD2HMLStyle(Word.Application word, string source, string destination, string name, CHMConverter.IFeedback feedback)
		{
			const Word.WdOrganizerObject wdOrganizerObjectStyles = Word.WdOrganizerObject.wdOrganizerObjectStyles;
			try 
			{
				// OrganizerCopy copies one style by name from the source template into the
				// destination file.
				word.OrganizerCopy(source, destination, name, wdOrganizerObjectStyles);
			} 
			catch (Exception exception)
			{
				string message = string.Format(RTFConst.Warning.ErrorCopyD2HStyle, name, destination, exception.Message);
				if (feedback != null)
				{
					feedback.AddWarning(message);
				}
				else
				{
					throw new Exception(message);
				}
			}
		}

		/// <summary>
		/// Appends a scratch paragraph at the document's end, collapses the range onto it and
		/// selects it, so new paragraph styles are created away from existing content. Character
		/// styles are added next, and the scratch range is then removed through
		/// WordUtils.DeleteRange.
		/// </summary>
		internal static ArrayList CreateD2HStyles(Word.Document document, CHMConverter.IFeedback feedback)
		{
			Word.Range range = document.Range(ref RTFConst.Optional, ref RTFConst.Optional).Duplicate;
			AddParagraph(range.Paragraphs.Last);
			range.Collapse(ref RTFConst.CollapseEnd);
			range.Select();

			ArrayList styles = CreateD2HParagraphStyles(range, feedback);
			styles.AddRange(CreateD2HCharacterStyles(document));
			WordUtils.DeleteRange(range);

			return styles;
		}

		/// <summary>
		/// Collects the local names of the existing paragraph styles, then creates only the missing
		/// ones. C1HPopupTopicText is created first because WhatsThis and both glossary headings
		/// name it as their follow style. Jump is created before RelatedHead for the same reason.
		/// MidTopic takes Heading 3's own next-paragraph style.
		/// </summary>
		private static ArrayList CreateD2HParagraphStyles(Word.Range range, CHMConverter.IFeedback feedback)
		{
			ArrayList styles = new ArrayList();
			foreach (Word.Style style in ((Word.Document)range.Parent).Styles)
			{
				if (style.Type == Word.WdStyleType.wdStyleTypeParagraph)
				{
					styles.Add(style.NameLocal);
				}
			}

			if (!styles.Contains(RTFConst.Style.C1HPopupTopicText))
			{
				CreateParagraphStyle(range, RTFConst.Style.C1HPopupTopicText, RTFConst.Style.Normal, null, null, null, styles);
			}

			if (!styles.Contains(RTFConst.Style.MidTopic))
			{
				object follow = ((Word.Document)range.Parent).Styles.Item(ref RTFConst.Style.Heading3).NextParagraphStyle;
				CreateParagraphStyle(range, RTFConst.Style.MidTopic, RTFConst.Style.Heading3, follow, null, null, styles);
			}

			if (!styles.Contains(RTFConst.Style.WhatsThis))
			{
				CreateParagraphStyle(range, RTFConst.Style.WhatsThis, RTFConst.Style.Heading3, RTFConst.Style.C1HPopupTopicText, null, null, styles);
			}

			if (!styles.Contains(RTFConst.Style.GlossaryHeading))
			{
				CreateParagraphStyle(range, RTFConst.Style.GlossaryHeading, RTFConst.Style.Heading5, RTFConst.Style.C1HPopupTopicText, null, null, styles);
			}

			if (!styles.Contains(RTFConst.Style.GlossaryHeadingNoAuto))
			{
				CreateParagraphStyle(range, RTFConst.Style.GlossaryHeadingNoAuto, RTFConst.Style.Heading5, RTFConst.Style.C1HPopupTopicText, null, null, styles);
			}

			if (!styles.Contains(RTFConst.Style.Jump))
			{
				CreateParagraphStyle(range, RTFConst.Style.Jump, RTFConst.Style.Normal, null, null, feedback, styles);
			}

			if (!styles.Contains(RTFConst.Style.RelatedHead))
			{
				CreateParagraphStyle(range, RTFConst.Style.RelatedHead, RTFConst.Style.Normal, RTFConst.Style.Jump, -1, feedback, styles);
			}

			return styles;
		}

		internal static string GetStyleName(Word.Document document, object index)
		{
			Word.Style style = document.Styles.Item(ref index);
			return GetStyleName(style);
		}

		/// <summary>
		/// For built-in styles, NameLocal can carry aliases joined by the culture's list separator,
		/// and only the first part is kept. With separator ",", "Heading 1,h1" gives "Heading 1".
		/// Every character of a multi-character separator acts as a split point.
		/// </summary>
		internal static string GetStyleName(Word.Style style)
		{
			string name = style.NameLocal;
			if (style.BuiltIn)
			{
				name = name.Split(CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray())[0];
			}
			return name;
		}

		/// <summary>
		/// Moves to the paragraph mark (the collapsed end minus one character), selects it and
		/// resets its character formatting before the paragraph style is added.
		/// </summary>
		internal static Word.Style AddStyle(Word.Paragraph paragraph, object name, ArrayList styles)
		{
			Word.Range range = paragraph.Range.Duplicate;
			range.Collapse(ref RTFConst.CollapseEnd);
			range.Start--;
			range.Select();
			range.Font.Reset();
			object type = Word.WdStyleType.wdStyleTypeParagraph;
			return AddStyle((Word.Document)paragraph.Parent, name, type, styles);
		}

		/// <summary>
		/// Styles.Add throws for a name that already exists, so the existing style is fetched and
		/// accepted only if its type matches. The name is appended to styles either way, which can
		/// list a name twice.
		/// </summary>
		internal static Word.Style AddStyle(Word.Document document, object name, object type, ArrayList styles)
		{
			Word.Style style = null;
			try 
			{
				style = document.Styles.Add((string)name, ref type);
			}
			catch 
			{
				style = document.Styles.Item(ref name);
				if (style.Type != (Word.WdStyleType)type)
				{
					throw new Exception(string.Format(RTFConst.Warning.ErrorAddD2HStyle, name, document.Name));
				}
			}
			if (styles != null)
			{
				styles.Add(name);
			}
			return style;
		}

		private static void AddParagraph(Word.Paragraph paragraph)
		{
			try
			{
				// Failures while appending the scratch paragraph are ignored, and style creation
				// continues at the document's end.
				WordUtils.AddParagraph(paragraph);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reports step 9. When Word's FullName matches fileName (ignoring case and slash
		/// direction), the document is saved to fileName + "_d2h_temp", closed without saving
		/// again, and the temp file then replaces the original. For example, "C:/a/b.rtf" matches
		/// "c:\a\B.RTF".
		/// </summary>
		private void Close(Word.Document document, object fileName)
		{
			this.Feedback(9);
			string fullName = document.FullName;

			bool saveDifferentName = fileName is string && string.Compare(fullName.Replace("/", @"\").ToLower(), ((string)fileName).Replace("/", @"\").ToLower()) == 0;
			object newFileName = saveDifferentName ? (string)fileName + "_d2h_temp" : fileName;

			document.SaveAs(ref newFileName, ref RTFConst.DocFormat, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.False, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional);
			document.Close(ref RTFConst.False, ref RTFConst.Optional, ref RTFConst.Optional);

			if (saveDifferentName)
			{
				File.Delete((string)fileName);
				File.Move((string)newFileName, (string)fileName);
			}
		}

		/// <summary>
		/// The order matters. Endnotes become footnotes before footnotes are scanned. _end is set
		/// up before the link and footnote steps use it for progress. The footnote topics then feed
		/// the map, default-topic, style, type and topic steps in turn.
		/// </summary>
		private void Convert(Word.Document document)
		{
			this.ConvertEndnotes(document);
			document.ActiveWindow.View.Type = Word.WdViewType.wdNormalView;
			Word.Range range = document.StoryRanges.Item(Word.WdStoryType.wdMainTextStory);
			// The main story's text retrieval leaves out field codes and includes hidden text;
			// later text matching reads this range.
			range.TextRetrievalMode.IncludeFieldCodes = false;
			range.TextRetrievalMode.IncludeHiddenText = true;
			this.FormatFootnotes(range);
			this.ConvertEnd(range);
			this.ConvertLists(range);
			this.ConvertBuildTags(range);
			this.ConvertStatements(range);
			this.ConvertLinks(range);
			RTFTopics footnoteTopics = this.ConvertFootnotes(range);
			this.ConvertMap(footnoteTopics);
			this.ConvertDefaultTopic(footnoteTopics);
			this.ConvertTopicStyles(footnoteTopics, range);
			this.ConvertTopicTypes(footnoteTopics);
			this.ConvertTopics(footnoteTopics);
			this.BindToProject(document);
		}

		/// <summary>
		/// Endnotes.Convert turns every endnote into a footnote, so the footnote-based topic steps
		/// see them too.
		/// </summary>
		private void ConvertEndnotes(Word.Document document)
		{
			Word.Endnotes endnotes = document.Endnotes;
			if (endnotes.Count != 0)
			{
				endnotes.Convert();
			}
		}

		private void FormatFootnotes(Word.Range range) 
		{
            // Clears the underline on each footnote reference mark in the main story.
            foreach (Word.Footnote footnote in range.Footnotes)
            {
                footnote.Reference.Underline = Word.WdUnderline.wdUnderlineNone;
            }
		}

		/// <summary>
		/// Only for IsRoboHelp projects. When a list paragraph's text begins with its own list
		/// string plus a tab, compared case-insensitively, that typed prefix is deleted and Word's
		/// automatic numbering remains. With ListString "1." and text "1.\tStep", the first 3
		/// characters are removed.
		/// </summary>
		private void ConvertLists(Word.Range range)
		{
			if (!_hpjProject.IsRoboHelp)
			{
				return;
			}

			Feedback(2);

			string format;
			Word.Range listRange;
			foreach (Word.Paragraph paragraph in range.ListParagraphs)
			{
				listRange = paragraph.Range.Duplicate;
				format = listRange.ListFormat.ListString.ToLower() + "\t";
                string rangeText = C1.DocToHelp.Utils.WordUtils.GetRangeText(listRange).ToLower();
                
                if (rangeText.StartsWith(format))
				{
					try
					{
						listRange.End = listRange.Start + format.Length;
						WordUtils.DeleteRange(listRange);
                    }
					catch (Exception exception)
					{
						// A failure warns with the trimmed paragraph text and moves on to the next
						// list paragraph.
						_hpjProject.AddWarning(string.Format(RTFConst.Warning.ErrorConvertListParagraph, C1.DocToHelp.Utils.WordUtils.GetRangeText(paragraph.Range).Trim(), exception.Message));
					}
				}
			}
		}

		private void ConvertBuildTags(Word.Range range)
		{
			if (!_hpjProject.IsRoboHelp)
			{
				return;
			}

			Feedback("   " + RTFConst.Message.ConvertingBuildTags);

			// Each build tag in the range converts itself against the HPJ project; this also runs
			// only for IsRoboHelp projects.
			RHBuildTags buildTags = new RHBuildTags(range);
			foreach (RHBuildTag buildTag in buildTags)
			{
				buildTag.Convert(_hpjProject);
			}
		}

		private void ConvertStatements(Word.Range range)
		{
			Feedback(3);

			// The search list for statement files starts with the document's folder, followed by
			// the project's bitmap folders.
			ArrayList directories = new ArrayList(_hpjProject.Bitmaps);
			directories.Insert(0, ((Word.Document)range.Parent).Path);
			
			// add the load path of the RTF file to the list of directories
			int startPoint = directories.IndexOf(string.Empty);
			// The RTF source folder goes right after the first empty entry, or at index 0 if there
			// is none, since -1 becomes 0. For ["C:\doc", "", "img"] it lands at index 2.
			directories.Insert(++startPoint, Path.GetDirectoryName(_rtfFile.Source));
			// The hot-picture bookmark counter restarts at 1 for each document.
			RTFConst.D2HHotPictureBookmarkID = 1;
			
			// Each pass builds a fresh RTFStatements over the range, so it sees the text left by
			// the previous pass.
			this.ConvertStatements(new RTFStatements(range, RTFStatementType.Bitmap, _hpjProject), directories);
			this.ConvertStatements(new RTFStatements(range, RTFStatementType.Button, _hpjProject), directories);
			this.ConvertStatements(new RTFStatements(range, RTFStatementType.Window, _hpjProject), directories);
			this.ConvertStatements(new RTFStatements(range, RTFStatementType.Multimedia, _hpjProject), directories);
		}

		/// <summary>
		/// A failing statement adds a warning with its original text, and the rest of the
		/// statements are still converted.
		/// </summary>
		private void ConvertStatements(RTFStatements statements, ArrayList directories)
		{
			foreach (RTFStatement statement in statements)
			{
				try
				{
					statement.Convert(directories);
				}
				catch (Exception exception)
				{
					_hpjProject.AddWarning(string.Format(RTFConst.Warning.ErrorConvertStatement, statement.OriginalText, exception.Message));
				}
			}
		}

		private void ConvertLinks(Word.Range range)
		{
			Feedback(4);
			// Non-popup links are converted first and popups second; each pass fills one half of
			// step 4's progress.
			this.ConvertLinks(range, false);
			this.ConvertLinks(range, true);
		}

		private void ConvertLinks(Word.Range range, bool popup)
		{
			foreach (RTFLink hyperlink in new RTFLinks(range, popup, _hpjProject))
			{
				try 
				{
					hyperlink.Convert();
				} 
				catch (Exception exception) 
				{
					_hpjProject.AddWarning(string.Format(RTFConst.Warning.ErrorConvertLink, hyperlink.OriginalText, exception.Message));
				}
				// With _end.Start at 1000 and a link at 500, the first pass reports 500*100/2000 =
				// 25 and the popup pass reports (1000+500)*100/2000 = 75. The empty message is not
				// null, so the step label is not substituted.
				int progress = _end.Start;
				int start = popup ? progress : 0;
				this.Feedback((start + hyperlink.Start) * 100 / (progress * 2), string.Empty);
			}
		}

		/// <summary>
		/// Every link-tag footnote yields a topic anchored at the first paragraph of its reference.
		/// Topics are numbered from 0 in document order, and progress is reported as the topic's
		/// start relative to _end.Start, with the title indented.
		/// </summary>
		private RTFTopics ConvertFootnotes(Word.Range range)
		{
			Feedback(5);
			int order = 0;
			RTFTopics footnoteTopics = new RTFTopics();
			RTFTopic topic;
			foreach (RTFFootnote footnote in new RTFFootnotes(range, RTFFootnoteType.LinkTag))
			{
				topic = new RTFTopic(footnote.Footnote.Reference.Paragraphs.First, _hpjProject);
				topic.Convert(_styles);
				this.ConvertTopicAliases(topic);
				topic.Order = order++;
                this.Feedback((topic.Start * 100) / _end.Start, "      " + topic.Title);
				footnoteTopics.Add(topic);
			}

			// ConvertRange runs in a second pass, only after every topic has been created and
			// converted.
			foreach (RTFTopic footnoteTopic in footnoteTopics)
			{
				footnoteTopic.ConvertRange();
			}

			this.ConvertMultiKeyFootnotes(range);
			return footnoteTopics;
		}

		/// <summary>
		/// Alias targets are first gathered into a separate list, so nothing is added to the topic
		/// while its LinkTags is still being enumerated.
		/// </summary>
		private void ConvertTopicAliases(RTFTopic rtfTopic)
		{
			ArrayList linkTags = new ArrayList();
			foreach (string key in rtfTopic.LinkTags)
			{
				if (_hpjProject.Aliases.Contains(key))
				{
					linkTags.AddRange((StringList)_hpjProject.Aliases[key]);
				}
			}
			if (linkTags.Count == 0)
			{
				return;
			}
			foreach (string tag in linkTags)
			{
				rtfTopic.AddLinkTag(tag);
			}
		}

		private void ConvertMultiKeyFootnotes(Word.Range range)
		{
			if (!_hpjProject.Options.ContainsKey("multikey"))
			{
				return;
			}

			// create string collection
			string multiKeyOptions = _hpjProject.Options["multikey"];
			if (multiKeyOptions == string.Empty)
			{
				return;
			}
			StringCollection multikeys = new StringCollection();
			// Each character of the multikey option is a separate footnote mark, so "KA" gives the
			// marks "K" and "A". Footnotes whose reference text equals one of them are deleted,
			// and deletion errors are ignored.
			foreach (char mk in multiKeyOptions)
			{
				multikeys.Add(mk.ToString());
			}

			// delete footnote references
			foreach (Word.Footnote footnote in range.Footnotes)
			{
				if (multikeys.Contains(C1.DocToHelp.Utils.WordUtils.GetRangeText(footnote.Reference)))
				{
					try
					{
						footnote.Delete();						
					}
					catch {}
				}
			}
		}

		/// <summary>
		/// Map keys are numeric context ids and values are topic tags. Only topics found in this
		/// file receive their ids.
		/// </summary>
		private void ConvertMap(RTFTopics rtfTopics)
		{
			Feedback(6);

			foreach (DictionaryEntry entry in _hpjProject.Map)
			{
				if (rtfTopics.Contains((string)entry.Value))
				{
					rtfTopics[(string)entry.Value].AddContextId((int)entry.Key);
				}
			}
		}

		/// <summary>
		/// The "contents" option names the default topic's tag, and only a topic in the current
		/// file is marked.
		/// </summary>
		private void ConvertDefaultTopic(RTFTopics rtfTopics)
		{
			if (!_hpjProject.Options.ContainsKey("contents"))
			{
				return;
			}

			string defaultTopic = _hpjProject.Options["contents"];
			if (rtfTopics.Contains(defaultTopic))
			{
				rtfTopics[defaultTopic].SetDefault();
			}
		}

		/// <summary>
		/// GetTitles gathers the topic start positions for each original style name. Paragraphs in
		/// a project style that are not topic titles are then moved to a non-topic variant of it.
		/// Styles of type 10 or 11 are skipped.
		/// </summary>
		private void ConvertTopicStyles(RTFTopics rtfTopics, Word.Range range)
		{
			Feedback(7);

			Hashtable titles = this.GetTitles(rtfTopics);

			foreach (D2HStyle style in _d2hProject.Styles)
			{
				if (style.Type == 10 || style.Type == 11)
				{
					continue;
				}

				// A style with no topic in this file keeps an empty list, so every paragraph found
				// in it is converted.
				ArrayList titleList = new ArrayList();
                object name = style.Name;
                
                if (titles.Contains(name))
                {
                    titleList = (ArrayList)titles[name];
                }
				this.ConvertNonTopics(range, name, titleList);
			}
		}

		/// <summary>
		/// Maps each topic's original style name to its topics' start positions. Two "Heading 1"
		/// topics at 0 and 840 give "Heading 1" → [0, 840]. As a side effect, each topic's style is
		/// registered or swapped through ConvertTopicStyle.
		/// </summary>
		private Hashtable GetTitles(RTFTopics rtfTopics)
		{
			Hashtable titles = new Hashtable();
			foreach (RTFTopic topic in rtfTopics)
			{
				string oldTitle = this.ConvertTopicStyle(topic);
				if (titles.Contains(oldTitle))
				{
					((ArrayList)titles[oldTitle]).Add(topic.Start);
				}
				else
				{
					ArrayList titleList = new ArrayList();
					titleList.Add(topic.Start);
					titles.Add(oldTitle, titleList);
				}
			}
			return titles;
		}

		/// <summary>
		/// A topic whose style name the project already knows adopts the project's instance;
		/// otherwise its own style is added. The returned name is read before any swap.
		/// </summary>
		private string ConvertTopicStyle(RTFTopic rtfTopic)
		{
            string name = rtfTopic.Style.Name;
            
            if (_d2hProject.Styles.Contains(name))
			{
                rtfTopic.Style = _d2hProject.Styles[name];
			}
			else
			{
                AddTopicStyle(rtfTopic.Style);
			}
            return name;
		}

		/// <summary>
		/// Any failure from AddStyle is replaced by an exception that names the style and drops the
		/// original error.
		/// </summary>
		private void AddTopicStyle(D2HStyle style)
		{
			try 
			{
				_d2hProject.AddStyle(style);
			} 
			catch 
			{
				throw new Exception(string.Format(RTFConst.Warning.ErrorCreateTopicStyle, style.Name));
			}
		}

		/// <summary>
		/// Returns at once when no finder is available. Each match whose first paragraph does not
		/// start a topic is restyled, and failures become warnings.
		/// </summary>
		private void ConvertNonTopics(Word.Range range, object style, ArrayList titles)
		{
			object topicStyle = null;
			Word.Range duplicateRange = range.Duplicate;
			duplicateRange.TextRetrievalMode.IncludeHiddenText = true;
			
            Word.Find finder = this.GetTitleFinder(duplicateRange, style);

            if (finder == null)
			{
				return;
			}

            while (finder.Execute(ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional))
			{
                // titles holds boxed ints, and ArrayList.Contains compares them by value against
                // this start position.
                if (!titles.Contains(duplicateRange.Paragraphs.First.Range.Start))
				{
					try
					{
                        if (topicStyle == null)
                        {
                            // The non-topic style is created lazily, on the first paragraph that
                            // needs it, and only once per call.
                            topicStyle = this.CreateNonTopicStyle(duplicateRange, style);
                        }
                        WordUtils.ChangeParagraphStyle(duplicateRange, topicStyle);
					}
					catch
					{
						_hpjProject.AddWarning(string.Format(RTFConst.Warning.ErrorChangeParagraphStyle, C1.DocToHelp.Utils.WordUtils.GetRangeText(duplicateRange).Trim()));
					}
				}
				// Collapsing onto the end of the match makes the next Execute resume after it.
				duplicateRange.Collapse(ref RTFConst.CollapseEnd);
			}
		}

		private object CreateNonTopicStyle(Word.Range range, object style)
		{
			// The new style is the original name plus the NonTopic suffix. AddStyle reuses an
			// existing paragraph style of that name and records the name in _styles.
			object styleName = (string)style + RTFConst.Style.NonTopic;
			return AddStyle(range.Paragraphs.First, styleName, _styles).NameLocal;
		}

		private void ConvertTopicTypes(RTFTopics rtfTopics)
		{
			// A topic whose paragraph begins at position 0 opens the document, so it is not marked
			// as mid-topic.
			if (rtfTopics.Count != 0 && rtfTopics[0].Paragraph.Range.Start == 0)
			{
				rtfTopics[0].TopicType.MidTopic = false;
            }

			foreach (RTFTopic topic in rtfTopics)
			{
                // Topics whose types produce the same key share one project TopicType. A new type
                // gets a unique name derived from "TopicType", and a registration failure is
                // rethrown with that name and the cause.
                var key = topic.TopicType.GenerateKey();
                if (_d2hProject.TopicTypes.Contains(key))
                {
                    topic.TopicType = (TopicType)_d2hProject.TopicTypes[key];
                }
                else
                {
                    var topicType = topic.TopicType;
                    topicType.Name = _d2hProject.GetUniqueTopicTypeName("TopicType");
                    try
                    {
                        _d2hProject.AddTopicType(key, topicType);
                    }
                    catch (Exception e)
                    {
                        throw new Exception(string.Format(RTFConst.Warning.ErrorCreateTopicType, topicType.Name, e.Message));
                    }
                }
			}
		}

		private void ConvertTopics(RTFTopics rtfTopics)
		{
			this.Feedback(8);

			// Topics are stored under the current file's Id before table-of-contents entries are
			// linked to them.
			_d2hProject.AddTopics(rtfTopics, _rtfFile.Id);

			if (_hpjProject.Contents != null)
			{
				this.ConvertTOCItems(_hpjProject.Contents.Items, rtfTopics);
			}
		}

		/// <summary>
		/// Walks the whole tree, including children of books and of unmatched items. A non-book
		/// entry whose Tag matches a topic in this file with a nonzero Id is linked to that topic.
		/// A title equal to the topic's is cleared to null. Otherwise the entry's title becomes the
		/// topic's contents title, but only when the topic has none yet.
		/// </summary>
		private void ConvertTOCItems(ArrayList tocItems, RTFTopics rtfTopics)
		{
			foreach (TOCItem tocItem in tocItems)
			{
				if (!tocItem.IsBook && rtfTopics.Contains(tocItem.Tag))
				{
					RTFTopic rtfTopic = rtfTopics[tocItem.Tag];
					if (rtfTopic.Id != 0)
					{
                        tocItem.Topic = rtfTopic.Id;
                        if (tocItem.Title.Equals(rtfTopic.Title))
                        {
                            tocItem.Title = null;
                        }
                        else if (rtfTopic.ContentsTitle == string.Empty)
                        {
                            rtfTopic.ContentsTitle = tocItem.Title;
                            _d2hProject.SetTopicContentsTitle(rtfTopic);
                        }
					}
				}
                if (tocItem.Children != null)
                {
                    this.ConvertTOCItems(tocItem.Children, rtfTopics);
                }
            }
		}

		private void BindToProject(Word.Document document)
		{
			BindToProject(document, _d2hProject);
		}

		internal static void BindToProject(Word.Document document, D2HProject d2hProject)
		{
			// C1HProject stores the project path relative to the document's folder. Fixed title,
			// byline and supertitle values follow.
			string path1 = GetRelativePath(d2hProject.FullName, document.Path);
			WordVariable.Write(document, "C1HProject", path1);
			WordVariable.Write(document, "C1HTitle", "Standard Template");
			WordVariable.Write(document, "C1HByLine", "By Example Corp");
			WordVariable.Write(document, "C1HSuperTitle", "Doc-To-Help");
		}

		/// <summary>
		/// Splits on ';', drops blank groups, escapes each group and joins them with '+'. "A; B;;"
		/// becomes SetEscape("A") + "+" + SetEscape("B"), and an empty list gives an empty string.
		/// </summary>
		internal static string ConvertGroups(string text, CHMConverter.IFeedback feedback)
		{
			return ConvertGroups(GroupsToArray(text, feedback));
		}

		internal static string ConvertGroups(ArrayList groups)
		{
			string text = string.Empty;
			foreach (string group in groups)
			{
				text += Decoder.SetEscape(group) + "+";
			}
			return text.TrimEnd("+".ToCharArray());
		}

		internal static string ConvertKeywords(string text, CHMConverter.IFeedback feedback)
		{
			return ConvertKeywords(KeywordsToArray(text, feedback));
		}

		/// <summary>
		/// Each entry is a comma-separated list of subkeys. Every subkey is escaped and
		/// comma-joined, and the entries are joined with '+'. ["a,b", "c"] gives "a,b+c" before
		/// escaping.
		/// </summary>
		internal static string ConvertKeywords(ArrayList keywords)
		{
			string text = string.Empty;
			foreach (string keyword in keywords)
			{
				foreach (string key in keyword.Split(",".ToCharArray()))
				{
					text += Decoder.SetEscape(key) + ",";
				}
				text = text.TrimEnd(",".ToCharArray()) + "+";
			}
			return text.TrimEnd("+".ToCharArray());
		}

		internal static string ConvertAttributes(string text)
		{
			return ConvertAttributes(ListToArray(text));
		}

		/// <summary>
		/// Each attribute gets the "Build:" prefix, so "x; y" becomes "Build:x+Build:y" before
		/// escaping.
		/// </summary>
		internal static string ConvertAttributes(ArrayList attributes)
		{
			string text = string.Empty;
			foreach (string attribute in attributes)
			{
				text += "Build:" + Decoder.SetEscape(attribute) + "+";
			}
			return text.TrimEnd("+".ToCharArray());
		}

		//Parses text to create an ArrayList from the list 
		internal static ArrayList ListToArray(string text)
		{
			ArrayList array = new ArrayList();
			// Splits on ';' only; blank items are dropped and the rest are trimmed.
			foreach (string item in text.Split(";".ToCharArray()))
			{
				string trim = item.Trim();
				if (trim != string.Empty)
				{
					array.Add(item.Trim());
				}
			}
			return array;
		}

		/// <summary>
		/// When feedback is given, a group over 255 characters is shortened through TruncateForDB
		/// and a warning quotes the untrimmed item. Without feedback, long groups are kept as they
		/// are.
		/// </summary>
		internal static ArrayList GroupsToArray(string text, CHMConverter.IFeedback feedback)
		{
			ArrayList array = new ArrayList();
			foreach (string item in text.Split(";".ToCharArray()))
			{
				string group = item.Trim();
				if (group == string.Empty)
				{
					continue;
				}

				if (feedback != null && group.Length > 255)
				{
					group = feedback.TruncateForDB(group);
					feedback.AddWarning(string.Format(RTFConst.Warning.TrancateGroup, item));
				}
				
				array.Add(group);
			}
			return array;
		}

		/// <summary>
		/// Each ';' item is split on RTFConst.IndexSeparators, and the trimmed, non-empty parts are
		/// rejoined with commas. Items with no parts left are dropped. With ':' as a separator,
		/// "a:b; c" gives ["a,b", "c"].
		/// </summary>
		internal static ArrayList KeywordsToArray(string text, CHMConverter.IFeedback feedback)
		{
			ArrayList list = ListToArray(text);
			ArrayList array = new ArrayList();

			// Add the standard separators, but do not clear the list
			char[] separators = new char[RTFConst.IndexSeparators.Count];
			RTFConst.IndexSeparators.CopyTo(separators);

			string toAdd;
			string[] keywords;
			string keyword;
			foreach (string item in list)
			{
				toAdd = string.Empty;
				keywords = item.Split(separators);
				foreach (string key in keywords)
				{
					keyword = key.Trim();
					if (keyword == string.Empty)
					{
						continue;
					}

					if (feedback != null && keyword.Length > 255)
					{
						keyword = feedback.TruncateForDB(keyword);
						feedback.AddWarning(string.Format(RTFConst.Warning.TrancateKeyword, key));
					}

					toAdd += "," + keyword;
				}
				if (toAdd != string.Empty)
				{
					// Each part was added with a leading comma, so only the first one has to be
					// trimmed off.
					array.Add(toAdd.TrimStart(",".ToCharArray()));
				}
			}
			return array;
		}

		//Replaces oldValue with newValue if it is not preceeded by "\"
		//Input: text corresponds to where the replacement takes place
		//Input: oldValue corresponds to the value to be replaced
		//Input: newValue corresponds to the new value
		//Output: text after replacements are made
        internal static string Replace(string text, string oldValue, string newValue)
        {
            // After a replacement, the search resumes past the inserted text, so a newValue that
            // contains oldValue is not replaced again. For "a+b\+c" with "+" → " ", the result is
            // "a b\+c".
            int position = 0;
            while ((position = text.IndexOf(oldValue, position)) != -1)
            {
                if (position == 0 || !text[position - 1].ToString().Equals(@"\"))
                {
                    text = Replace(text, oldValue, newValue, ref position);
                }
                else
                {
                    position += oldValue.Length;
                }
            }
            return text;
        }

		private static string Replace(string text, string oldValue, string newValue, ref int position)
		{
			text = text.Remove(position, oldValue.Length);
			text = text.Insert(position, newValue);
			position = position + newValue.Length;
			return text;
		}

		/// <summary>
		/// Returns path unchanged when relativeTo or path is empty, an empty string for a non-file
		/// URI, and path on any exception. A trailing separator makes the Uri treat relativeTo as a
		/// folder. "C:\p\proj.d2h" relative to "C:\p\docs" gives "..\proj.d2h".
		/// </summary>
		internal static string GetRelativePath(string path, string relativeTo)
		{
			try
			{
				if (relativeTo == null || relativeTo.Length == 0 || path.Length == 0)
				{
					return path;
				}

				Uri fromUri = new Uri(path, true);
				if (!fromUri.IsFile)
				{
                    return string.Empty;
				}

				string relativeToPath = relativeTo[relativeTo.Length - 1] == Path.DirectorySeparatorChar ? relativeTo : relativeTo + Path.DirectorySeparatorChar;
				Uri toUri = new Uri(relativeToPath, true);
				string relativePath = toUri.MakeRelative(fromUri);
				relativePath = relativePath.Replace('/', Path.DirectorySeparatorChar);

				return relativePath;
			}
			catch 
			{
				return path;
			}
		}

		//Gets the resource manager to access the resources in the RTFConverter project
		//Output: Resource Manager
		internal static ResourceManager GetResources()
		{
			// A new ResourceManager is built on every call, with this assembly and the
			// RTFConverter base name.
			return new ResourceManager("C1.DocToHelp.RTFConverter.RTFConverter", Assembly.GetExecutingAssembly());
		}
	}
}
