using System;
using System.Configuration;
using System.Diagnostics;

namespace DocToHelpUI
{
	/// <summary>
	/// Settings of the targets dialog: its splitter and which groups of the property pages are
	/// collapsed (one flag per group, the same on every kind of target).
	/// </summary>
	public class D2HTargetsFormSettings : FormSettingsBase
	{
		private static readonly string[] Groups = { "Basic", "Localization", "Advanced", "Appearance", "RelatedLinks", "Strings",
			"NaturalSearch", "Build", "General", "Notification", "TocParent" };

		public D2HTargetsFormSettings(D2HTargetsForm form)
			: base(form)
		{
		}

		[UserScopedSetting]
		[DefaultSettingValue("-1")]
		public int SplitterDistance
		{
			get { return (int)this["SplitterDistance"]; }
			set { this["SplitterDistance"] = value; }
		}

		/// <summary>
		/// The names of the collapsed groups, separated by commas.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string CollapsedGroups
		{
			get { return (string)this["CollapsedGroups"]; }
			set { this["CollapsedGroups"] = value; }
		}

		public override void Load()
		{
			base.Load();
			try
			{
				D2HTargetsForm form = (D2HTargetsForm)_form;
				if (SplitterDistance > 0)
					form.SplitterDistance = SplitterDistance;
				string collapsed = "," + CollapsedGroups + ",";
				foreach (TargetPropertiesBase page in form.Pages.Values)
					if (page != null)
						foreach (string group in Groups)
							SetCollapsed(page, group, collapsed.Contains("," + group + ","));
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		public override void Save()
		{
			D2HTargetsForm form = (D2HTargetsForm)_form;
			SplitterDistance = form.SplitterDistance;
			// the groups collapsed on any page that was shown
			string collapsed = string.Empty;
			foreach (string group in Groups)
				foreach (TargetPropertiesBase page in form.Pages.Values)
					if (page != null && GetCollapsed(page, group))
					{
						collapsed += (collapsed.Length > 0 ? "," : string.Empty) + group;
						break;
					}
			CollapsedGroups = collapsed;
			base.Save();
		}

		private static bool GetCollapsed(TargetPropertiesBase page, string group)
		{
			return (bool)typeof(TargetPropertiesBase).GetProperty(group + "GroupCollapsed").GetValue(page, null);
		}

		private static void SetCollapsed(TargetPropertiesBase page, string group, bool collapsed)
		{
			typeof(TargetPropertiesBase).GetProperty(group + "GroupCollapsed").SetValue(page, collapsed, null);
		}
	}
}
