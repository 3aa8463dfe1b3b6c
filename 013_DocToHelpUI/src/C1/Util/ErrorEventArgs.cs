/*
 * Carries a diagnostic message through an event, together with its ErrorType kind and a flag
 * marking it as a style error. All three values are set once through Initialize in the constructor
 * and are only read afterward.
 */
#region Imports

using System;

#endregion

namespace C1.Util
{
    internal class ErrorEventArgs : EventArgs
    {
        private String _message;
        private bool _isStyleError;
        private ErrorType _type;
        #region Constructor
        /// <summary>
        /// Overloads that omit the kind use ErrorType.Note, and those that omit the flag use false;
        /// all of them route through Initialize, so a new field only needs assigning there.
        /// </summary>
        public ErrorEventArgs(String message)
        {
            Initialize(message, ErrorType.Note, false);
        }

        public ErrorEventArgs(String message, bool isStyleError)
        {
            Initialize(message, ErrorType.Note, isStyleError);
        }

        public ErrorEventArgs(String message, ErrorType type)
        {
            Initialize(message, type, false);
        }

        public ErrorEventArgs(String message, ErrorType type, bool isStyleError)
        {
            Initialize(message, type, isStyleError);
        }

        #endregion

        #region Public Members

        public String Message
        {
            get { return _message; }
        }

        public bool IsStyleError
        {
            get { return _isStyleError; }
        }

        public ErrorType Type
        {
            get { return _type; }
        }
        #endregion

        private void Initialize(String message, ErrorType type, bool isStyleError)
        {
            _type = type;
            _message = message;
            _isStyleError = isStyleError;
        }
    }
}
