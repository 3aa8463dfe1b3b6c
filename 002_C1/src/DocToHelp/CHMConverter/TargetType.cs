namespace C1.DocToHelp.CHMConverter
{
	/// <summary>
	/// Types of the project's own rows in the targets table, beside the help targets (0 and up):
	/// the main settings and the reference of window settings.
	/// </summary>
	internal enum TargetType
	{
		Main = -1,
		COMWindowReference = -2
	}
}
