/*
 * Maps each ScriptStyles value to a display name and back: the name is the value's Description
 * attribute text, or else the member name. GetStyleNames lists the names in the order
 * Enum.GetValues returns. ParseStyle compares names ignoring case, so the first matching value
 * wins.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace C1.D2H.Sandcastle.Script
{
	/// <summary>
	/// The link style names of ScriptStyles: each value's Description.
	/// </summary>
	internal static class ScriptStylesTextUtil
	{
		public static string GetStyleName(ScriptStyles style)
		{
			FieldInfo field = typeof(ScriptStyles).GetField(style.ToString());
			DescriptionAttribute[] descriptions = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
			// A member without a Description is shown under its own name.
			return descriptions.Length > 0 ? descriptions[0].Description : style.ToString();
		}

		public static string[] GetStyleNames()
		{
			Array styles = Enum.GetValues(typeof(ScriptStyles));
			string[] names = new string[styles.Length];
			for (int i = 0; i < names.Length; i++)
				names[i] = GetStyleName((ScriptStyles)styles.GetValue(i));
			return names;
		}

		/// <summary>
		/// Finds the style whose name is the given one, ignoring case.
		/// </summary>
		public static bool ParseStyle(string styleName, out ScriptStyles style)
		{
			foreach (ScriptStyles item in Enum.GetValues(typeof(ScriptStyles)))
			{
				if (string.Equals(GetStyleName(item), styleName, StringComparison.OrdinalIgnoreCase))
				{
					style = item;
					return true;
				}
			}
			// On failure the out value is still set, to Namespace, so callers must check the
			// returned bool.
			style = ScriptStyles.Namespace;
			return false;
		}
	}
}
