/*
 * String constants for see-also handling: tag and attribute names, an XPath selecting
 * comments/seealso elements, and a fictitious member ID.
 */
namespace C1.D2H.Sandcastle.Components
{
    internal static class SeeAlsoConsts
    {
        public const string TemporaryTag = "tempnodes";
        public const string SeeAlsoTags = "seealsoTags";
        public const string KeyAttribute = "key";
        public const string SeeAlsoXPath = "//comments/seealso";
        public const string FictitiousMemberId = "fictitious_member";
    }
}
