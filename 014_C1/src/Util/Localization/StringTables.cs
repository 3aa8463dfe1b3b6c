/*
 * InitTables takes string and form tables plus a locale but leaves them unchanged, doing nothing.
 */
using System.Collections;
using System;
using System.Windows.Forms;

namespace C1.Util.Localization
{
	/// <summary>
	/// String tables initialization
	/// </summary>
	internal class StringTables
	{
		static internal void InitTables(Hashtable htGetStr, Hashtable htForms, string locale)
		{
		}
	}
}
