namespace C1.D2H.RunTime
{
	/// <summary>
	/// Messages of the runtime.
	/// </summary>
	internal class Const
	{
		// {0} the HTML file, {1} the error.
		internal const string ErrorMessageConvertToXHTML = "Could not convert {0} to XHTML: {1}";
	}
}
