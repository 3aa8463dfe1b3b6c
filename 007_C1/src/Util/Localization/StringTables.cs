/*
 * Tests whether the given locale name begins with "ja" when asked to initialize tables.
 */
using System;
using System.Collections;

namespace C1.Util.Localization
{
	internal class StringTables
	{
		static internal void InitTables(Hashtable htGetStr, Hashtable htForms, string locale)
		{
			bool		isJap	= locale.StartsWith("ja");
		}
	}
}
