namespace DocToHelpUI
{
	/// <summary>
	/// Windows system error codes the program tells apart (Win32Exception.NativeErrorCode).
	/// </summary>
	internal static class Win32ErrorCodes
	{
		public const int ERROR_FILE_NOT_FOUND = 2;
	}
}
