/*
 * Value types a field can hold: integer, short, bool or string.
 */
using System;

namespace C1.D2H.Multiuser
{
	internal enum FieldType
	{
		Integer,
		Short,
		Bool,
		String
	}
}
