using System;

namespace DocToHelpUI
{
	/// <summary>
	/// Wrapper class for one extender value: a named setting of a row of another table (its
	/// table, id and target), kept as a number or as text.
	/// </summary>
	public class D2HExtender : DataRowWrapper
	{
		public D2HExtender()
		{
		}

		public D2HExtender(SmartDataRow dr)
			: base(dr)
		{
		}

		public int ValueInt
		{
			get { return Convert.ToInt32(GetValue("number", 0)); }
			set { SetValue("number", value); }
		}

		public string ValueString
		{
			get { return (string)GetValue("value", string.Empty); }
			set { SetValue("value", value); }
		}
	}
}
