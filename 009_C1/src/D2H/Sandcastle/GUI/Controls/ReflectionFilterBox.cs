/*
 * Shows every VisibilityFlags value in two lists, one for types and one for members, side by side.
 * The combined flags of each list are kept in _typesValue and _membersValue. A user check
 * recomputes both values from the lists and raises VisibilityChanged. Setting VisibilityTypes or
 * VisibilityMembers stores the value and ticks the matching items without raising the event, and
 * the getters return the stored values rather than reading the lists.
 */
using System;
using System.Windows.Forms;
using C1.D2H.Sandcastle.Xml.Transforms;

namespace C1.D2H.Sandcastle.GUI.Controls
{
	/// <summary>
	/// Two lists of visibility flags, for types and for members; checking or unchecking one raises
	/// VisibilityChanged.
	/// </summary>
	public class ReflectionFilterBox : UserControl
	{
		private CheckedListBox _types = new CheckedListBox();
		private CheckedListBox _members = new CheckedListBox();
		/// <summary>
		/// True while SetFlags ticks items, so OnItemCheck ignores those changes and raises no
		/// event for them.
		/// </summary>
		private bool _updating;

		public event EventHandler VisibilityChanged;

		public ReflectionFilterBox()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			table.RowCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			AddList(table, 0, "Types", _types);
			AddList(table, 1, "Members", _members);
			Controls.Add(table);
			Dock = DockStyle.Fill;
		}

		private void AddList(TableLayoutPanel table, int column, string caption, CheckedListBox list)
		{
			Label label = new Label();
			label.Text = caption;
			label.AutoSize = true;
			list.Dock = DockStyle.Fill;
			list.CheckOnClick = true;
			// The items are the enum values themselves, so each one can be cast back to
			// VisibilityFlags when flags are combined.
			foreach (VisibilityFlags flag in Enum.GetValues(typeof(VisibilityFlags)))
				list.Items.Add(flag);
			list.ItemCheck += new ItemCheckEventHandler(OnItemCheck);
			table.Controls.Add(label, column, 0);
			table.Controls.Add(list, column, 1);
		}

		private static VisibilityFlags GetFlags(CheckedListBox list, ItemCheckEventArgs change)
		{
			VisibilityFlags flags = 0;
			for (int i = 0; i < list.Items.Count; i++)
			{
				// ItemCheck fires before the item's state changes, so for the item being changed
				// the new state comes from the event arguments rather than from GetItemChecked.
				bool isChecked = change != null && change.Index == i ? change.NewValue == CheckState.Checked : list.GetItemChecked(i);
				if (isChecked)
					flags |= (VisibilityFlags)list.Items[i];
			}
			return flags;
		}

		private void SetFlags(CheckedListBox list, VisibilityFlags flags)
		{
			_updating = true;
			for (int i = 0; i < list.Items.Count; i++)
				list.SetItemChecked(i, (flags & (VisibilityFlags)list.Items[i]) != 0);
			_updating = false;
		}


		private void OnItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (_updating)
				return;
			CheckedListBox list = (CheckedListBox)sender;
			// Only the list that raised the event uses the pending change; the other list is read
			// as it stands.
			VisibilityFlags types = list == _types ? GetFlags(_types, e) : GetFlags(_types, null);
			VisibilityFlags members = list == _members ? GetFlags(_members, e) : GetFlags(_members, null);
			_typesValue = types;
			_membersValue = members;
			if (VisibilityChanged != null)
				VisibilityChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Changed only by the property setters and by user checks in OnItemCheck.
		/// </summary>
		private VisibilityFlags _typesValue;
		private VisibilityFlags _membersValue;

		public VisibilityFlags VisibilityTypes
		{
			get { return _typesValue; }
			set
			{
				// Stored before SetFlags, so the value is kept exactly as given, including bits
				// that no item shows.
				_typesValue = value;
				SetFlags(_types, value);
			}
		}

		public VisibilityFlags VisibilityMembers
		{
			get { return _membersValue; }
			set
			{
				_membersValue = value;
				SetFlags(_members, value);
			}
		}
	}
}
