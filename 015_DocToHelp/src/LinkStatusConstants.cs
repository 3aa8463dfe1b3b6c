namespace DocToHelp
{
    /// <summary>
    /// Status of a link, as Project.GetLinkStatus answers it. No caller names a value, so none are declared.
    /// </summary>
    public enum LinkStatusConstants
    {
    }
}
