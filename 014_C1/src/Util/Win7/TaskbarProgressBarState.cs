namespace C1.Util.Win7
{
    /// <summary>
    /// display states for the taskbar button progress indicator
    /// </summary>
    internal enum TaskbarProgressBarState
    {
        /// <summary>
        /// Values for the taskbar button's progress indicator.
        /// </summary>
        NoProgress = 0,
        Indeterminate = 1,
        Normal = 2,
        Error = 4,
        Paused = 8
    }
}
