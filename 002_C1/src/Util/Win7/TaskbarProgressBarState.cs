/*
 * Taskbar progress states. NoProgress is zero and each other state is a single bit.
 */
namespace C1.Util.Win7
{
	internal enum TaskbarProgressBarState
	{
		NoProgress    = 0,
		Indeterminate = 0x1,
		Normal        = 0x2,
		Error         = 0x4,
		Paused        = 0x8,
	}
}
