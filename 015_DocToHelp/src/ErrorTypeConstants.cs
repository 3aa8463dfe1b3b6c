using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// Implicit values: Note 0, Warning 1, Severe 2, in rising severity.
    /// </summary>
    public enum ErrorTypeConstants
    {
        // Fields
        d2hErrorNote,
        d2hErrorWarning,
        d2hErrorSevere
    }
}
