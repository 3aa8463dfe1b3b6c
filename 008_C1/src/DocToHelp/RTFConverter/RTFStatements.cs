/*
 * Bundles a Word range, a statement type and a feedback sink so that a foreach over this object
 * hands all three to an RTFStatementEnumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Word = Microsoft.Office.Interop.Word;
using C1.DocToHelp.CHMConverter;

namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// Enumerable set of RTF statements of a given type in a Word range.
	/// </summary>
    internal class RTFStatements: IEnumerable
	{
        #region private fields
        Word.Range _range;
        RTFStatementType _type;
        IFeedback _feedback;
        #endregion
        #region constructors
        internal RTFStatements(Word.Range range, RTFStatementType type, IFeedback feedback)
		{
            _range = range;
            _type = type;
            _feedback = feedback;
		} 
        /// <summary>
        /// This is an explicit interface implementation, so callers reach it through foreach or an
        /// IEnumerable cast. Each call builds a separate enumerator over the same stored range.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new RTFStatementEnumerator(_range, _type, _feedback);
        }
        #endregion constructors
    }
}
