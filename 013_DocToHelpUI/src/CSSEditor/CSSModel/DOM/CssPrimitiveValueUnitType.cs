namespace CSSEditor.CSSModel.DOM
{
	/// <summary>
	/// The unit of a primitive CSS value, in the order of the DOM's CSSPrimitiveValue unit types.
	/// </summary>
	public enum CssPrimitiveValueUnitType
	{
		Unknown = 0,
		Number = 1,
		Percentage = 2,
		Ems = 3,
		Exs = 4,
		Px = 5,
		Cm = 6,
		Mm = 7,
		In = 8,
		Pt = 9,
		Pc = 10,
		Deg = 11,
		Rad = 12,
		Grad = 13,
		Ms = 14,
		S = 15,
		Hz = 16,
		KHz = 17,
		Dimension = 18,
		String = 19,
		Uri = 20,
		Ident = 21,
		Attr = 22,
		Counter = 23,
		Rect = 24,
		RgbColor = 25,
	}
}
