using System;
using System.ComponentModel;

namespace C1.D2H.Sandcastle.Generation
{
    /// <summary>
    /// The frameworks versions.
    /// </summary>
    public enum FrameworkVersion
    {
        /// <summary>
        /// The 1.0 version of .NET Framework.
        /// </summary>
        v1_0,
        /// <summary>
        /// The 1.1 version of .NET Framework.
        /// </summary>
        v1_1,
        /// <summary>
        /// The 2.0 version of .NET Framework.
        /// </summary>
        v2_0,
        /// <summary>
        /// The Silverlight framework.
        /// </summary>
        Silverlight,
    }

    /// <summary>
    /// The assembly location type.
    /// </summary>
    public enum AssemblyLocationType
    {
        /// <summary>
        /// The location in the file system of the assembly.
        /// </summary>
        Path,
        /// <summary>
        /// The Global Assembly Catched name of the assembly.
        /// </summary>
        GAC,
    }

    /// <summary>
    /// The SDK codes syntax languages.
    /// </summary>
    [Flags]
    public enum LanguageSyntax
    {
        /// <summary>
        /// Microsoft C#.
        /// </summary>
        [Description("C#")]
        CSharp = 0x01,
        /// <summary>
        /// Microsoft Visual Basic.
        /// </summary>
        [Description("Visual Basic")]
        VisualBasic = CSharp << 1,
        /// <summary>
        /// Microsoft Visual C++.
        /// </summary>
        [Description("C++")]
        CPlusPlus = VisualBasic << 1,
        /// <summary>
        /// Microsoft J#.
        /// </summary>
        [Description("J#")]
        JSharp = CPlusPlus << 1,
        /// <summary>
        /// Microsoft JScript.
        /// </summary>
        [Description("JScript")]
        JScript = JSharp << 1,
        /// <summary>
        /// Extended Application Markup Language.
        /// </summary>
        [Description("XAML")]
        Xaml = JScript << 1,
        /// <summary>
        /// Microsoft ASP.NET.
        /// </summary>
        [Description("ASP.NET")]
        AspNet = Xaml << 1,
        /// <summary>
        /// JavaScript.
        /// </summary>
        [Description("JavaScript")]
        JavaScript = AspNet << 1,
    }

    /// <summary>
    /// The presentation style.
    /// <para/>
    /// Currently supported styles are: VS2005, Prototype.
    /// </summary>
    public enum PresentationStyle
    {
        /// <summary>The "Prototype" predefined style.</summary>
        Prototype,
        /// <summary>The "VS 2005" predefined style.</summary>
        VS2005,
        /// <summary>The "Hana" predefined style.</summary>
        Hana,
    }

    /// <summary>
    /// The code blocks filtering types.
    /// </summary>
    public enum ApiFilterTypes
    {
        /// <summary>
        /// The namespaces filter.
        /// </summary>
        Namespace,
        /// <summary>
        /// The type filter.
        /// </summary>
        Type,
        /// <summary>
        /// The member filter.
        /// </summary>
        Member,
    }

    /// <summary>
    /// The Sandcastle documentation external link type.
    /// </summary>
    public enum SdkLinkTypes
    {
        /// <summary>
        /// The link to external topics type is not specifyed.
        /// </summary>
        None,

        /// <summary>
        /// The link to the external index.
        /// </summary>
        Index,

        /// <summary>
        /// The local link to external documentation.
        /// </summary>
        Local,

        /// <summary>
        /// The Microsoft MSDN links.
        /// </summary>
        Msdn,
    }
}
