namespace C1.Util.IO
{
	using System;

	/// <summary>
	/// Path is not absulute error. This exception is thrown when the path is not absolute e.g. "c:\temp\temp.txt".
	/// </summary>
	internal class PathIsNotAbsoluteException : ArgumentException
	{
		/// <summary>
		/// Instanciates a PathIsNotAbsoluteException.
		/// </summary>
		public PathIsNotAbsoluteException() : base() {}
	}

	/// <summary>
	/// File name contains directory error. This exception is thrown when a file name contains a directory e.g. "temp\temp.txt".
	/// </summary>
	internal class FileNameContainsDirectoryException : ArgumentException
	{
		/// <summary>
		/// Instanciates a FileNameContainsDirectory.
		/// </summary>
		public FileNameContainsDirectoryException() : base() {}
	}

	/// <summary>
	/// File name consists of dots error. This exception is thrown when the file name consists of dots e.g. "...".
	/// </summary>
	internal class FileNameConsistsOfDotsException : ArgumentException
	{
		/// <summary>
		/// Instanciates a FileNameConsistsOfDots exception.
		/// </summary>
		public FileNameConsistsOfDotsException() : base() {}
	}

	/// <summary>
	/// File name is device error. This exception is thrown when the file name is a device name e.g. "con".
	/// </summary>
	internal class FileNameIsDeviceException : ArgumentException
	{
		/// <summary>
		/// Instanciates a FileNameIsDevice exception.
		/// </summary>
		public FileNameIsDeviceException() : base() {}
	}

	/// <summary>
	/// File name is empty error. This exception is thrown when the file name is empty i.e. "".
	/// </summary>
	internal class FileNameIsEmptyException : ArgumentException
	{
		/// <summary>
		/// Instanciates a FileNameIsEmpty exception.
		/// </summary>
		public FileNameIsEmptyException() : base() {}
	}
}
