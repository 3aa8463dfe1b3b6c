using System.Runtime.InteropServices;

namespace C1.DocToHelp.CHMConverter
{
	/// <summary>
	/// Implements feedback for long time operations.
	/// </summary>
	[ComVisible(false)]
	public delegate void FeedbackProvider(int stage, int percentage, string message);
}
