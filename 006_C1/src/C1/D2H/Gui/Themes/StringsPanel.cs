/*
 * Groups named StringPanels under an "inherit" checkbox, and checking it disables every panel.
 * Update reads the current row behind the checkbox's Checked binding as a StringsRow. It passes
 * each child StringValueRow to the panel registered under that row's Name, and names with no panel
 * are skipped.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;

namespace C1.D2H.Gui.Themes
{
    internal class StringsPanel : IThemePanel
	{
		private CheckBox _chbInherit;
		private Hashtable _htblString;

		public StringsPanel(CheckBox chbInherit)
		{
			_chbInherit = chbInherit;
			_htblString = new Hashtable(2);

			_chbInherit.CheckedChanged += new EventHandler(_chbInherit_CheckedChanged);
		}

		/// <summary>
		/// Hashtable.Add throws if the name is already registered.
		/// </summary>
		public void AddString(string name, StringPanel panel)
		{
			_htblString.Add(name, panel);
		}

		/// <summary>
		/// Panels are enabled exactly when inheriting is off.
		/// </summary>
		private void _chbInherit_CheckedChanged(object sender, EventArgs e)
		{
			IDictionaryEnumerator it = _htblString.GetEnumerator();

			while (it.MoveNext())
			{
				StringPanel panel = (StringPanel)it.Value;
				panel.Enabled = !_chbInherit.Checked;
			}
		}
		
		public void Update()
		{
			Binding chbInheritCheckedBinding = _chbInherit.DataBindings["Checked"];
			if (chbInheritCheckedBinding.IsBinding)
			{
				CurrencyManager cmAttributes = chbInheritCheckedBinding.BindingManagerBase as CurrencyManager;
				if (cmAttributes != null)
				{
					// The bound row is cast to StringsRow, so a row of any other type makes the
					// cast throw.
					DataRow attributes = ((DataRowView)cmAttributes.Current).Row;
					Data.StringsRow strings = (Data.StringsRow)attributes;
					Data.StringValueRow[] stringValues = strings.GetStringValueRows();
					for (int i = 0; i < stringValues.Length; i++)
					{
						if (_htblString.ContainsKey(stringValues[i].Name))
						{
							StringPanel panel = (StringPanel)_htblString[stringValues[i].Name];
							panel.Update(stringValues[i]);
						}
					}
				}
			}
		}
	}
}
