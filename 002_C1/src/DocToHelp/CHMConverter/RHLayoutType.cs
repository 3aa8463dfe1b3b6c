/*
 * Layout kinds with numeric codes. Only Manual leads to a TOC import.
 */
using System.CodeDom.Compiler;
using C1.Util;

namespace C1.DocToHelp.CHMConverter
{
	internal enum RHLayoutType
	{
		WinHelp = 4,
		HTMLHelp = 5,
		WebHelp = 6,
		JavaHelp = 8,
		Manual = 13
	}
}
