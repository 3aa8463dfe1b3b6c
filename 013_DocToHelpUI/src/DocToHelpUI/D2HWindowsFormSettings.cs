/*
 * Saves and restores the layout of a D2HWindowsForm between sessions. Two splitter positions are
 * user-scoped settings on this object. The collapsed state of each collapsible group on the form's
 * four property pages is kept in four separate ApplicationSettingsBase objects. Load calls
 * base.Load and then pushes stored values into the form, while Save pulls the current values from
 * the form, calls base.Save and then saves the four group-state objects one by one.
 */
using System.Windows.Forms;

namespace DocToHelpUI
{
    /// <summary>
    /// Retrieves and stores settings for the windows dialog.
    /// </summary>

    public class D2HWindowsFormSettings: FormSettingsBase
    {
        /// <summary>
        /// Builds the four group-state stores up front, so Load and Save can use them without null
        /// checks. They come from the nested classes below, one per property page.
        /// </summary>
        public D2HWindowsFormSettings(D2HWindowsForm form)
            : base(form)
        {
            // The JavaHelp, WinHelp and HtmlHelp stores inherit BasicGroupCollapsed from this base
            // type, but each instance reads and writes its own values.
            _basePropertiesSettings = new WindowsPropertiesBaseSettings();
            _javaHelpPropertiesSettings = new WindowsPropertiesJavaHelpSettings();
            _winHelpPropertiesSettings = new WindowsPropertiesWinHelpSettings();
            _htmlHelpPropertiesSettings = new WindowsPropertiesHtmlHelpSettings();
        }

        /// <summary>
        /// The default of -1 marks a position that has never been stored; Load and Save both skip
        /// any value that is not positive. The name in the indexer must match the property name, or
        /// ApplicationSettingsBase throws SettingsPropertyNotFoundException.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SplitterDistance
        {
            get
            {
                return ((int)(this["SplitterDistance"]));
            }
            set
            {
                this["SplitterDistance"] = (int)value;
            }
        }
        /// <summary>
        /// Same scheme as SplitterDistance, for the preview splitter. With the default of -1
        /// nothing is applied, so the form keeps its own initial layout.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SplitterDistancePreview
        {
            get
            {
                return ((int)(this["SplitterDistancePreview"]));
            }
            set
            {
                this["SplitterDistancePreview"] = (int)value;
            }
        }

        /// <summary>
        /// Restores the stored state into the form. The whole body after base.Load sits in an empty
        /// catch, including the cast of _form. If any step throws, that step and all later pages
        /// keep their current state, and no error is reported.
        /// </summary>
        public override void Load()
        {
            base.Load();
            try
            {

                D2HWindowsForm form = (D2HWindowsForm)_form;

                // A stored 250 is applied to the form, while the default -1 (or 0) is skipped, so
                // a first run keeps the form's own splitter position.
                if (SplitterDistance > 0)
                    form.SplitterDistance = SplitterDistance;
                if (SplitterDistancePreview > 0)
                    form.SplitterDistancePreview = SplitterDistancePreview;

                WindowPropertiesBase propBase = form.PropertiesPageBase;
                // The key is copied before BasicGroupCollapsed is read, so the value is looked up
                // under this object's SettingsKey rather than the store's default key.
                _basePropertiesSettings.SettingsKey = SettingsKey;
                propBase.BasicGroupCollapsed = _basePropertiesSettings.BasicGroupCollapsed;

                WindowPropertiesJavaHelp propJavaHelp = form.PropertiesPageJavaHelp;
                _javaHelpPropertiesSettings.SettingsKey = SettingsKey;
                propJavaHelp.BasicGroupCollapsed = _javaHelpPropertiesSettings.BasicGroupCollapsed;
                propJavaHelp.PositionGroupCollapsed = _javaHelpPropertiesSettings.PositionGroupCollapsed;
                propJavaHelp.NavigationPaneGroupCollapsed = _javaHelpPropertiesSettings.NavigationPaneGroupCollapsed;

                WindowPropertiesWinHelp propWinHelp = form.PropertiesPageWinHelp;
                // These values are read without assigning SettingsKey first, so they come from
                // whatever key the store was built with.
                propWinHelp.BasicGroupCollapsed = _winHelpPropertiesSettings.BasicGroupCollapsed;
                propWinHelp.PositionGroupCollapsed = _winHelpPropertiesSettings.PositionGroupCollapsed;
                propWinHelp.ButtonsGroupCollapsed = _winHelpPropertiesSettings.ButtonsGroupCollapsed;
                propWinHelp.ColorGroupCollapsed = _winHelpPropertiesSettings.ColorGroupCollapsed;
                propWinHelp.AdvancedGroupCollapsed = _winHelpPropertiesSettings.AdvancedGroupCollapsed;

                WindowPropertiesHtmlHelp propHtmlHelp = form.PropertiesPageHtmlHelp;
                propHtmlHelp.BasicGroupCollapsed = _htmlHelpPropertiesSettings.BasicGroupCollapsed;
                propHtmlHelp.PositionGroupCollapsed = _htmlHelpPropertiesSettings.PositionGroupCollapsed;
                propHtmlHelp.ButtonsGroupCollapsed = _htmlHelpPropertiesSettings.ButtonsGroupCollapsed;
                propHtmlHelp.NavigationPaneGroupCollapsed = _htmlHelpPropertiesSettings.NavigationPaneGroupCollapsed;

            }
            catch { }
        }

        /// <summary>
        /// Copies the current form state into the settings and persists it. The cast at the start
        /// is outside the try, so a _form of another type throws to the caller. Everything after
        /// base.Save is wrapped in an empty catch.
        /// </summary>
        public override void Save()
        {
            D2HWindowsForm form = (D2HWindowsForm)_form;
            // The guard stops a collapsed or not-yet-laid-out splitter (0 or negative) from
            // overwriting a good stored value. For example, a form reporting 0 leaves the last
            // saved 250 in place.
            if (form.SplitterDistance > 0)
                SplitterDistance = form.SplitterDistance;
            if (form.SplitterDistancePreview > 0)
                SplitterDistancePreview = form.SplitterDistancePreview;

            // The splitter values are assigned before base.Save runs, so whatever base.Save
            // persists already holds the new positions.
            base.Save();

            // All group flags are copied first and the four stores are saved only afterwards. An
            // exception during copying therefore saves none of them, and one during saving skips
            // the stores after it.
            try
            {


                WindowPropertiesBase propBase = form.PropertiesPageBase;
                _basePropertiesSettings.BasicGroupCollapsed = propBase.BasicGroupCollapsed;

                WindowPropertiesJavaHelp propJavaHelp = form.PropertiesPageJavaHelp;
                _javaHelpPropertiesSettings.SettingsKey = SettingsKey;
                _javaHelpPropertiesSettings.BasicGroupCollapsed = propJavaHelp.BasicGroupCollapsed;
                _javaHelpPropertiesSettings.PositionGroupCollapsed = propJavaHelp.PositionGroupCollapsed;
                _javaHelpPropertiesSettings.NavigationPaneGroupCollapsed = propJavaHelp.NavigationPaneGroupCollapsed;

                WindowPropertiesWinHelp propWinHelp = form.PropertiesPageWinHelp;
                _winHelpPropertiesSettings.BasicGroupCollapsed = propWinHelp.BasicGroupCollapsed;
                _winHelpPropertiesSettings.PositionGroupCollapsed = propWinHelp.PositionGroupCollapsed;
                _winHelpPropertiesSettings.ButtonsGroupCollapsed = propWinHelp.ButtonsGroupCollapsed;
                _winHelpPropertiesSettings.ColorGroupCollapsed = propWinHelp.ColorGroupCollapsed;
                _winHelpPropertiesSettings.AdvancedGroupCollapsed = propWinHelp.AdvancedGroupCollapsed;

                WindowPropertiesHtmlHelp propHtmlHelp = form.PropertiesPageHtmlHelp;
                _htmlHelpPropertiesSettings.BasicGroupCollapsed = propHtmlHelp.BasicGroupCollapsed;
                _htmlHelpPropertiesSettings.PositionGroupCollapsed = propHtmlHelp.PositionGroupCollapsed;
                _htmlHelpPropertiesSettings.ButtonsGroupCollapsed = propHtmlHelp.ButtonsGroupCollapsed;
                _htmlHelpPropertiesSettings.NavigationPaneGroupCollapsed = propHtmlHelp.NavigationPaneGroupCollapsed;

                // Each store is persisted on its own call, because saving this object through
                // base.Save does not cover these separate ApplicationSettingsBase instances.
                _basePropertiesSettings.Save();
                _javaHelpPropertiesSettings.Save();
                _winHelpPropertiesSettings.Save();
                _htmlHelpPropertiesSettings.Save();

            }
            catch { }
        }

        #region "internal class definitions"
        //a bit nasty, because setting keys are solely derives from the class name
        //there is only one xml file per class name, that is where this hurts
        //so we need different class names for all different properties pages here
        
        //base
        public class WindowsPropertiesBaseSettings : System.Configuration.ApplicationSettingsBase
        {
            /// <summary>
            /// Defaults to expanded (false) until a value has been saved. The indexer returns
            /// object, and the cast unboxes it to bool.
            /// </summary>
            [System.Configuration.DefaultSettingValueAttribute("false")]
            [System.Configuration.UserScopedSettingAttribute()]
            public bool BasicGroupCollapsed
            {
                get
                {
                    return (bool)this["BasicGroupCollapsed"];
                }
                set
                {
                    this["BasicGroupCollapsed"] = (bool)value;
                }
            }
        }

        //position
        public class WindowsPropertiesPositionSettings : WindowsPropertiesBaseSettings
        {
            /// <summary>
            /// Deriving from the base settings gives every page with a position group both
            /// BasicGroupCollapsed and PositionGroupCollapsed.
            /// </summary>
            [System.Configuration.UserScopedSettingAttribute()]
            [System.Configuration.DefaultSettingValueAttribute("false")]
            public bool PositionGroupCollapsed
            {
                get
                {
                    return (bool)this["PositionGroupCollapsed"];
                }
                set
                {
                    this["PositionGroupCollapsed"] = (bool)value;
                }
            }         
        }
        
        //java help
        public class WindowsPropertiesJavaHelpSettings : WindowsPropertiesPositionSettings 
        {
            /// <summary>
            /// The JavaHelp page uses the basic, position and navigation-pane groups, which are
            /// exactly the three flags this class and its two ancestors declare.
            /// </summary>
            [System.Configuration.UserScopedSettingAttribute()]
            [System.Configuration.DefaultSettingValueAttribute("false")]
            public bool NavigationPaneGroupCollapsed
            {
                get
                {
                    return (bool)this["NavigationPaneGroupCollapsed"];
                }
                set
                {
                    this["NavigationPaneGroupCollapsed"] = (bool)value;
                }
            }        
        }

        //win help
        public class WindowsPropertiesWinHelpSettings : WindowsPropertiesPositionSettings
        {
            /// <summary>
            /// WinHelp adds three groups on top of the basic and position groups: buttons, color
            /// and advanced.
            /// </summary>
            [System.Configuration.UserScopedSettingAttribute()]
            [System.Configuration.DefaultSettingValueAttribute("false")] 
            public bool ButtonsGroupCollapsed
            {
                get
                {
                    return (bool)this["ButtonsGroupCollapsed"];
                }
                set
                {
                    this["ButtonsGroupCollapsed"] = (bool)value;
                }
            }

            [System.Configuration.UserScopedSettingAttribute()]
            [System.Configuration.DefaultSettingValueAttribute("false")]
            public bool ColorGroupCollapsed
            {
                get
                {
                    return (bool)this["ColorGroupCollapsed"];
                }
                set
                {
                    this["ColorGroupCollapsed"] = (bool)value;
                }
            }

            [System.Configuration.UserScopedSettingAttribute()]
            [System.Configuration.DefaultSettingValueAttribute("false")]
            public bool AdvancedGroupCollapsed
            {
                get
                {
                    return (bool)this["AdvancedGroupCollapsed"];
                }
                set
                {
                    this["AdvancedGroupCollapsed"] = (bool)value;
                }
            }      
        }

        //html help
        public class WindowsPropertiesHtmlHelpSettings : WindowsPropertiesPositionSettings
        {
            /// <summary>
            /// HtmlHelp derives from the position settings, not the JavaHelp settings, so it
            /// declares its own ButtonsGroupCollapsed. That value is stored apart from the WinHelp
            /// one of the same name.
            /// </summary>
            [System.Configuration.UserScopedSettingAttribute()]
            [System.Configuration.DefaultSettingValueAttribute("false")]
            public bool ButtonsGroupCollapsed
            {
                get
                {
                    return (bool)this["ButtonsGroupCollapsed"];
                }
                set
                {
                    this["ButtonsGroupCollapsed"] = (bool)value;
                }
            }

            /// <summary>
            /// This is a separate setting from the JavaHelp NavigationPaneGroupCollapsed, because
            /// each class gets its own settings storage.
            /// </summary>
            [System.Configuration.UserScopedSettingAttribute()]
            [System.Configuration.DefaultSettingValueAttribute("false")]
            public bool NavigationPaneGroupCollapsed
            {
                get
                {
                    return (bool)this["NavigationPaneGroupCollapsed"];
                }
                set
                {
                    this["NavigationPaneGroupCollapsed"] = (bool)value;
                }
            }        
        }
        #endregion

		#region private declarations
		/// <summary>
		/// One store per property page, created in the constructor and reused by every Load and
		/// Save on this instance.
		/// </summary>
		private WindowsPropertiesBaseSettings _basePropertiesSettings;
		private WindowsPropertiesJavaHelpSettings _javaHelpPropertiesSettings;
		private WindowsPropertiesWinHelpSettings _winHelpPropertiesSettings;
		private WindowsPropertiesHtmlHelpSettings _htmlHelpPropertiesSettings;
		#endregion


	}
}
