using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// Zero never fixes lists, so an unset value disables fixing.
    /// </summary>
    public enum FixListsConstants
    {
        // Fields
        d2hFixListsNever = 0,
        d2hFixListsAlways = 1,
        d2hFixListsWord2000 = 2
    }
}
