namespace DocToHelp
{
    /// <summary>
    /// Link kinds are negative, counting down from Jump at -1; zero means the link is for the
    /// index only.
    /// </summary>
    public enum LinkTypeConstants
    {
        // Fields
        d2hLinkIndexOnly = 0,
        d2hLinkJump = -1,
        d2hLinkPopup = -2,
        d2hLinkGroup = -3,
        d2hLinkKeyword = -4,
        d2hLinkDefault = -5,
        d2hLinkGlossaryTerm = -6
    }
}
