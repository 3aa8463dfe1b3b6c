/*
 * A single CSS value, set or read as a float or a string under a unit type, or read as a counter,
 * rect or RGB color.
 */
namespace CSSEditor.CSSModel.DOM
{
	public interface ICssPrimitiveValue : ICssValue
	{
		CssPrimitiveValueUnitType GetPrimitiveType();
		void SetFloatValue(CssPrimitiveValueUnitType unitType, float floatValue);
		float GetFloatValue(CssPrimitiveValueUnitType unitType);
		void SetStringValue(CssPrimitiveValueUnitType stringType, string stringValue);
		string GetStringValue();
		ICounter GetCounterValue();
		IRect GetRectValue();
		IRGBColor GetRGBColorValue();
	}
}
