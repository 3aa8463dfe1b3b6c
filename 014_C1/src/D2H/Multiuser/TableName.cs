/*
 * Names of project data tables, with Unknown as the first member, value 0.
 */
using System;

namespace C1.D2H.Multiuser
{
	internal enum TableName
	{
		Unknown,
		Files,
		Topics,
		Styles,
		Windows,
		Scripts,
		Assoc,
		Attributes,
		Attrmap,
		Groups,
		Index,
		Jumps,
		Keywords,
		Map,
		Related,
		Targets,
		Toc,
		Extender
	}
}
