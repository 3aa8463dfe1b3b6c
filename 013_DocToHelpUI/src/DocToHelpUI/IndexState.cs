using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// How many of the selected topics hold a group or keyword: all of them (checked), some
	/// (indeterminate) or none (unchecked).
	/// </summary>
	internal class IndexState
	{
		private string _name;
		private int _total;
		private int _count;
		private bool _enabled = true;

		public IndexState(string name, int total)
		{
			_name = name;
			_total = total;
		}

		public string Name { get { return _name; } }

		/// <summary>
		/// False when a topic's entry may not be changed here (another author's or an automatic
		/// one).
		/// </summary>
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public CheckState State
		{
			get
			{
				if (_count == 0)
					return CheckState.Unchecked;
				return _count >= _total ? CheckState.Checked : CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// Counts one more topic holding the item.
		/// </summary>
		public static IndexState operator ++(IndexState state)
		{
			state._count++;
			return state;
		}
	}
}
