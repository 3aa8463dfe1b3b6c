using System;

namespace C1.Util
{
	/// <summary>
	/// D2H XmlParser error raising event
	/// </summary>
	internal class ErrorEventArgs : EventArgs
	{
      /// <summary>
      /// Construction function
      /// </summary>
      /// <param name="message">Error message from xmlparser with description</param>
      /// <remarks>
      /// DevNote: Call it into 'parser' function.
      /// </remarks>
		public ErrorEventArgs(string message)
		{
			// These constructors default to a Note that is not a style error.
			Initialize(message, ErrorType.Note, false);
		}
      /// <summary>
      /// Construction function
      /// </summary>
      /// <param name="message">Error message from xmlparser with description</param>
      /// <param name="isStyleError">
      /// true - error rised during styles parsing (no distinct info about
      /// error rised dring ct.xml parsing)
      /// </param>
      /// <remarks>
      /// DevNote: Call it into 'parser' function.
      /// </remarks>
		public ErrorEventArgs(string message, bool isStyleError)
		{
			Initialize(message, ErrorType.Note, isStyleError);
		}
		/// <summary>
		/// Construction function
		/// </summary>
		/// <param name="message">Error message from xmlparser with description</param>
      /// <param name="type">Message type</param>
		/// <remarks>
      /// Use this constructor to creat notice of warning message in entry function 'parser'.
      /// </remarks>
		public ErrorEventArgs(string message, ErrorType type)
		{
			Initialize(message, type, false);
		}
		/// <summary>
		/// Construction function
		/// </summary>
		/// <param name="message">Error message from xmlparser with description</param>
      /// <param name="type">Message type</param>
      /// <param name="isStyleError">
      /// true - error rised during styles parsing (no distinct info about
      /// error rised dring ct.xml parsing)
      /// </param>
		/// <remarks>
      /// Use this constructor to creat notice of warning message in entry function 'parser'.
      /// </remarks>
		public ErrorEventArgs(string message, ErrorType type, bool isStyleError)
		{
			Initialize(message, type, isStyleError);
		}
		#region Property
		/// <summary>
		/// Error message
		/// </summary>
		public string Message
		{
			get{ return _message;}
		}
		/// <summary>
		/// Style errors discrimination
		/// </summary>
		public bool IsStyleError
		{
            get { return _isStyleError; }
		}

		/// <summary>
		/// Message severity. It is Note unless given to the constructor.
		/// </summary>
		public ErrorType Type
		{
			get{return _type;}
		}
		#endregion
		#region Private
		/// <summary>
		/// Initialize properties
		/// </summary>
		/// <param name="message">error message</param>
      /// <param name="type">Message type</param>
		/// <param name="isStyleError">Style errors discrimination</param>
		private void Initialize(string message, ErrorType type, bool isStyleError)
		{
			// All constructors go through here, so the three fields are always set together and
			// never change afterwards.
			_type = type;
			_message = message;
			_isStyleError = isStyleError;
		}
		/// <summary>
		/// Error message
		/// </summary>
		private string _message;
		/// <summary>
		/// Style errors discrimination
		/// </summary>
		private bool _isStyleError;
		/// <summary>
		/// Cmd type
		/// </summary>
		private ErrorType _type;
		#endregion
	}
}
