/*
 * Persists the scripts form's splitter position and the properties page's basic group collapsed
 * state as user-scoped settings. Load applies the stored values after base.Load, skipping a
 * splitter distance of zero or less (the default is -1) and swallowing any error. Save copies the
 * form's values in before base.Save writes them.
 */
namespace DocToHelpUI
{
	public class D2HScriptsFormSettings : FormSettingsBase
	{
		public D2HScriptsFormSettings(D2HScriptsForm form) : base(form)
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

		[System.Configuration.DefaultSettingValueAttribute("false"), System.Configuration.UserScopedSettingAttribute()]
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

		public override void Load()
		{
			base.Load();
			try
			{
				D2HScriptsForm form = (D2HScriptsForm)_form;
				if (SplitterDistance > 0)
					form.SplitterDistance = SplitterDistance;
				form.PropertiesPage.BasicGroupCollapsed = BasicGroupCollapsed;
			}
			catch
			{
			}
		}

		public override void Save()
		{
			D2HScriptsForm form = (D2HScriptsForm)_form;
			// A non-positive distance is not stored, so the previously saved value stays.
			if (form.SplitterDistance > 0)
				SplitterDistance = form.SplitterDistance;
            BasicGroupCollapsed = form.PropertiesPage.BasicGroupCollapsed;

            base.Save();
		}
	}
}
