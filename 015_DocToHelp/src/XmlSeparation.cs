namespace DocToHelp
{
    /// <summary>
    /// How a topic of an XML source document is separated. No caller names a value, so none are declared.
    /// </summary>
    public enum XmlSeparation
    {
    }
}
