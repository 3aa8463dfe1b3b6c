using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// The VarType a property is read with (HelpTarget.Properties, Project.Properties): the
    /// VARIANT type numbers, as the callers pass them (8 a string, 11 a boolean, 2 a short).
    /// </summary>
    public enum PropertyTypeConstants : short
    {
        // Fields
        ptString = 8
    }
}
