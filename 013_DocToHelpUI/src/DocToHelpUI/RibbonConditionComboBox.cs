using System;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Util;
using C1.Win.C1Ribbon;

namespace DocToHelpUI
{
	/// <summary>
	/// Condition combo of the ribbon: its list offers the values (platforms, targets or
	/// attributes), each marked checked or not; choosing one toggles it. The box shows the
	/// checked captions. D2HConditionHandler fills it and joins it with its two siblings.
	/// </summary>
	public class RibbonConditionComboBox : RibbonComboBox, IConditionList
	{
		private const string CheckedMark = "\u2611 ";
		private const string UncheckedMark = "\u2610 ";

		private string _propertyId;
		private bool _checkChildrenAlso;
		private bool _mixed;
		// the values offered: key, caption, parent key (null at the top) and check
		private List<Entry> _entries = new List<Entry>();

		private class Entry
		{
			public string Key;
			public string Caption;
			public Entry Parent;
			public bool Checked;
		}

		public event EventHandler ValueChanged;

		#region properties

		/// <summary>
		/// Checking an attribute name checks its values too.
		/// </summary>
		[DefaultValue(false)]
		public bool CheckChildrenAlso
		{
			get { return _checkChildrenAlso; }
			set { _checkChildrenAlso = value; }
		}

		/// <summary>
		/// The property of the condition this combo edits (platform, target or attribute).
		/// </summary>
		[DefaultValue(null)]
		public string PropertyId
		{
			get { return _propertyId; }
			set { _propertyId = value; }
		}

		/// <summary>
		/// The checked values joined by '+'. Setting a value that isn't offered adds it, so the
		/// value is kept.
		/// </summary>
		[DefaultValue(null)]
		public string Value
		{
			get
			{
				List<string> values = new List<string>();
				foreach (Entry entry in _entries)
					if (entry.Checked)
						values.Add(entry.Key);
				return Decoder.JoinList(values.ToArray());
			}
			set
			{
				foreach (Entry entry in _entries)
					entry.Checked = false;
				if (!string.IsNullOrEmpty(value))
				{
					foreach (string item in Decoder.SplitList(value))
					{
						if (item.Length == 0)
							continue;
						Entry entry = Find(item);
						if (entry == null)
						{
							entry = new Entry();
							entry.Key = entry.Caption = item;
							_entries.Add(entry);
						}
						entry.Checked = true;
					}
				}
				UpdateText();
			}
		}

		/// <summary>
		/// The items edited together disagree on this value: the box shows nothing.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Mixed
		{
			get { return _mixed; }
			set
			{
				_mixed = value;
				UpdateText();
			}
		}

		#endregion

		#region IConditionList

		public void SetItems(IList<KeyValuePair<string, string>> items)
		{
			_entries.Clear();
			Entry parent = null;
			foreach (KeyValuePair<string, string> item in items)
			{
				Entry entry = new Entry();
				entry.Key = item.Key;
				entry.Caption = item.Value;
				// "name:value" hangs under the entry of "name"
				if (parent != null && item.Key.StartsWith(parent.Key + ":", StringComparison.OrdinalIgnoreCase))
					entry.Parent = parent;
				else
					parent = entry;
				_entries.Add(entry);
			}
			UpdateText();
		}

		#endregion

		#region overrides

		protected override void OnDropDown(EventArgs e)
		{
			// the list shows each value with its check mark
			Items.Clear();
			foreach (Entry entry in _entries)
				Items.Add(new RibbonButton(ItemText(entry)));
			base.OnDropDown(e);
		}

		protected override void OnChangeCommitted(EventArgs e)
		{
			// the value chosen from the list is toggled
			Entry chosen = null;
			foreach (Entry entry in _entries)
				if (ItemText(entry) == Text)
					chosen = entry;
			if (chosen != null)
			{
				chosen.Checked = !chosen.Checked;
				if (_checkChildrenAlso)
					foreach (Entry entry in _entries)
						if (entry.Parent == chosen)
							entry.Checked = chosen.Checked;
				_mixed = false;
			}
			UpdateText();
			base.OnChangeCommitted(e);
			if (chosen != null && ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		#endregion

		#region private

		private Entry Find(string key)
		{
			foreach (Entry entry in _entries)
				if (string.Compare(entry.Key, key, true) == 0)
					return entry;
			return null;
		}

		private static string ItemText(Entry entry)
		{
			return (entry.Parent != null ? "    " : string.Empty) + (entry.Checked ? CheckedMark : UncheckedMark) + entry.Caption;
		}

		private void UpdateText()
		{
			List<string> texts = new List<string>();
			if (!_mixed)
				foreach (Entry entry in _entries)
					if (entry.Checked)
						texts.Add(entry.Parent == null ? entry.Caption : entry.Parent.Caption + ":" + entry.Caption);
			Text = string.Join(", ", texts.ToArray());
		}

		#endregion
	}
}
