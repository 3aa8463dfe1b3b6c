namespace DocToHelpUI
{
	#region Using directives
	using System;
	using C1.Util;
	#endregion

	/// <summary>
	/// Represents errors during validation.
	/// </summary>
	public class ValidationException : Exception
	{
        /// <summary>
        /// This stores the name of the property that failed validation, so callers can point to the
        /// field that caused the error.
        /// </summary>
        private string _property;   // property, which caused exception
        private ValidationErrorType _type;

        /// <summary>
        /// Creates new instance of ValidationException.
        /// </summary>
        /// <param name="property">Property, which caused exception</param>
        /// <param name="message">Exception description</param>
        /// <param name="type">Exception type.</param>
        public ValidationException(string property, string message, ValidationErrorType type)
            : base(message)
        {
            this._type = type;
            this._property = property;
        }

        /// <summary>
        /// Property, that generates exception
        /// </summary>
        public string Property
        {
            get { return this._property; }
        }

        /// <summary>
        /// Gets type of validation error.
        /// </summary>
        public ValidationErrorType Type
        {
            get { return this._type; }
        }


	}
}
