/*
 * Enumerates WinHelp hyperlinks in a Word range by pairing visible underlined text with the hidden
 * text directly after it: double underline for jumps, single for popups. RTFLinks only hands out a
 * fresh RTFLinkEnumerator for each enumeration. The enumerator keeps two ranges with separate Find
 * settings. Each MoveNext moves the text range past the previous hit and finds the next underlined
 * run. It then searches from that run's end to the paragraph end and accepts hidden text only if
 * it starts exactly where the run ends. Each accepted pair is wrapped in a new RTFLink.
 */
using System;
using System.Collections;
using C1.DocToHelp.CHMConverter;
using Word = Microsoft.Office.Interop.Word;
namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// Summary description for RTFLinks.
	/// </summary>
	internal class RTFLinks : IEnumerable
	{
		private Word.Range _range;
		private bool _popup;
		private IFeedback _feedback;
		public RTFLinks (Word.Range range, bool popup, IFeedback feedback)
		{
			_range = range;
			_popup = popup;
			_feedback = feedback;
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new RTFLinkEnumerator(_range, _popup, _feedback);
		}
	}

	internal class RTFLinkEnumerator : IEnumerator
	{
		private Word.Range _initialRange;
		private Word.Range _textRange;
		private Word.Range _targetRange;
		private Word.Find _textFinder;
		private Word.Find _targetFinder;
		private RTFLink _link;
		private bool _popup;
		private IFeedback _feedback;

		internal RTFLinkEnumerator (Word.Range range, bool popup, IFeedback feedback)
		{
			_link = null;
			_popup = popup;
			_feedback = feedback;

			_initialRange = range.Duplicate;
			InitializeTargetFinder(range);
			InitializeTextFinder(range);

		}

		#region IEnumerator Members

		object IEnumerator.Current
		{
			get
			{
				return _link;
			}
		}

		bool IEnumerator.MoveNext()
		{
			// The first call searches from the start of the range, and later calls from the end of
			// the previous link text.
			object direction = (_link != null) ?
			RTFConst.CollapseEnd : RTFConst.CollapseStart;

			while (true)
			{
				_textRange.Collapse(ref direction);
				int textStart = _textRange.End;

				// Find jump text
				if (!ExecuteFinder(_textFinder))
				{
					return false;
				}
				// A search that does not move forward ends the enumeration instead of returning
				// the same hit again.
				if (_textRange.End == textStart)
				{
					return false;
				}

				// Find target
				_targetRange.SetRange(_textRange.End, _textRange.Paragraphs.First.Range.End);

				if (ExecuteFinder(_targetFinder)
					&& _targetRange.Start == _textRange.End)
				{
					ExcludeFields(_targetFinder, _targetRange);
					break;
				}
				// Underlined text with no hidden text right after it is skipped by collapsing to
				// its end and searching again. If the target range starts where the text starts,
				// enumeration stops.
				if (_textRange.Start == _targetRange.Start)
				{
					return false;
				}
				direction = RTFConst.CollapseEnd;
			}

			_link = new RTFLink(_textRange, _targetRange, _popup, false, _feedback);
			return true;
		}

		/// <summary>
		/// Only the text range is rewound. The next MoveNext collapses it to its start because
		/// _link is null.
		/// </summary>
		void IEnumerator.Reset()
		{
			_link = null;
			_textRange.SetRange(_initialRange.Start, _initialRange.End);
		}

		#endregion

		internal void InitializeTargetFinder(Word.Range range)
		{
			_targetRange = range.Duplicate;
			// Field codes are excluded here but included for the text range.
			_targetRange.TextRetrievalMode.IncludeHiddenText = true;
			_targetRange.TextRetrievalMode.IncludeFieldCodes = false;

			_targetFinder = _targetRange.Find;
			_targetFinder.ClearFormatting();
			_targetFinder.Format = true;
			_targetFinder.Font.Hidden = Convert.ToInt32(true);
		}

		private void InitializeTextFinder(Word.Range range)
		{
			_textRange = range.Duplicate;
			_textRange.TextRetrievalMode.IncludeHiddenText = true;
			_textRange.TextRetrievalMode.IncludeFieldCodes = true;

			_textFinder = _textRange.Find;
			_textFinder.ClearFormatting();
			_textFinder.Format = true;
			_textFinder.Font.Hidden = Convert.ToInt32(false);

			if (_popup)
			{
				_textFinder.Font.Underline = Word.WdUnderline.wdUnderlineSingle;
			}
			else
			{
				_textFinder.Font.Underline = Word.WdUnderline.wdUnderlineDouble;
			}
		}

		private bool ExecuteFinder(Word.Find finder)
		{
			// Every argument is the optional placeholder, so the search uses only the settings
			// made on the finder.
			return finder.Execute(
				ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional, ref RTFConst.Optional,
				ref RTFConst.Optional);
		}
		/// <summary>
		/// Looks for more hidden text after the found target within the paragraph. If the gap holds
		/// nothing but characters 19 and 21, that text is copied to the end of the target and
		/// deleted from its old place. The range then spans both, and the step repeats. Otherwise,
		/// or on any exception, the range is put back to the original target.
		/// </summary>
		private void ExcludeFields(Word.Find finder, Word.Range range)
		{
			int rangeEnd = range.End;
			int rangeStart = range.Start;

			range.SetRange(rangeEnd, range.Paragraphs.First.Range.End);

			try
			{
				if (!ExecuteFinder(finder)
					|| (range.End == rangeEnd)
					|| (Utils.WordUtils.GetRangeText(range).Trim(" ".ToCharArray()) == string.Empty))
				{
					range.SetRange(rangeStart, rangeEnd);
					return;
				}
			}
			catch
			{
				range.SetRange(rangeStart, rangeEnd);
				return;
			}

			// Maybe a field inside
			Word.Range tested = range.Duplicate;
			tested.SetRange(rangeEnd, range.Start);

			string text = Utils.WordUtils.GetRangeText(tested);
			text = text.Replace(((char)19).ToString(), string.Empty);
			text = text.Replace(((char)21).ToString(), string.Empty);

			if (text != string.Empty)
			{
				range.SetRange(rangeStart, rangeEnd);
				return;
			}

			// Move link before field.
			tested.SetRange(rangeEnd, rangeEnd);
			tested.FormattedText = range.FormattedText;

			Utils.WordUtils.DeleteRange(range);
			range.SetRange(rangeStart, tested.End);
			ExcludeFields(finder, range);
		}
	}
}
