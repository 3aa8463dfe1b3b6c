/*
 * Builds a style editor from property names. Each AddGroup call looks up D2HStyle properties by
 * reflection, picks a control by property type and records the property and control as a pair in
 * _bindings, which is the only link that loading and saving use. LoadStyleData reads every bound
 * property into its control and refills project-item lists each time. SaveStyleData converts each
 * control back and sets only the values that differ, after name checks and a confirmation for
 * Level and TopicType. Groups are kept by key for the collapsed-state properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	/// <summary>
	/// A style page made of collapsible groups, each showing style properties by their kind: a check
	/// box for a flag, a text box for text, a number box for a level, a list for a choice or for a
	/// project item (topic type, window, script). LoadStyleData fills the controls from the style;
	/// SaveStyleData writes back the values that changed (a name must stay unique).
	/// </summary>
	[ToolboxItem(false)]
	public class StylePropertiesPage : StylePropertiesBase
	{
		/// <summary>
		/// First item of every project-item list; choosing it saves null.
		/// </summary>
		private const string None = "(none)";
		private readonly Dictionary<string, CollapsibleGroupBox> _groups = new Dictionary<string, CollapsibleGroupBox>();
		/// <summary>
		/// Kept in the order AddGroup received the items, which is also the order values are loaded
		/// and saved in.
		/// </summary>
		private readonly List<KeyValuePair<PropertyInfo, Control>> _bindings = new List<KeyValuePair<PropertyInfo, Control>>();

		/// <summary>Adds a group under the others; each item is "Property=Label".</summary>
		protected void AddGroup(string key, string text, params string[] items)
		{
			CollapsibleGroupBox group = new CollapsibleGroupBox();
			group.Text = text;
			group.Dock = DockStyle.Top;
			int y = 20;
			foreach (string item in items)
			{
				// "Name=Style name" gives the property "Name" and the label "Style name"; the
				// property must exist on D2HStyle and a label must follow '='.
				string[] parts = item.Split('=');
				PropertyInfo property = typeof(D2HStyle).GetProperty(parts[0]);
				Control control = CreateControl(property.PropertyType, parts[1]);
				// Check boxes carry their own text, so only the other controls get a separate
				// label at x=8 and sit at x=130.
				if (!(control is CheckBox))
				{
					group.Controls.Add(new Label { Text = parts[1], AutoSize = true, Location = new Point(8, y + 3) });
					control.Location = new Point(130, y);
					control.Width = 170;
					control.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
				}
				else
					control.Location = new Point(8, y);
				group.Controls.Add(control);
				_bindings.Add(new KeyValuePair<PropertyInfo, Control>(property, control));
				// Rows start at y=20 and take 26 pixels each, so three items make the group
				// 20+78+4=102 high.
				y += 26;
			}
			group.Height = y + 4;
			Controls.Add(group);
			// the group added last is docked last: under the others
			Controls.SetChildIndex(group, 0);
			_groups[key] = group;
		}

		/// <summary>
		/// Maps a property type to its editor: bool to a check box, int to a number box limited to
		/// 0-9, string to a text box, anything else to a drop-down list. Enum lists hold their
		/// values shown by ToString; other lists show items by their Name member and are filled at
		/// load time.
		/// </summary>
		private static Control CreateControl(Type type, string label)
		{
			if (type == typeof(bool))
				return new CheckBox { Text = label, AutoSize = true };
			if (type == typeof(int))
				return new NumericUpDown { Minimum = 0, Maximum = 9 };
			if (type == typeof(string))
				return new TextBox();
			ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
			if (type.IsEnum)
			{
				box.DisplayMember = string.Empty;
				foreach (object value in Enum.GetValues(type))
					box.Items.Add(value);
			}
			return box;
		}

		/// <summary>The project items a list of that kind offers, the empty choice first.</summary>
		private IEnumerable GetItems(Type type)
		{
			List<object> items = new List<object> { None };
			if (type == typeof(D2HStyle))
			{
				// Only topic-type styles are offered for a style property.
				foreach (D2HStyle style in Style.Project.Styles)
					if (style.Type == StyleType.TopicType)
						items.Add(style);
			}
			else if (type == typeof(D2HWindow))
			{
				foreach (D2HWindow window in Style.Project.Windows)
					items.Add(window);
			}
			else if (type == typeof(D2HScript))
			{
				foreach (D2HScript script in Style.Project.Scripts)
					items.Add(script);
			}
			return items;
		}

		public override void LoadStyleData()
		{
			if (Style == null)
				return;
			foreach (KeyValuePair<PropertyInfo, Control> binding in _bindings)
			{
				object value = binding.Key.GetValue(Style, null);
				Control control = binding.Value;
				if (control is CheckBox)
					((CheckBox)control).Checked = (bool)value;
				else if (control is NumericUpDown)
					((NumericUpDown)control).Value = Math.Max(0, Math.Min(9, (int)value));
				else if (control is ComboBox)
				{
					ComboBox box = (ComboBox)control;
					if (!binding.Key.PropertyType.IsEnum)
					{
						// Project lists are rebuilt on every load so added or removed project
						// items appear; enum lists were filled once, in CreateControl.
						box.Items.Clear();
						foreach (object item in GetItems(binding.Key.PropertyType))
							box.Items.Add(item);
					}
					// A null property selects the "(none)" entry.
					box.SelectedItem = value ?? None;
				}
				else
					control.Text = (string)value ?? string.Empty;
			}
		}

		public override void SaveStyleData()
		{
			if (Style == null)
				return;
			foreach (KeyValuePair<PropertyInfo, Control> binding in _bindings)
			{
				object value;
				Control control = binding.Value;
				if (control is CheckBox)
					value = ((CheckBox)control).Checked;
				else if (control is NumericUpDown)
					value = (int)((NumericUpDown)control).Value;
				else if (control is ComboBox)
				{
					value = ((ComboBox)control).SelectedItem;
					// With nothing selected the property is left unchanged.
					if (value == null)
						continue;
					// "(none)" is stored as null.
					if (None.Equals(value))
						value = null;
				}
				else
					value = control.Text.Trim();
				// Unchanged values are skipped, so the checks and the prompt below run only for
				// edited properties.
				if (object.Equals(value, binding.Key.GetValue(Style, null)))
					continue;
				string name = binding.Key.Name;
				// An empty or duplicate Name or HtmlName is refused with a warning and keeps its
				// old value; the other properties are still saved.
				if ((name == "Name" || name == "HtmlName") && (((string)value).Length == 0 || !IsNameUnique((string)value, name == "HtmlName")))
				{
					MessageBox.Show(this, name == "Name" ? Resources.sStyleNameMustBeUnique : Resources.sStyleHtmlNameMustBeUnique,
						Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					continue;
				}
				// a change that reaches the documents' topics is asked about first
				if ((name == "Level" || name == "TopicType") && !MajorDocumentPropertiesChanged())
					continue;
				// Reached only by changed values that passed the checks; a declined Level or
				// TopicType change skips just that property.
				binding.Key.SetValue(Style, value, null);
			}
		}

		/// <summary>
		/// A key that was never added reads as expanded, and SetCollapsed ignores it.
		/// </summary>
		private bool GetCollapsed(string key)
		{
			CollapsibleGroupBox group;
			return _groups.TryGetValue(key, out group) && group.Collapsed;
		}

		private void SetCollapsed(string key, bool value)
		{
			CollapsibleGroupBox group;
			if (_groups.TryGetValue(key, out group))
				group.Collapsed = value;
		}

		public override bool BasicGroupCollapsed
		{
			get { return GetCollapsed("Basic"); }
			set { SetCollapsed("Basic", value); }
		}

		public override bool NavigationGroupCollapsed
		{
			get { return GetCollapsed("Navigation"); }
			set { SetCollapsed("Navigation", value); }
		}

		public override bool DisplayGroupCollapsed
		{
			get { return GetCollapsed("Display"); }
			set { SetCollapsed("Display", value); }
		}

		public override bool BehaviorGroupCollapsed
		{
			get { return GetCollapsed("Behavior"); }
			set { SetCollapsed("Behavior", value); }
		}

		public override bool ConditionGroupCollapsed
		{
			get { return GetCollapsed("Condition"); }
			set { SetCollapsed("Condition", value); }
		}
	}
}
