/*
 * Internal enums for the style editor: property state, editor and grid modes, preview kinds,
 * length units and spin-button direction.
 */
namespace CSSEditor
{
	internal enum InheritedStylePropertyStateBoxState
	{
		None,
		Specified,
		Inherited,
		Overridden
	}

	internal enum StyleEditorMode
	{
		EditExisting,
		CreateNew,
		CreateNewViaAdHoc,
		CreateNewTag,
		OverrideStyle,
		View
	}

	internal enum StyleGridDisplayMode
	{
		StyleInheritance,
		StyleGrouping,
		PlainView
	};

	internal enum StyleGridMode
	{
		StyleList,
		EditCSS,
		Formatting
	}

	internal enum PreviewType
	{
		SingleLine,
		Paragraph,
		List
	}

	internal enum UnitType
	{
		pt,
		px,
		cm,
		mm,
		/// <summary>
		/// The @ lets the keyword in serve as a member name.
		/// </summary>
		@in,
		pc,
		em,
		ex,
		Percentage
	}

	internal enum UpDownButtonType
	{
		Up,
		Down
	}
}
