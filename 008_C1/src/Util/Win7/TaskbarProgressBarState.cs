/*
 * Taskbar progress states, each nonzero value a separate bit.
 */
namespace C1.Util.Win7
{
	internal enum TaskbarProgressBarState
	{
		NoProgress = 0,
		Indeterminate = 1,
		Normal = 2,
		Error = 4,
		Paused = 8
	}
}
