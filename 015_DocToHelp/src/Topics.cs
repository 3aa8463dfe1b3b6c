using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// Collection of topics (of a document, group, keyword or attribute); callers count it and walk
    /// it with its enumerator.
    /// </summary>
    [Guid("EB253CF7-F457-4C93-8941-0C5AC9C1F9F4")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Topics : IEnumerable
    {
        // Properties
        [DispId(4)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
        }

        // Methods
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
