using System;
using System.Collections.Generic;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// A list of condition values that the author checks (platforms, targets or attributes):
	/// the condition combo of a form and the one of the ribbon.
	/// </summary>
	internal interface IConditionList
	{
		/// <summary>The property of the condition the list edits: platform, target or attribute.</summary>
		string PropertyId { get; set; }
		/// <summary>The checked values joined by '+'.</summary>
		string Value { get; set; }
		/// <summary>Replaces the values offered: each a key (as written in the condition) and its caption; a key with ':' hangs under the key before it.</summary>
		void SetItems(IList<KeyValuePair<string, string>> items);
		/// <summary>Shows that the edited items disagree on this part of the condition.</summary>
		bool Mixed { get; set; }
		/// <summary>Raised when the author changes the checked values.</summary>
		event EventHandler ValueChanged;
	}

	/// <summary>
	/// Joins the platforms, targets and attributes lists of a topic or document condition: fills
	/// them from the project, splits a condition among them and puts it together again. A
	/// condition is written as "platform=htmlhelp+nethelp;target=Web;attribute=Level:Basic".
	/// </summary>
	public class D2HConditionHandler
	{
		internal const string PlatformProperty = "platform";
		internal const string TargetProperty = "target";
		internal const string AttributeProperty = "attribute";

		private IConditionList _platforms;
		private IConditionList _targets;
		private IConditionList _attributes;
		private D2HProject _project;
		private bool _updating;
		private bool _loaded;
		// conditions of the items loaded by SetValue, and the lists the author changed since
		private List<string> _values = new List<string>();
		private Dictionary<IConditionList, bool> _changed = new Dictionary<IConditionList, bool>();

		public event EventHandler ValueChanged;

		public D2HConditionHandler(D2HConditionComboBox platforms, D2HConditionComboBox targets, D2HConditionComboBox attributes)
			: this((IConditionList)platforms, targets, attributes)
		{
		}

		public D2HConditionHandler(RibbonConditionComboBox platforms, RibbonConditionComboBox targets, RibbonConditionComboBox attributes)
			: this((IConditionList)platforms, targets, attributes)
		{
		}

		private D2HConditionHandler(IConditionList platforms, IConditionList targets, IConditionList attributes)
		{
			_platforms = platforms;
			_targets = targets;
			_attributes = attributes;
			_platforms.PropertyId = PlatformProperty;
			_targets.PropertyId = TargetProperty;
			_attributes.PropertyId = AttributeProperty;
			foreach (IConditionList list in Lists)
			{
				_changed[list] = false;
				list.ValueChanged += new EventHandler(list_ValueChanged);
			}
			UpdatePlatformList();
		}

		#region properties

		/// <summary>
		/// The project whose targets and attributes are offered.
		/// </summary>
		public D2HProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				UpdateTargetList();
				UpdateAttribiteList();
			}
		}

		/// <summary>
		/// The condition shown by the three lists.
		/// </summary>
		public string Value
		{
			get { return Compose(null); }
			set
			{
				_values.Clear();
				_values.Add(value == null ? string.Empty : value);
				Refresh();
			}
		}

		private IConditionList[] Lists
		{
			get { return new IConditionList[] { _platforms, _targets, _attributes }; }
		}

		#endregion

		#region several items

		/// <summary>
		/// Adds the condition of one of the topics edited together; Refresh shows them.
		/// </summary>
		public void SetValue(D2HTopic topic)
		{
			if (_loaded)
			{
				_values.Clear();
				_loaded = false;
			}
			_values.Add(topic.Condition == null ? string.Empty : topic.Condition);
		}

		/// <summary>
		/// Shows the conditions given by SetValue: a part that all of them share is shown, a part
		/// on which they disagree is left empty and marked mixed. Clears the loaded conditions'
		/// record of changes.
		/// </summary>
		public void Refresh()
		{
			_updating = true;
			try
			{
				foreach (IConditionList list in Lists)
				{
					_changed[list] = false;
					string shared = null;
					bool mixed = false;
					foreach (string condition in _values)
					{
						string part = GetPart(condition, list.PropertyId);
						if (shared == null)
							shared = part;
						else if (!SameList(shared, part))
							mixed = true;
					}
					list.Value = mixed || shared == null ? string.Empty : shared;
					list.Mixed = mixed;
				}
			}
			finally
			{
				_updating = false;
			}
			// the next SetValue starts a new set of items
			_loaded = true;
		}

		/// <summary>
		/// The new condition of one of the topics edited together: the parts the author changed
		/// are taken from the lists, the others stay the topic's own.
		/// </summary>
		public string GetValue(D2HTopic topic)
		{
			return Compose(topic.Condition);
		}

		#endregion

		#region lists

		/// <summary>
		/// Offers the project's targets again, keeping the checked ones.
		/// </summary>
		public void UpdateTargetList()
		{
			List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
			if (_project != null && _project.IsLoaded)
				foreach (D2HTarget target in _project.Targets)
					items.Add(new KeyValuePair<string, string>(target.Name, target.Name));
			SetItems(_targets, items);
		}

		/// <summary>
		/// Offers the project's attributes again (each name with its values under it), keeping
		/// the checked ones.
		/// </summary>
		public void UpdateAttribiteList()
		{
			List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
			if (_project != null && _project.IsLoaded)
			{
				SortedDictionary<string, List<string>> names = new SortedDictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
				foreach (D2HAttribute attribute in _project.Attributes)
				{
					if (attribute.IsPrivate)
						continue;
					List<string> values;
					if (!names.TryGetValue(attribute.Name, out values))
						names[attribute.Name] = values = new List<string>();
					values.Add(attribute.Value);
				}
				foreach (KeyValuePair<string, List<string>> name in names)
				{
					items.Add(new KeyValuePair<string, string>(name.Key, name.Key));
					name.Value.Sort(StringComparer.OrdinalIgnoreCase);
					foreach (string value in name.Value)
						items.Add(new KeyValuePair<string, string>(name.Key + ":" + value, value));
				}
			}
			SetItems(_attributes, items);
		}

		private void UpdatePlatformList()
		{
			List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.HTMLAny, Const.PlatformNames.HTMLAny));
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.HTMLHelp, Const.PlatformNames.HTMLHelp));
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.JavaHelp, Const.PlatformNames.JavaHelp));
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.MSHelp, Const.PlatformNames.MSHelp));
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.Help3, Const.PlatformNames.Help3));
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.HTML, Const.PlatformNames.HTML));
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.Online, Const.PlatformNames.Online));
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.Manual, Const.PlatformNames.Manual));
			items.Add(new KeyValuePair<string, string>(C1.Util.Const.Platform.WinHelp, Const.PlatformNames.WinHelp));
			SetItems(_platforms, items);
		}

		private void SetItems(IConditionList list, IList<KeyValuePair<string, string>> items)
		{
			_updating = true;
			try
			{
				string value = list.Value;
				list.SetItems(items);
				list.Value = value;
			}
			finally
			{
				_updating = false;
			}
		}

		#endregion

		#region condition text

		/// <summary>
		/// One part of a condition (the values of platform, target or attribute joined by '+').
		/// </summary>
		private static string GetPart(string condition, string propertyId)
		{
			if (string.IsNullOrEmpty(condition))
				return string.Empty;
			C1.Util.Properties properties = new C1.Util.Properties();
			properties.Parse(condition, (int)DocToHelp.BehaviorConstants.d2hBehaviorConditionalText);
			string part = properties[propertyId];
			return part == null ? string.Empty : part;
		}

		private static bool SameList(string a, string b)
		{
			List<string> la = new List<string>(Decoder.SplitList(a));
			List<string> lb = new List<string>(Decoder.SplitList(b));
			la.RemoveAll(string.IsNullOrEmpty);
			lb.RemoveAll(string.IsNullOrEmpty);
			if (la.Count != lb.Count)
				return false;
			foreach (string s in la)
				if (!lb.Exists(delegate(string t) { return string.Compare(s, t, true) == 0; }))
					return false;
			return true;
		}

		/// <summary>
		/// Puts the lists' values together; with an item's own condition, the lists the author
		/// hasn't changed (while several items disagree) keep the item's part.
		/// </summary>
		private string Compose(string own)
		{
			string result = string.Empty;
			foreach (IConditionList list in Lists)
			{
				string part = list.Value;
				if (own != null && list.Mixed && !_changed[list])
					part = GetPart(own, list.PropertyId);
				if (!string.IsNullOrEmpty(part))
					result += ";" + list.PropertyId + "=" + part;
			}
			return result.TrimStart(';');
		}

		#endregion

		private void list_ValueChanged(object sender, EventArgs e)
		{
			if (_updating)
				return;
			IConditionList list = (IConditionList)sender;
			_changed[list] = true;
			list.Mixed = false;
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}
	}
}
