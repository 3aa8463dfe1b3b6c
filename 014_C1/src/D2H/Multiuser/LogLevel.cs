using System.Windows.Forms;

namespace C1.D2H.Multiuser
{
    /// <summary>
    /// Messages log levels
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Information message
        /// </summary>
        Info,

        /// <summary>
        /// Error message
        /// </summary>
        Error,

        /// <summary>
        /// Warning messages
        /// </summary>
        Exclamation,

        /// <summary>
        /// Logged only, never shown
        /// </summary>
        Silent
    }
}
