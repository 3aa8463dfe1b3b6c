/*
 * Represents one WinHelp-style hyperlink in a Word document: visible link text plus the hidden
 * target text after it. The constructor reads the target, notes a leading '*' or '%' as kept
 * appearance, strips leading format characters and classifies the link in Parse. Plain targets
 * become topic or popup links. Targets starting with '!' are parsed as macros: one recognised
 * jump, popup, group or keyword macro maps to that link type, and anything else stays a macro.
 * Convert then rewrites the document according to the type.
 */
using System;
using C1.Util;
using C1.DocToHelp.CHMConverter;
using C1.DocToHelp.Utils;
using Word = Microsoft.Office.Interop.Word;
namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// Summary description for RTFLink.
	/// </summary>
	internal partial class RTFLink
	{
		private bool _popup;
		private bool _button;
		private bool _appearance;
		private IFeedback _feedback;

		private string _info = string.Empty;
		private string _link = string.Empty;
		private string _window = string.Empty;
		private string _originalText = string.Empty;

		private Word.Range _text;
		private Word.Range _target;
		private RTFLinkType _type;

		internal RTFLink (Word.Range text, Word.Range target, bool popup, bool button, IFeedback feedback)
		{
			_popup = popup;
			_button = button;
			_feedback = feedback;

			// Duplicates give this link its own range objects, so moving the caller's ranges
			// afterwards does not move these.
			_text = text.Duplicate;
			_target = target.Duplicate;
			_originalText = Utils.WordUtils.GetRangeText(_text);

			string targetText = Utils.WordUtils.GetRangeText(_target);

			// Either prefix selects the Appearance style variants in Convert.
			if (targetText.StartsWith('*'.ToString()))
			{
				_appearance = true;
			}
			else if (targetText.StartsWith('%'.ToString()))
			{
				_appearance = true;
			}
			_info = targetText.TrimStart(RTFConst.RTFAttribute.RemoveLinkFormat);
			Parse();
		}
		internal int Start
		{
			get { return _target.Start; }
		}
		internal string OriginalText
		{
			get { return _originalText; }
		}
		private void Parse()
		{
			if (_info == string.Empty)
			{
				_type = RTFLinkType.None;
				return;
			}

			// A target starting with '|' gets type None, and Convert then leaves it alone.
			if (_info.StartsWith("|"))
			{
				_type = RTFLinkType.None;
				return;
			}
			if (!_info.StartsWith('!'.ToString()))
			{
				ParseTopicLink();
				return;
			}

			ParseMacrosLink();
		}
		private void ParseMacrosLink()
		{
			Macros macros = new Macros(_info.TrimStart('!'));
			macros.Exclude(Macros.RHMacors);

			// After the macros in Macros.RHMacors are excluded, any count other than exactly one
			// is kept as a macro comment.
			if (macros.Count != 1)
			{
				ParseMacros(macros);
				return;
			}

			// Common Link
			if (macros[0].IsJumpLink)
			{
				ParseJumpLink(macros[0]);
				return;
			}

			// Popup Link
			if (macros[0].IsPopupLink)
			{
				ParsePopupLink(macros[0]);
				return;
			}

			// Group Link
			if (macros[0].IsGroupLink)
			{
				ParseGroupLink(macros[0]);
				return;
			}

			// Keyword Link
			if (macros[0].IsKeywordLink)
			{
				ParseKeywordLink(macros[0]);
				return;
			}

			// Keyword Jump
			if (macros[0].IsKeywordJump)
			{
				ParseKeywordJump(macros[0]);
				return;
			}
			ParseMacros(macros);
		}
		private void ParseMacros(Macros macros)
		{
			_type = RTFLinkType.Macro;
			_link = macros.ToString();
		}
		private void ParseTopicLink()
		{
			_type = (_popup) ? RTFLinkType.PopupLink : RTFLinkType.TopicLink;

			// The target reads tag>window, with optional '@' parts that are dropped. For example,
			// 'intro>main' gives link 'intro' and window 'main'.
			string[] properties = _info.Split('>');
			_link = Decoder.SetEscape(properties[0].Split('@')[0]);

			if (properties.Length > 1)
			{
				_window = Decoder.SetEscape(properties[1].Split('@')[0]);
			}
		}
		private void ParseJumpLink(Macro macro)
		{
			_type = RTFLinkType.TopicLink;
			ParseIDLink(macro, true);
		}
		private void ParsePopupLink(Macro macro)
		{
			_popup = true;
			_type = RTFLinkType.PopupLink;
			ParseIDLink(macro, false);
		}
		private void ParseGroupLink(Macro macro)
		{
			_type = RTFLinkType.GroupLink;
			ParseDynamicLink(macro);
			_link = RTFConverter.ConvertGroups(_link, _feedback);

		}
		private void ParseKeywordLink(Macro macro)
		{
			_type = RTFLinkType.KeywordLink;
			ParseDynamicLink(macro);
			_link = RTFConverter.ConvertKeywords(_link, _feedback);
		}
		private void ParseKeywordJump(Macro macro)
		{
			_type = RTFLinkType.KeywordLink;
			ParseIDLink(macro, false);
			_link = RTFConverter.ConvertKeywords(_link, _feedback);
		}
		private void ParseIDLink(Macro macro, bool window)
		{
			// With one parameter, that parameter is the topic. With more, the second is the topic
			// and the first may carry a window after '>'.
			int index = (macro.Parameters.Length == 1) ? 0 : 1;
			_link = Decoder.SetEscape(macro.Parameters[index].GetValue(true).Trim());

			if (!window || (index == 0))
			{
				return;
			}

			string[] pos = macro.Parameters[0].GetValue(true).Split('>');

			if (pos.Length > 1)
			{
				_window = Decoder.SetEscape(pos[1].Trim());
			}
		}
		private void ParseDynamicLink(Macro macro)
		{
			_link = macro.Parameters[0].GetValue(true).Trim();
			// A window is read only when a fourth parameter exists.
			if (macro.Parameters.Length >= 4)
			{
				_window = Decoder.SetEscape(macro.Parameters[3].GetValue(true).Trim());
			}
		}
		internal RTFLinkType Type
		{
			get { return _type; }
		}
		/// <summary>
		/// Topic and popup links are written in the '|tag=' form, group links as '|group=' and
		/// keyword links as '|keyword='. Each uses its style or the Appearance variant. A Macro
		/// link becomes a Word comment, and None changes nothing.
		/// </summary>
		internal void Convert()
		{
			object style = null;
			switch (_type)
			{
				case RTFLinkType.TopicLink:
					style = (_appearance) ?
						RTFConst.Style.C1HJumpAppearance :
						RTFConst.Style.C1HJump;

					ConvertToText("|tag=", style);
					break;
				case RTFLinkType.PopupLink:
					style = (_appearance) ?
						RTFConst.Style.C1HPopupAppearance :
						RTFConst.Style.C1HPopup;

					ConvertToText("|tag=", style);
					break;
				case RTFLinkType.GroupLink:
					style = (_appearance) ?
						RTFConst.Style.C1HGroupLinkAppearance :
						RTFConst.Style.C1HGroupLink;

					ConvertToText("|group=", style);
					break;
				case RTFLinkType.KeywordLink:
					style = (_appearance) ?
						RTFConst.Style.C1HKeywordLinkAppearance :
						RTFConst.Style.C1HKeywordLink;

					ConvertToText("|keyword=", style);
					break;
				case RTFLinkType.Macro:
					ConvertToComment();
					break;
			}
		}
		/// <summary>
		/// Removes the hidden target and the underline, and resets the font unless appearance was
		/// requested. Only a non-empty macro text gets a comment.
		/// </summary>
		private void ConvertToComment()
		{
			WordUtils.DeleteRange(_target);

			_text.Font.Underline = Word.WdUnderline.wdUnderlineNone;
			if (!_appearance)
			{
				_text.Font.Reset();
			}

			if (_link == string.Empty)
			{
				return;
			}

			Word.Comment comment = AddComment(_text, "WinHelp Macro", "Macro");
			WriteComment(comment, _link);
		}

		/// <summary>
		/// Word takes a comment's author from the application's user name and initials, so these
		/// are swapped in for the Add call and then restored.
		/// </summary>
		private Word.Comment AddComment(Word.Range range, string author, string initials)
		{
			Word.Application app = range.Application;

			string saveUserName = app.UserName;
			string saveUserInitials = app.UserInitials;

			app.UserName = author;
			app.UserInitials = initials;

			object text = string.Empty;

			Word.Comment comment = range.Comments.Add(range, ref text);

			app.UserName = saveUserName;
			app.UserInitials = saveUserInitials;

			return comment;
		}
		private bool WriteComment(Word.Comment comment, string text)
		{
			Word.Range commentRange = comment.Range;

			// If setting the text throws, the comment range is cleared and the text set again.
			// False is returned only when both attempts fail.
			try
			{
				commentRange.Text = text;
				return true;
			}
			catch
			{
				try
				{
					// Windows 2000 (9.0)
					WordUtils.DeleteRange(commentRange);
					commentRange.Text = text;
					return true;
				}
				catch				
				{
					return false;
				}
			}
		}

	}
}
