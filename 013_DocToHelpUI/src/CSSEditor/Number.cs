using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CSSEditor
{
	/// <summary>
	/// A CSS length: a number and its unit, as in "12pt" or "50%". A number without a unit is in px.
	/// </summary>
	internal class Number
	{
		private static readonly Regex _rxNumber = new Regex(@"^\s*([-+]?(?:\d+(?:\.\d*)?|\.\d+))\s*(pt|px|cm|mm|in|pc|em|ex|%)?\s*$", RegexOptions.IgnoreCase);

		public Number(double value, UnitType unit)
		{
			Value = value;
			Unit = unit;
		}

		public double Value { get; set; }

		public UnitType Unit { get; set; }

		/// <summary>
		/// Reads a length; anything else (auto, normal, an empty string) throws FormatException.
		/// </summary>
		public static Number Parse(string text)
		{
			Number number;
			if (!TryParse(text, UnitType.px, out number))
			{
				throw new FormatException(text);
			}
			return number;
		}

		public static bool TryParse(string text, UnitType defaultUnit, out Number number)
		{
			number = null;
			Match m = text != null ? _rxNumber.Match(text) : Match.Empty;
			if (!m.Success)
			{
				return false;
			}
			UnitType unit = defaultUnit;
			string unitText = m.Groups[2].Value.ToLowerInvariant();
			if (unitText == "%")
			{
				unit = UnitType.Percentage;
			}
			else if (unitText.Length > 0)
			{
				unit = (UnitType)Enum.Parse(typeof(UnitType), unitText);
			}
			number = new Number(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), unit);
			return true;
		}

		public static string UnitToString(UnitType unit)
		{
			return unit == UnitType.Percentage ? "%" : unit.ToString();
		}

		public override string ToString()
		{
			return Value.ToString(CultureInfo.InvariantCulture) + UnitToString(Unit);
		}
	}
}
