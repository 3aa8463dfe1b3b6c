namespace DocToHelp
{
    /// <summary>
    /// Window type of a link, as Project.GetWindowType answers it. No caller names a value, so none are declared.
    /// </summary>
    public enum WindowTypeConstants
    {
    }
}
