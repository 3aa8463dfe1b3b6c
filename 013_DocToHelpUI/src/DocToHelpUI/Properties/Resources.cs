namespace DocToHelpUI.Properties {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   The resource manager part of the strongly-typed resource class (its properties are in the
    ///   Resources*.Designer.cs files): reads Resources.resx, embedded as DocToHelpUI.Properties.Resources.
    /// </summary>
    internal partial class Resources {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("DocToHelpUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   The minimal source style sheet (StyleSheetManager.RefreshMinStyleSheet writes it to Paths.SourceMinCSS):
        ///   plain rules for the common tags, whose styles every sheet offers.
        /// </summary>
        internal static string C1H_Source_min {
            get {
                return ResourceManager.GetString("C1H_Source_min", resourceCulture);
            }
        }

        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
