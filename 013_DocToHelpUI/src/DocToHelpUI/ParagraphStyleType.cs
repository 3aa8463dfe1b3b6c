namespace DocToHelpUI
{
	/// <summary>
	/// The kind of a paragraph style: an outline level (1 to 9, the style's level), body text
	/// (level 10), heading text (level 11) or other.
	/// </summary>
	public enum ParagraphStyleType
	{
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Level6,
		Level7,
		Level8,
		Level9,
		BodyText,
		HeadingText,
		Other
	}
}
