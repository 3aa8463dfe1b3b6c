using System;

namespace C1.Util.IO
{
	/// <summary>
	/// Summary description for PathIsNotAbsoluteException.
	/// </summary>
	internal class PathIsNotAbsoluteException : ArgumentException
	{
		/// <summary>
		/// Signals that a path argument had to be absolute.
		/// </summary>
		public PathIsNotAbsoluteException()
            : base()
		{
		}
	}
}
