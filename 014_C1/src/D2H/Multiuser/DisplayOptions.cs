namespace C1.D2H.Multiuser
{
	/// <summary>
	/// Values for the showMsgBox argument of FileSynchronizer.WriteMessage: zero writes to the
	/// trace only, a positive value also shows a message box.
	/// </summary>
	internal static class DisplayOptions
	{
		internal const int None = 0;
		internal const int Information = 1;
		internal const int Error = 2;
	}
}
