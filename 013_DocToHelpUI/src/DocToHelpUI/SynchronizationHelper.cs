using System;
using System.Threading;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The UI thread's synchronization context and a control of that thread, recorded once when
	/// the editor ribbon is set up, for work that has to come back to the UI thread.
	/// </summary>
	internal static class SynchronizationHelper
	{
		public static SynchronizationContext WindowSynchronizationContext { get; set; }

		public static Control SynchronizationControl { get; set; }
	}
}
