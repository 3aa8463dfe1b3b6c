using System;
using System.Collections;

using Word = Microsoft.Office.Interop.Word;
using C1.DocToHelp.Utils;

namespace C1.DocToHelp.RTFConverter
{
	internal partial class RTFConverter
	{
		/// <summary>
		/// The character styles the converted text is marked with: links, hidden topic properties,
		/// keywords, groups and conditions.
		/// </summary>
		private static object[] D2HCharacterStyles =
		{
			RTFConst.Style.C1HJump, RTFConst.Style.C1HPopup, RTFConst.Style.C1HGroupLink, RTFConst.Style.C1HKeywordLink,
			RTFConst.Style.C1HJumpAppearance, RTFConst.Style.C1HPopupAppearance, RTFConst.Style.C1HGroupLinkAppearance,
			RTFConst.Style.C1HKeywordLinkAppearance, RTFConst.Style.C1HTopicProperties, RTFConst.Style.C1HContentsTitle,
			RTFConst.Style.C1HContextId, RTFConst.Style.C1HLinkTagInvisible, RTFConst.Style.C1HGroupInvisible,
			RTFConst.Style.C1HIndexInvisible, RTFConst.Style.C1HConditional
		};

		/// <summary>
		/// Opens the copied document in the word processor and gives it the D2HML styles
		/// ("Changing template" step); the names of its styles are kept for the topics.
		/// </summary>
		private Word.Document Open(Word.Application word, object fileName)
		{
			this.Feedback((int)RTFConst.Log.Step.ChangeTemplate);
			object visible = false;
			Word.Document document = word.Documents.Open(ref fileName, ref RTFConst.False, ref RTFConst.False, ref RTFConst.False,
				ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional, ref RTFConst.Optional, ref visible, ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional, ref RTFConst.Optional);
			CopyD2HMLStyles(word, document.FullName, _hpjProject);
			_styles = CreateD2HStyles(document, _hpjProject);
			return document;
		}

		/// <summary>
		/// Keeps the end of the text: the progress of the later steps is measured against it.
		/// </summary>
		private void ConvertEnd(Word.Range range)
		{
			_end = range.Duplicate;
			_end.Collapse(ref RTFConst.CollapseEnd);
		}

		/// <summary>
		/// A finder of the paragraphs in the given style, or null when the document has no such
		/// style.
		/// </summary>
		private Word.Find GetTitleFinder(Word.Range range, object style)
		{
			try
			{
				((Word.Document)range.Parent).Styles.Item(ref style);
			}
			catch
			{
				return null;
			}

			Word.Find finder = range.Find;
			finder.ClearFormatting();
			finder.Style = style;
			finder.Text = string.Empty;
			finder.Format = true;
			finder.Forward = true;
			finder.Wrap = Word.WdFindWrap.wdFindStop;
			return finder;
		}

		private static ArrayList CreateD2HCharacterStyles(Word.Document document)
		{
			ArrayList styles = new ArrayList();
			foreach (Word.Style style in document.Styles)
			{
				if (style.Type == Word.WdStyleType.wdStyleTypeCharacter)
				{
					styles.Add(style.NameLocal);
				}
			}

			ArrayList created = new ArrayList();
			foreach (object name in D2HCharacterStyles)
			{
				if (!styles.Contains(name))
				{
					AddStyle(document, name, RTFConst.CharacterStyleType, created);
				}
			}
			return created;
		}

		/// <summary>
		/// Adds a paragraph style based on another one; a style that can't be made is a warning
		/// when there is feedback, otherwise it is left out.
		/// </summary>
		private static void CreateParagraphStyle(Word.Range range, object name, object baseStyle, object nextStyle, object keepWithNext, CHMConverter.IFeedback feedback, ArrayList styles)
		{
			Word.Document document = (Word.Document)range.Parent;
			try
			{
				Word.Style style = AddStyle(document, name, RTFConst.ParagraphStyleType, styles);
				style.BaseStyle = baseStyle;
				style.NextParagraphStyle = nextStyle == null ? name : nextStyle;
				if (keepWithNext != null)
				{
					style.ParagraphFormat.KeepWithNext = (int)keepWithNext;
				}
			}
			catch (Exception exception)
			{
				if (feedback != null)
				{
					feedback.AddWarning(string.Format(RTFConst.Warning.ErrorAddD2HStyle, name, document.Name) + " " + exception.Message);
				}
			}
		}
	}
}
