/*
 * Persists the styles form's splitter position and, for each style properties page, which of its
 * five groups are collapsed. Load and Save walk form.Pages and, for each page, create a
 * StylePropertiesSettings whose SettingsKey is the page's full type name, so each page type keeps
 * its own stored set. Exceptions in the per-page work are caught and ignored, so a failing page
 * ends the loop for the pages after it without failing the form.
 */
namespace DocToHelpUI
{
	public class D2HStylesFormSettings : FormSettingsBase
	{
		public D2HStylesFormSettings(D2HStylesForm form) : base(form)
		{
		}

		[System.Configuration.UserScopedSettingAttribute(), System.Configuration.DefaultSettingValueAttribute("-1")]
		public int SplitterDistance
		{
			get
			{
				return ((int)(this["SplitterDistance"]));
			}
			set
			{
				this["SplitterDistance"] = value;
			}
		}

		public override void Load()
		{
			base.Load();
			try
			{
				D2HStylesForm form = (D2HStylesForm)_form;
				// The default -1 fails this check, leaving the form's own splitter position.
				if (SplitterDistance > 0)
					form.SplitterDistance = SplitterDistance;
				foreach (StylePropertiesBase page in form.Pages)
				{
					StylePropertiesSettings ps = new StylePropertiesSettings();
					// Pages of the same type get the same key and therefore read the same stored
					// values.
					ps.SettingsKey = page.GetType().ToString();
					page.BasicGroupCollapsed = ps.BasicGroupCollapsed;
					page.NavigationGroupCollapsed = ps.NavigationGroupCollapsed;
					page.DisplayGroupCollapsed = ps.DisplayGroupCollapsed;
					page.BehaviorGroupCollapsed = ps.BehaviorGroupCollapsed;
					page.ConditionGroupCollapsed = ps.ConditionGroupCollapsed;
				}
			}
			catch
			{
			}
		}

		public override void Save()
		{
			D2HStylesForm form = (D2HStylesForm)_form;
			if (form.SplitterDistance > 0) SplitterDistance = form.SplitterDistance;

			// base.Save runs before the page loop, so the splitter distance is written even if a
			// page later throws; each page's group states are written by its own ps.Save.
			base.Save();
			try
			{
				foreach (StylePropertiesBase page in form.Pages)
				{
					StylePropertiesSettings ps = new StylePropertiesSettings();
					ps.SettingsKey = page.GetType().ToString();
					ps.BasicGroupCollapsed = page.BasicGroupCollapsed;
					ps.NavigationGroupCollapsed = page.NavigationGroupCollapsed;
					ps.DisplayGroupCollapsed = page.DisplayGroupCollapsed;
					ps.BehaviorGroupCollapsed = page.BehaviorGroupCollapsed;
					ps.ConditionGroupCollapsed = page.ConditionGroupCollapsed;
					ps.Save();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// User-scoped booleans, all defaulting to false, stored separately for each SettingsKey
		/// value.
		/// </summary>
		public class StylePropertiesSettings : System.Configuration.ApplicationSettingsBase
		{
			[System.Configuration.UserScopedSettingAttribute(), System.Configuration.DefaultSettingValueAttribute("false")]
			public bool BasicGroupCollapsed
			{
				get
				{
					return ((bool)(this["BasicGroupCollapsed"]));
				}
				set
				{
					this["BasicGroupCollapsed"] = value;
				}
			}

			[System.Configuration.UserScopedSettingAttribute(), System.Configuration.DefaultSettingValueAttribute("false")]
			public bool NavigationGroupCollapsed
			{
				get
				{
					return ((bool)(this["NavigationGroupCollapsed"]));
				}
				set
				{
					this["NavigationGroupCollapsed"] = value;
				}
			}

			[System.Configuration.DefaultSettingValueAttribute("false"), System.Configuration.UserScopedSettingAttribute()]
			public bool DisplayGroupCollapsed
			{
				get
				{
					return ((bool)(this["DisplayGroupCollapsed"]));
				}
				set
				{
					this["DisplayGroupCollapsed"] = value;
				}
			}

			[System.Configuration.DefaultSettingValueAttribute("false"), System.Configuration.UserScopedSettingAttribute()]
			public bool BehaviorGroupCollapsed
			{
				get
				{
					return ((bool)(this["BehaviorGroupCollapsed"]));
				}
				set
				{
					this["BehaviorGroupCollapsed"] = value;
				}
			}

			[System.Configuration.DefaultSettingValueAttribute("false"), System.Configuration.UserScopedSettingAttribute()]
			public bool ConditionGroupCollapsed
			{
				get
				{
					return ((bool)(this["ConditionGroupCollapsed"]));
				}
				set
				{
					this["ConditionGroupCollapsed"] = value;
				}
			}
		}
	}
}
