namespace DocToHelp
{
    /// <summary>
    /// Platform of a help target. The numbers are those of the XML source plug-in's OutputType,
    /// which casts a target's platform to it: 1 NetHelp (generic HTML, the web), 2 HTML Help,
    /// 5 JavaHelp.
    /// </summary>
    public enum PlatformConstants
    {
        // Fields
        plGenericHTML = 1,
        WEB = 1,
        plMicrosoftHtmlHelp = 2,
        plJavaHelp = 5
    }
}
