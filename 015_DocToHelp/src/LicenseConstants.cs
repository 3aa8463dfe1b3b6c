/*
 * Names the two components that VerifyLicense checks; they have the implicit values 0 and 1 and
 * are sent to COM as those ints.
 */
namespace DocToHelp
{
    public enum LicenseConstants
    {
        d2hLicenseNaturalSearch,
        d2hLicenseProVersion
    }
}
