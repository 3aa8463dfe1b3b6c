/*
 * Numbers three condition modes 0 to 2, so default(ConditionalTextConstants) is keep.
 */
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    public enum ConditionalTextConstants
    {
        // Fields
        d2hConditionKeep = 0,
        d2hConditionRemove = 1,
        d2hConditionPassthrough = 2
    }
}
