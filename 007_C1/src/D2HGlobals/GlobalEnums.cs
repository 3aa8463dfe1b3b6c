/*
 * Declares the licensing types, Word as 0 and Pro as 1, nested in an internal class.
 */
namespace C1.D2HGlobals
{
    internal class GlobalEnums
    {
        public enum LicensingType
        {
            Word = 0,
            Pro,
        }
    }
}
