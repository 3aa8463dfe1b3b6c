using System;
using System.Diagnostics;
using System.Configuration;

namespace DocToHelpUI
{
	/// <summary>
	/// Persists the collapsed state of the four groups on the document form as user-scoped
	/// settings, keyed by the property names.
	/// </summary>
	internal class D2HDocumentFormSettings : FormSettingsBase
	{
		public D2HDocumentFormSettings(D2HDocumentForm form) : base(form) { }

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool DocumentInformationGroupCollapsed
		{
			get
			{
				return (bool)this["DocumentInformationGroupCollapsed"];
			}
			set
			{
				this["DocumentInformationGroupCollapsed"] = value;
			}
		}

		[DefaultSettingValue("false")]
		[UserScopedSetting]
		public bool BasicGroupCollapsed
		{
			get
			{
				return (bool)this["BasicGroupCollapsed"];
			}
			set
			{
				this["BasicGroupCollapsed"] = value;
			}
		}

		/// <summary>
		/// Defaults to collapsed, unlike the information and basic groups, so a first-time user
		/// sees those two expanded.
		/// </summary>
		[DefaultSettingValue("true")]
		[UserScopedSetting]
		public bool ConditionGroupCollapsed
		{
			get
			{
				return (bool)this["ConditionGroupCollapsed"];
			}
			set
			{
				this["ConditionGroupCollapsed"] = value;
			}
		}

		[DefaultSettingValue("true")]
		[UserScopedSetting]
		public bool AdvancedGroupCollapsed
		{
			get
			{
				return (bool)this["AdvancedGroupCollapsed"];
			}
			set
			{
				this["AdvancedGroupCollapsed"] = value;
			}
		}

		/// <summary>
		/// Applies stored values to the form after the base load; any failure is only traced, so
		/// the form keeps its own group states.
		/// </summary>
		public override void Load()
		{
			base.Load();

			try
			{
				D2HDocumentForm form = (D2HDocumentForm)this._form;

				form.DocumentInformationGroupCollapsed = this.DocumentInformationGroupCollapsed;
				form.BasicGroupCollapsed = this.BasicGroupCollapsed;
				form.ConditionGroupCollapsed = this.ConditionGroupCollapsed;
				form.AdvancedGroupCollapsed = this.AdvancedGroupCollapsed;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Copies the form state into the settings before the base save, so the current values are
		/// the ones written.
		/// </summary>
		public override void Save()
		{
			D2HDocumentForm form = (D2HDocumentForm)this._form;

			this.DocumentInformationGroupCollapsed = form.DocumentInformationGroupCollapsed;
			this.BasicGroupCollapsed = form.BasicGroupCollapsed;
			this.ConditionGroupCollapsed = form.ConditionGroupCollapsed;
			this.AdvancedGroupCollapsed = form.AdvancedGroupCollapsed;

			base.Save();
		}
	}
}
