using System;
using System.Runtime.Serialization;

namespace CSSEditor.CSSModel
{
    /// <summary>
    /// The exception that is thrown when <see cref="CSSEditor" /> err and cannot continue to work.
    /// </summary>
    public class CSSException : Exception
    {
        #region Class constructor methods.

        public CSSException()
        {
        }

        public CSSException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original failure as InnerException, so a handler catching CSSException can
        /// still report the underlying cause.
        /// </summary>
        public CSSException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected CSSException(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion Class constructor methods.
    }
}
