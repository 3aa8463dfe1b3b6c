using System;

namespace C1.Util.IO
{
	/// <summary>
	/// Summary description for FileNameContainsDirectoryException.
	/// </summary>
	internal class FileNameContainsDirectoryException : ArgumentException
	{
		/// <summary>
		/// Signals that a file name argument contained a directory part.
		/// </summary>
		public FileNameContainsDirectoryException() : base()
		{
		}

	}
}
