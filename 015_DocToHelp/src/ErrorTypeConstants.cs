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
        d2hErrorSevere,
        // The same three levels under the names the XML source plug-in logs with.
        c1Info = d2hErrorNote,
        c1Warning = d2hErrorWarning,
        c1Error = d2hErrorSevere,
        // The names the NetHelp runtime and its search index log with.
        mtError = d2hErrorSevere,
        errTypeWarning = d2hErrorWarning
    }
}
