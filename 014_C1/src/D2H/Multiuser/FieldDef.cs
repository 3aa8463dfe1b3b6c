/*
 * Describes one table column: its name, type, and optional autoincrement, constant-value and
 * don't-write flags. Ordinal ties the definition to the slot that holds the field's value in each
 * row's values array, and other code sets it after construction.
 */
namespace C1.D2H.Multiuser
{
	using System;

	internal class FieldDef
	{
		private string _name;
		private FieldType _type;
		private bool _autoincrement;
		private object _constValue;
		private bool _dontWrite;

		private int _ordinal = -1; // ordinal in rows array, or -1 if it's new field

		internal FieldDef(string name, FieldType type)
		{
			_name = name;
			_type = type;
		}

		/// <summary>
		/// This form always makes an Integer field.
		/// </summary>
		internal FieldDef(string name, bool autoincrement)
		{
			_name = name;
			_type = FieldType.Integer;
			_autoincrement = autoincrement;
		}

		internal FieldDef(string name, FieldType type, object constValue)
		{
			_name = name;
			_type = type;
			_constValue = constValue;
		}

		internal FieldDef(string name, FieldType type, object constValue, bool dontWrite)
		{
			_name = name;
			_type = type;
			_constValue = constValue;
			_dontWrite = dontWrite;
		}

		internal string Name
		{
			get { return _name; }
		}

		internal FieldType Type
		{
			get { return _type; }
		}

		internal bool Autoincrement
		{
			get { return _autoincrement; }
		}

		/// <summary>
		/// Row reads and writes values[Ordinal] directly, so this must be set before any row uses
		/// the field. Indexing with -1 throws.
		/// </summary>
		internal int Ordinal
		{
			get { return _ordinal; }
			set { _ordinal = value; }
		}

		internal object ConstValue
		{
			get { return _constValue; }
		}

		internal bool DontWrite
		{
			get { return _dontWrite; }
		}
	}
}
