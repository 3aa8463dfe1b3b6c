namespace C1.D2H.XmlSource.Import.Xml
{
    /// <summary>
    /// Severity of a validation problem.
    /// </summary>
    public enum ValidationErrorLevel
    {
        /// <summary>
        /// Warning.
        /// </summary>
        Warning,
        /// <summary>
        /// Error.
        /// </summary>
        Error
    }
}
