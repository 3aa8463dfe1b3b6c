/*
 * Numbers three display targets 0 to 2, so a zeroed value means default.
 */
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    public enum DisplayInConstants
    {
        // Fields
        d2hDisplayInDefault = 0,
        d2hDisplayInDialog = 1,
        d2hDisplayInMenu = 2
    }
}
