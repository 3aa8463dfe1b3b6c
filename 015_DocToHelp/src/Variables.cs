/*
 * Declares COM dispatch interfaces for a collection of text variables and for a single variable
 * with a name, text and condition. The collection adds, finds and removes a variable by its name
 * and condition together. GetEnumerator has dispatch id -4 (DISPID_NEWENUM), and
 * EnumeratorToEnumVariantMarshaler wraps the returned IEnumVARIANT as an IEnumerator, so foreach
 * works on the collection.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// The project's text variables; a variable is named by its name and condition together.
    /// </summary>
    [Guid("48425369-D1D6-41D2-92AC-BBC1AFB56302")]
    [ComImport]
    [DefaultMember("Item")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Variables : IEnumerable
    {
        // Methods
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Add takes name, text and condition in that order, but Variable.Update takes name,
        /// condition and text. Passing arguments by position between the two must not swap the last
        /// two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Variable Add([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Condition);
        /// <summary>
        /// Remove returns nothing, so it does not report whether a matching variable was found.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Condition);
        /// <summary>
        /// Dispatch id 0 is the default member, matching DefaultMember("Item"), so late-bound
        /// callers can index the collection by name and condition.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Variable Item([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Condition);
    }

    /// <summary>
    /// Name, Text and Condition only have getters, so Update is the only member here that changes a
    /// variable.
    /// </summary>
    [Guid("02D8D988-E14E-47CB-BCB8-6B4E26C584E2")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Variable
    {
        // Properties
        [DispId(1)]
        string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        string Text
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        string Condition
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        // Methods
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Update([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Condition, [MarshalAs(UnmanagedType.BStr)] string Text);
    }
}
