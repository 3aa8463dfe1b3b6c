using System;
using C1.D2H;
using C1.Util;
using Decoder = C1.Util.Decoder;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// An attribute condition "name:value". The first separator that is not escaped splits it;
	/// escapes are cleared from both parts. A text without separator, name or value throws.
	/// </summary>
	internal class AttributeInfo
	{
		private string _name;
		private string _value;

		public AttributeInfo(string text)
		{
			string[] parts = Decoder.SplitProperty(text.Trim(), ':');
			if (parts.Length != 2)
				throw new FormatException(string.Format(D2HConst.InvalidAttributeFormat, text));
			_name = Decoder.ClearEscape(parts[0]).Trim();
			_value = Decoder.ClearEscape(parts[1]).Trim();
			if (_name.Length == 0)
				throw new FormatException(string.Format(D2HConst.EmptyAttributeName, text));
			if (_value.Length == 0)
				throw new FormatException(string.Format(D2HConst.EmptyAttributeValue, text));
		}

		public string Name
		{
			get { return _name; }
		}

		public string Value
		{
			get { return _value; }
		}
	}
}
