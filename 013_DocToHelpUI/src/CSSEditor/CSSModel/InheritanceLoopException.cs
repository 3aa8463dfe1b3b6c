using System;

namespace CSSEditor.CSSModel
{
    /// <summary>
    /// The style sheets import each other: a sheet turns up again on its own chain of base sheets.
    /// </summary>
    public class InheritanceLoopException : CSSException
    {
        public InheritanceLoopException()
            : base(ExceptionMessages.InvalidDataException.InheritanceLoopDetected)
        {
        }
    }
}
