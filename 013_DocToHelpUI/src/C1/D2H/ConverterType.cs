namespace C1.D2H
{
	/// <summary>
	/// The kinds of help project that the main program converts into a project (Tools.ConvertToD2H).
	/// </summary>
	public enum ConverterType
	{
		WexTech,
		RoboHtml,
		HtmlHelp,
		RoboWord,
		WinHelp
	}
}
