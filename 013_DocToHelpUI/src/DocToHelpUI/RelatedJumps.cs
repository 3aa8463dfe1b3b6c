namespace DocToHelpUI
{
	/// <summary>
	/// A topic's own setting of the automatic related-topic links, as the build reads its
	/// "RelatedJumps" value: none set (the topic follows its style) or turned off (no related
	/// links, the build's "none").
	/// </summary>
	public enum RelatedJumps
	{
		Undefined = -1,
		Disabled = 0
	}
}
