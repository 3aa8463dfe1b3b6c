/*
 * Holds one version string as a const, which compiles into its users.
 */
using System;

namespace C1.D2HGlobals {

    internal class AppStatic {
        internal const String D2HVersion = "2008.1.0.381";
    }
}
