/*
 * Enumerates the footnotes of a Word range as RTFFootnote objects, optionally keeping only one
 * footnote type, and applies each one to a topic. RTFFootnotes creates a fresh
 * RTFFootnoteEnumerator for each enumeration, and that enumerator wraps the range's Footnotes
 * enumerator. Each RTFFootnote classifies itself from its reference mark when it is constructed.
 * Convert then deletes the reference mark from the document and stores the footnote text in the
 * topic according to that type.
 */
using System;
using System.Collections;
using C1.DocToHelp;
using C1.DocToHelp.Utils;
using Word = Microsoft.Office.Interop.Word;

namespace C1.DocToHelp.RTFConverter
{
	internal class RTFFootnotes : IEnumerable
	{
		private Word.Range _range;
		private RTFFootnoteType _type;

		internal RTFFootnotes(Word.Range range)
		{
			// The value -1 means no type filter, so every footnote is yielded.
			_type = (RTFFootnoteType)(-1);
			_range = range;
		}

		internal RTFFootnotes(Word.Range range, RTFFootnoteType type)
		{
			_type = type;
			_range = range;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new RTFFootnoteEnumerator(_range, _type);
		}
	}
	
	internal class RTFFootnoteEnumerator : IEnumerator
	{
		private Word.Range _range;
		private RTFFootnoteType _type;
		private RTFFootnote _footnote;
		private IEnumerator _enumerator;

		internal RTFFootnoteEnumerator(Word.Range range)
		{
			_type = (RTFFootnoteType)(-1);
			_range = range;
			_footnote = null;
			_enumerator = _range.Footnotes.GetEnumerator();
		}

		internal RTFFootnoteEnumerator(Word.Range range, RTFFootnoteType type)
		{
			_type = type;
			_range = range;
			_footnote = null;
			_enumerator = range.Footnotes.GetEnumerator();
		}

		object IEnumerator.Current
		{
			get
			{
				return _footnote;
			}
		}

		bool IEnumerator.MoveNext()
		{
			if (!_enumerator.MoveNext())
				return false;
			// Enumeration ends at the first footnote whose reference starts after the range's end.
			// A reference that starts exactly at the end is still included.
			if (((Word.Footnote)_enumerator.Current).Reference.Start > _range.End)
				return false;
			RTFFootnote footnote = new RTFFootnote((Word.Footnote)_enumerator.Current);
			// A footnote of another type is skipped by recursing, with one nested call per skipped
			// footnote, until a match or the end is reached.
			if (_type != (RTFFootnoteType)(-1) && footnote.Type != _type)
				return ((IEnumerator)this).MoveNext();
			_footnote = footnote;
			return true;
		}

		void IEnumerator.Reset()
		{
			_footnote = null;
			_enumerator.Reset();
		}
	}

	internal class RTFFootnote
	{

		private Word.Footnote _footnote;
		private RTFFootnoteType _type;

		internal RTFFootnote(Word.Footnote footnote)
		{
			_footnote = footnote;
			Parse();
		}
		internal RTFFootnoteType Type
		{
			get
			{
				return _type;
			}
		}
		internal Word.Footnote Footnote
		{
			get
			{
				return _footnote;
			}
		}
		
		internal void Convert(RTFTopic rtfTopc)
		{
			// The text is read before the reference mark is deleted. Display title and window are
			// set only while they are still empty, so the first such footnote wins; the other
			// types accumulate.
			string text = WordUtils.GetRangeText(_footnote.Range).Trim();
			WordUtils.DeleteRange(_footnote.Reference);
			
			switch(_type)
			{
				case RTFFootnoteType.Browse:
					rtfTopc.TopicType.AutoNavigate = true;
					rtfTopc.Feedback.AddWarning(RTFConst.Warning.UnsupportedBrowseOrder);
					break;
				case RTFFootnoteType.DisplayTitle:
					if (rtfTopc.DisplayTitle == String.Empty)
						rtfTopc.DisplayTitle = text;
					break;
				case RTFFootnoteType.Window:
					if (rtfTopc.TopicType.Window == String.Empty)
						rtfTopc.TopicType.Window = text;
					break;
				case RTFFootnoteType.Macro:
					rtfTopc.Macros.AddRange(new Macros(text));
					break;
				case RTFFootnoteType.LinkTag:
					rtfTopc.AddLinkTag(text);
					break;
				case RTFFootnoteType.Attribute:
					rtfTopc.AddAttributes(text);
					break;
				case RTFFootnoteType.Group:
					rtfTopc.AddGroups(text);
					break;
				case RTFFootnoteType.Keyword:
					rtfTopc.AddKeywords(text);
					break;
			}
		}
		
		private void Parse()
		{
			// The mark is trimmed and lowercased, so K matches the same as k. Any other mark
			// leaves _type at its default value.
			string mark = WordUtils.GetRangeText(_footnote.Reference).Trim().ToLower();
			if (mark.Equals("#"))
			{
				_type = RTFFootnoteType.LinkTag;
				return;
			}
			if (mark.Equals("$"))
			{
				_type = RTFFootnoteType.DisplayTitle;
				return;
			}
			if (mark.Equals("k"))
			{
				_type = RTFFootnoteType.Keyword;
				return;
			}
			if (mark.Equals("a"))
			{
				_type = RTFFootnoteType.Group;
				return;
			}
			if (mark.Equals("+"))
			{
				_type = RTFFootnoteType.Browse;
				return;
			}
			if (mark.Equals(">"))
			{
				_type = RTFFootnoteType.Window;
				return;
			}
			if (mark.Equals("!"))
			{
				_type = RTFFootnoteType.Macro;
				return;
			}
			if (mark.Equals("*"))
			{
				_type = RTFFootnoteType.Attribute;
				return;
			}
		}
	}
}
