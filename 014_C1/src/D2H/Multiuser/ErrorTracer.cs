using System;
using System.Windows.Forms;

namespace C1.D2H.Multiuser
{
    /// <summary>
    /// Gives an operation progress bars, logging, message boxes and child dialogs.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	public interface ITrace
	{
        /// <summary>
        /// Common progress bar
        /// </summary>
        IOperationProgress CommonProgress { get; }
        /// <summary>
        /// Progress bar for files
        /// </summary>
        IOperationProgress FileProgress { get; }

        /// <summary>
        /// Write to log without newline
        /// </summary>
        /// <param name="str">String to write</param>
        /// <param name="LogLevel">Level</param>
        void Write(String str, LogLevel LogLevel);

        /// <summary>
        /// Write to log with newline in end
        /// </summary>
        /// <param name="str">String to write</param>
        /// <param name="LogLevel">Level</param>
        void WriteLine(String str, LogLevel LogLevel);

        /// <summary>
        /// return message box
        /// </summary>
        DialogResult MsgBox(string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton d);

        /// <summary>
        /// Show child version control dialog
        /// </summary>
        /// <param name="form">Dialog to show</param>
        DialogResult ShowChildDialog(Form form);

        /// <summary>
        /// Returns a proxy for a long-running operation, shown with the given caption.
        /// </summary>
        AsyncOperationProxy GetAsyncProxy(Object transport, string caption);

        /// <summary>
        /// Blocks or unblocks the UI for rollback while an operation runs.
        /// </summary>
        void BlockRollBackUI(bool block);
	}

    /// <summary>
    /// Status of operation
    /// </summary>
    public enum AsyncOperationStatus
    {
        /// <summary>
        /// Is succesfully
        /// </summary>
        Successfully,

        /// <summary>
        /// Is aborted
        /// </summary>
        Aborted,

        /// <summary>
        /// Is finished with errors
        /// </summary>
        HasErrors,

        /// <summary>
        /// Is in progress
        /// </summary>
        Unknown
    }

    /// <summary>
    /// A progress bar driven through Maximum, Position and PerformStep.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IOperationProgress
    {
        /// <summary>
        /// Step bar maximal value
        /// </summary>
        int Maximum { get; set; }

        /// <summary>
        /// Step bar current position
        /// </summary>
        int Position { get; set; }

        /// <summary>
        /// Increment position
        /// </summary>
        void PerformStep();
    }

    /// <summary>
    /// Common interface for classes, that support work with errors
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IError
    {
        /// <summary>
        /// true, if error stack not empty
        /// </summary>
        bool HasErrors();

        /// <summary>
        /// Get last error from stack
        /// </summary>
        Exception GetLastError();

        /// <summary>
        /// Get last error from stack and optional remove
        /// </summary>
        /// <param name="removeErrorFromStack">true, if last exception must be deleted from stack</param>
        Exception GetLastError(bool removeErrorFromStack);

        /// <summary>
        /// get last error and remove it from stack
        /// </summary>
        Exception PopError();

        /// <summary>
        /// Push error onto stack
        /// </summary>
        /// <param name="e">Error</param>
        void PushError(Exception e);
    }

    /// <summary>
    /// Common interface for classes, that support work with errors and logging
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IErrorTracer : ITrace, IError
    {
        /// <summary>
        /// Writes the last error to the log and returns it.
        /// </summary>
        Exception WriteLastError();

        /// <summary>
        /// Writes all errors on the stack to the log.
        /// </summary>
        void WriteErrors();
    }    

}
