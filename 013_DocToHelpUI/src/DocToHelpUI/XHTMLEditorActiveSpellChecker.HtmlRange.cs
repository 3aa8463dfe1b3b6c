/*
 * Pairs two MSHTML markup pointers, created from an IMarkupServices instance, into a start/end
 * range that the spell checker uses for words, selections and edited regions. The containment
 * tests compare pointer order with edges included. MoveTo repositions both ends, and Unposition
 * detaches them so the same object can be reused. Dispose releases both COM pointers. HRESULTs
 * from the pointer calls are stored in a field and never inspected.
 */
using System;
using C1.Win.C1Editor.Internal;
using C1.Win.C1Editor.Internal.HTML;


namespace DocToHelpUI
{
	internal partial class XHTMLEditorActiveSpellChecker
	{
        /// <summary>
        /// Holds html range represented by start and end markup pointers.
        /// </summary>
        private class HtmlRange : IDisposable
        {      
            public HtmlRange(IMarkupServices markupServices)
            {
                _hResult = markupServices.CreateMarkupPointer(out _start);
                _hResult = markupServices.CreateMarkupPointer(out _end);
            }

            public IMarkupPointer Start { get { return _start; } }
            public IMarkupPointer End { get { return _end; } }
            /// <summary>
            /// A range counts as positioned only when both pointers are placed; a range with one
            /// end set reports false.
            /// </summary>
            public bool IsPositioned { get { bool isPositioned1, isPositioned2; _start.IsPositioned(out isPositioned1); _end.IsPositioned(out isPositioned2); return isPositioned1 && isPositioned2; } }

            public void Unposition()
            {
                _hResult = _start.Unposition();
                _hResult = _end.Unposition();
            }

            /// <summary>
            /// True when the pointer lies between Start and End, edges included, so a pointer
            /// sitting exactly on either edge is contained.
            /// </summary>
            public bool IsContain(IMarkupPointer pointer)
            {
                bool start;
                Start.IsLeftOfOrEqualTo(pointer, out start);
                bool end;
                End.IsRightOfOrEqualTo(pointer, out end);
                return start && end;
            }

            /// <summary>
            /// Edges are inclusive, so a range contains an identical range and any range sharing
            /// its edges.
            /// </summary>
            public bool IsContain(HtmlRange range)
            {
                bool start;
                Start.IsLeftOfOrEqualTo(range.Start, out start);
                bool end;
                End.IsRightOfOrEqualTo(range.End, out end);
                return start && end;
            }

            public void MoveTo(HtmlRange range)
            {
                MoveTo(range.Start, range.End);
            }

            public void MoveTo(IMarkupPointer start, IMarkupPointer end)
            {
                _hResult = Start.MoveToPointer(start);
                _hResult = End.MoveToPointer(end);
            }

            #region IDisposable Members
            /// <summary>
            /// Only releases the pointers without unpositioning them, so the range must not be used
            /// after this call.
            /// </summary>
            public void Dispose()
            {
                Common.ReleaseComObject(_start);
                Common.ReleaseComObject(_end);
            }
            #endregion

            private IMarkupPointer _start;
            private IMarkupPointer _end;
            private int _hResult;
        }
	}
}
