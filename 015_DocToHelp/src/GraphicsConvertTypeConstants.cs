/*
 * Values are implicit, 0 to 4 in declaration order, so inserting or reordering members changes
 * every later number.
 */
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    public enum GraphicsConvertTypeConstants
    {
        // Fields
        d2hLeaveAsIs,
        d2hConvertToJPG,
        d2hConvertToJPGIfNeeded,
        d2hConvertToPNG,
        d2hConvertToPNGIfNeeded
    }
}
