/*
 * Declares an internal CSSException subtype that adds no members of its own, so code catching
 * CSSException handles it too. Every constructor here just forwards its arguments to the
 * corresponding base constructor.
 */
using System;
using System.Runtime.Serialization;
using CSSEditor.CSSModel;

namespace CSSEditor
{
    internal class UnknownPathFormatException : CSSException
    {
        /// <summary>
        /// Deserialization path; it passes info and context straight through to CSSException.
        /// </summary>
        protected UnknownPathFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public UnknownPathFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public UnknownPathFormatException(string message)
            : base(message)
        {
        }

        public UnknownPathFormatException()
        {
        }
    }
}
