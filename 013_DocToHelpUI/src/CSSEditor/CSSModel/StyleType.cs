/*
 * Bit flags for style kinds, with two ready-made combinations.
 */
using System;

namespace CSSEditor.CSSModel
{
	[Flags]
	public enum StyleType
	{
		Character					= 1 << 0,
		Paragraph					= 1 << 1,
		Table						= 1 << 2,
		List						= 1 << 3,
		Any							= 1 << 4,
		/// <summary>
		/// Value 15: every single kind except Any, which is 16.
		/// </summary>
		CharacterOrParagraph		= Character | Paragraph | Table | List,
		BlockTypes					= Paragraph | Table | List
	};
}
