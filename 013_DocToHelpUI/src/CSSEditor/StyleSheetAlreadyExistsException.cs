/*
 * Defines an internal exception derived from CSSException, so any handler that catches
 * CSSException also catches it. It adds no state, and each constructor only passes its arguments
 * to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;
using CSSEditor.CSSModel;

namespace CSSEditor
{
    internal class StyleSheetAlreadyExistsException : CSSException
    {
        /// <summary>
        /// Deserialization constructor; it hands info and context to the protected CSSException
        /// constructor unchanged.
        /// </summary>
        protected StyleSheetAlreadyExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public StyleSheetAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public StyleSheetAlreadyExistsException(string message)
            : base(message)
        {
        }

        public StyleSheetAlreadyExistsException()
        {
        }
    }
}
