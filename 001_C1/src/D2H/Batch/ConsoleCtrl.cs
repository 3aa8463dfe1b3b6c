using System;

namespace C1.D2H.Batch
{
	/// <summary>
	/// Tells the batch runner when its console is being closed (Ctrl+C, Ctrl+Break), so that it can end the
	/// process it started.
	/// </summary>
	public class ConsoleCtrl
	{
		public enum ConsoleEvent
		{
			CtrlC = 0,
			CtrlBreak = 1,
			CtrlClose = 2,
			CtrlLogoff = 5,
			CtrlShutdown = 6
		}

		public delegate void ControlEventHandler(ConsoleEvent consoleEvent);

		public event ControlEventHandler ControlEvent;

		public ConsoleCtrl()
		{
			Console.CancelKeyPress += new ConsoleCancelEventHandler(OnCancelKeyPress);
		}

		private void OnCancelKeyPress(object sender, ConsoleCancelEventArgs e)
		{
			if (ControlEvent != null)
				ControlEvent(e.SpecialKey == ConsoleSpecialKey.ControlBreak ? ConsoleEvent.CtrlBreak : ConsoleEvent.CtrlC);
		}
	}
}
