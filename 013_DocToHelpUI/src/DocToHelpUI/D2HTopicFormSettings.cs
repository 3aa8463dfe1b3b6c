/*
 * Saves and restores the collapsed state of five property-page groups of a topic form as user
 * settings. Load lets the base class load first, then copies each stored value onto the form's
 * property page. Save copies the page's state back and calls the base class last, so the base
 * class saves the values just copied. The ModuleLink group's state is saved only for some target
 * types; for the others, the previously stored value stays in place.
 */
namespace DocToHelpUI
{
    using System;
    using System.Diagnostics;
    using System.Configuration;
    using System.Windows.Forms;


    public class D2HTopicFormSettings : FormSettingsBase
    {
        public D2HTopicFormSettings(D2HTopicForm form)
            : base(form)
        { }

        /// <summary>
        /// General, Appearance and Condition start expanded, while WinHelp and ModuleLink start
        /// collapsed.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool GeneralGroupCollapsed
        {
            // The key string must match the setting's name exactly, and the stored value is cast
            // back to bool.
            get { return (bool)this["GeneralGroupCollapsed"]; }
            set { this["GeneralGroupCollapsed"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool AppearanceGroupCollapsed
        {
            get { return (bool)this["AppearanceGroupCollapsed"]; }
            set { this["AppearanceGroupCollapsed"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool ConditionGroupCollapsed
        {
            get { return (bool)this["ConditionGroupCollapsed"]; }
            set { this["ConditionGroupCollapsed"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool WinHelpGroupCollapsed
        {
            get { return (bool)this["WinHelpGroupCollapsed"]; }
            set { this["WinHelpGroupCollapsed"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool ModuleLinkGroupCollapsed
        {
            get { return (bool)this["ModuleLinkGroupCollapsed"]; }
            set { this["ModuleLinkGroupCollapsed"] = value; }
        }

        /// <summary>
        /// Load the settings of the control.
        /// </summary>
        public override void Load()
        {
            base.Load();
            try
            {
                // load instance settings
                D2HTopicForm form = (D2HTopicForm)_form;
                form.PropertiesPage.GeneralGroupCollapsed = this.GeneralGroupCollapsed;
                form.PropertiesPage.AppearanceGroupCollapsed = this.AppearanceGroupCollapsed;
                form.PropertiesPage.ConditionGroupCollapsed = this.ConditionGroupCollapsed;
                form.PropertiesPage.WinHelpGroupCollapsed = this.WinHelpGroupCollapsed;
                form.PropertiesPage.ModuleLinkGroupCollapsed = this.ModuleLinkGroupCollapsed;
            }
            catch (Exception ex)
            {
                // Failures in this block are only traced, and groups not yet applied keep whatever
                // state the page already had.
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Save the settings of the control.
        /// </summary>
        public override void Save()
        {
            D2HTopicForm form = (D2HTopicForm)_form;

            // save instance settings
            this.GeneralGroupCollapsed = form.PropertiesPage.GeneralGroupCollapsed;
            this.AppearanceGroupCollapsed = form.PropertiesPage.AppearanceGroupCollapsed;
            this.ConditionGroupCollapsed = form.PropertiesPage.ConditionGroupCollapsed;
            this.WinHelpGroupCollapsed = form.PropertiesPage.WinHelpGroupCollapsed;
            // For target types other than these three, the page's current ModuleLink state is not
            // copied, so the stored value keeps what was saved before.
            if (form.PropertiesPage.TargetType == TargetType.HtmlHelp ||
                form.PropertiesPage.TargetType == TargetType.NetHelp ||
                form.PropertiesPage.TargetType == TargetType.None)
            {
                this.ModuleLinkGroupCollapsed = form.PropertiesPage.ModuleLinkGroupCollapsed;
            }

            // Called last so that the base class persists the values just copied from the page.
            base.Save();
        }
    }
}
