/*
 * Builds the XML transform that drops types and members outside the chosen visibility levels, and
 * reports whether the chosen levels reach beyond public and protected. When both settings equal
 * Public plus Protected, no transform is built and null is returned, so callers must treat null as
 * no filtering.
 */
using C1.D2H.Sandcastle.Xml.Transforms;
using C1.D2H.XmlSource.Utils;

namespace C1.D2H.Sandcastle
{
    internal static class VisibilityFilterManager
    {
        public const VisibilityFlags DefaultVisibility = VisibilityFlags.Public | VisibilityFlags.Protected;
        public static IXmlTransform CreateFilter(VisibilityFlags visibilityTypes, VisibilityFlags visibilityMembers)
        {
            if (((VisibilityFlags.Public | VisibilityFlags.Protected) == visibilityTypes) && ((VisibilityFlags.Public | VisibilityFlags.Protected) == visibilityMembers))
            {
                return null;
            }
            TypeVisibilityFilter typesFilter = new TypeVisibilityFilter();
            typesFilter.VisibilityFlags = visibilityTypes;
            MemberVisibilityFilter memberFilter = new MemberVisibilityFilter();
            memberFilter.VisibilityFlags = visibilityMembers;
            // Types are filtered before members, each by its own flag set.
            IXmlTransform transform = new GroupXmlTransform()
            {
                Transforms =
                    new IXmlTransform[] { typesFilter, memberFilter }
            };
            return transform;
        }
        public static bool IncludeInternalUsing(VisibilityFlags visibilityTypes, VisibilityFlags visibilityMembers)
        {
            bool includeInternal = false;
            VisibilityFlags[] visibilities = new VisibilityFlags[] { visibilityTypes, visibilityMembers };
            foreach(VisibilityFlags visibility in visibilities)
            {
                // Either setting including Private, Internal or ProtectedInternal, as checked by
                // Common.GetEnumFlag, makes the result true.
                includeInternal |= Common.GetEnumFlag(visibility, VisibilityFlags.Private);
                includeInternal |= Common.GetEnumFlag(visibility, VisibilityFlags.Internal);
                includeInternal |= Common.GetEnumFlag(visibility, VisibilityFlags.ProtectedInternal);
            }
            return includeInternal;
        }

    }
}
