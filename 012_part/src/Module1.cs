/*
 * Collects the native side of a mixed-mode module in one static class. It declares native string,
 * collection, GDI, COM, file and runtime entry points, plus small helpers that read and write
 * native objects at fixed byte offsets. It also holds handlers that plug into HTML and file
 * parsers, and the code that starts and stops the module's managed state. Native objects travel as
 * raw pointers and their fields are reached by offset, so each helper depends on the layout the
 * native side builds, with 4-byte pointers and counts. Start-up goes through
 * InitializeLanguageSupport, which counts the module in bjv before the real work;
 * OnAppDomainUnload and CleanupOnError decrement that count and only the last one calls csc.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the first OnAppDomainUnload through Interlocked.Exchange, so the unload work
	/// runs once even if the event fires again; ResetUninitializeStarted puts it back to 0.
	/// FixedAddressValueType keeps each of these statics at one address for the whole domain, so
	/// native code can hold a pointer to it.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitializeStarted;

	/// <summary>
	/// Progress marker that ResetNativeState returns to None.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress.State initializedNativeState;

	/// <summary>
	/// Cleared by ResetProcessInitialized; no method shown here sets it to true.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isProcessInitialized;

	/// <summary>
	/// Progress marker that ResetVtablesState returns to None.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress.State initializedVtablesState;

	/// <summary>
	/// While this is 0, OnAppDomainUnload does nothing; ResetInitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	/// <summary>
	/// Progress marker that ResetPerProcessState returns to None.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress.State initializedPerProcessState;

	/// <summary>
	/// Progress marker that ResetPerAppDomainState returns to None.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress.State initializedPerAppDomainState;

	/// <summary>
	/// Capacity, in entries, of the per-domain exit list; _initatexit_app_domain sets it to 32,
	/// which matches its 128-byte allocation of 4-byte entries.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded pointer to the first slot of the per-domain exit list, made by _encode_pointer over
	/// memory from Marshal.AllocHGlobal.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End marker of the per-domain exit list; it starts equal to the begin pointer, which marks an
	/// empty list.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the managed state object; GetManagedStateHandle turns it back into a
	/// GCHandle only when it is non-null, and AcquireManagedState clears it before creating new
	/// state.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* managedStateHandle;

	/// <summary>
	/// Number of AcquireManagedState calls not yet matched by ReleaseManagedState; when
	/// ReleaseManagedState brings it to 0 it calls csq.
	/// </summary>
	[FixedAddressValueType]
	internal static int managedStateRefCount;

	/// <summary>
	/// Declarations using ThisCall take the native object they act on as p0, so the string, array,
	/// map and list helpers below all receive that object first and often return it.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* AssignString(ATL.NativeHandle* p0, ATL.NativeHandle* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void delete(void* p0);

	/// <summary>
	/// Frees memory from AllocArray; UnescapeUrlPath and ReleaseBstrData use it for character
	/// buffers.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void FreeArray(void* p0);

	/// <summary>
	/// Takes a byte count, not a character count; callers below double the character count first.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* AllocArray(uint p0);

	/// <summary>
	/// Constructs a string object in caller-provided storage at p0; the other ConstructString
	/// overloads add a source or a string manager.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* ConstructString(ATL.NativeHandle* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyString(ATL.NativeHandle* p0);

	/// <summary>
	/// The ATL.ak* and ATL.NativeHandle* declarations are used on the same objects, since helpers
	/// below cast one pointer type to the other.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U2)]
	public static extern unsafe char GetCharAt(ATL.ak* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U2)]
	public static extern unsafe char IndexChar(ATL.ak* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool IsStringEmpty(ATL.ak* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* AssignString(ATL.NativeHandle* p0, sbyte p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* AppendString(ATL.NativeHandle* p0, ATL.ak* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* AppendString(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* AppendString(ATL.NativeHandle* p0, sbyte* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CompareString(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CompareStringNoCase(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DeleteChars(ATL.NativeHandle* p0, int p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int InsertText(ATL.NativeHandle* p0, int p1, char* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ReplaceText(ATL.NativeHandle* p0, char* p1, char* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int FindText(ATL.NativeHandle* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int FindText(ATL.NativeHandle* p0, char* p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int FindOneOf(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ReverseFind(ATL.NativeHandle* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* MakeUpper(ATL.NativeHandle* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* MakeLower(ATL.NativeHandle* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* TrimRight(ATL.NativeHandle* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* TrimLeft(ATL.NativeHandle* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* Mid(ATL.NativeHandle* p0, ATL.NativeHandle* p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* Mid(ATL.NativeHandle* p0, ATL.NativeHandle* p1, int p2, int p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* Left(ATL.NativeHandle* p0, ATL.NativeHandle* p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* Right(ATL.NativeHandle* p0, ATL.NativeHandle* p1, int p2);

	/// <summary>
	/// Cdecl rather than ThisCall, so p0 is an ordinary first argument; it takes two character
	/// pointers, each followed by an int.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void ConcatenateStrings(ATL.ak* p0, char* p1, int p2, char* p3, int p4);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* ConstructString(ATL.NativeHandle* p0, ATL.IAtlStringMgr* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* ConstructString(ATL.NativeHandle* p0, sbyte* p1, ATL.IAtlStringMgr* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.IAtlStringMgr* GetStringManager(ATL.NativeHandle* p0);

	/// <summary>
	/// ResetStringArray calls this with 0 and -1.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SetStringArraySize(CStringArray* p0, int p1, int p2);

	/// <summary>
	/// Returns the address of a value slot; SetMapPointer writes through it.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void** MapPointerAt(CMapStringToPtr* p0, char* p1);

	/// <summary>
	/// AddStringElement passes the current count as the index, which appends.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SetStringAtGrow(CStringArray* p0, int p1, ATL.NativeHandle* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyStringArray(CStringArray* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CStringArray* ConstructStringArray(CStringArray* p0);

	/// <summary>
	/// From here the Win32 and CRT declarations use StdCall or Cdecl to match those libraries.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* SelectObject(HDC__* p0, void* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HDC__* GetDC(HWND__* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int MulDiv(int p0, int p1, int p2);

	/// <summary>
	/// PreserveSig means the int result comes back as returned, with no exception for a failing
	/// value.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _com_dispatch_propget(IDispatch* p0, int p1, ushort p2, void* p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int _wcsicmp(char* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe double wcstod(char* p0, char** p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PathIsRelativeW(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CopyFileW(char* p0, char* p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* ConstructString(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int UrlEscapeW(char* p0, char* p1, uint* p2, uint p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int UrlUnescapeW(char* p0, char* p1, uint* p2, uint p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* ConstructString(ATL.NativeHandle* p0, sbyte* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* AppendString(ATL.NativeHandle* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int VariantChangeType(tagVARIANT* p0, tagVARIANT* p1, ushort p2, ushort p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int VariantClear(tagVARIANT* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void VariantInit(tagVARIANT* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int _wtol(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int _wcsnicmp(char* p0, char* p1, uint p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int SetFileAttributesW(char* p0, uint p1);

	/// <summary>
	/// Takes a raw byte count: ConstructBstr asks for 12 bytes and AddTag for 48 and 20.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* @new(uint p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* SysAllocString(char* p0);

	/// <summary>
	/// Helpers below pass a failing code here when a pointer is null, an allocation fails or an
	/// argument is not accepted, and do not test a return value.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void _com_issue_error(int p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int fputws(char* p0, _iobuf* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* GetStringBuffer(ATL.ak* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int fclose(_iobuf* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SetStringAtGrow(CStringArray* p0, int p1, char* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* fgetws(char* p0, int p1, _iobuf* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int feof(_iobuf* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe _iobuf* _wfopen(char* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int _wstat64i32(char* p0, _stat64i32* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void AfxThrowInvalidArgException();

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WideStringLength(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* AssignString(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* FormatString(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SysFreeString(char* p0);

	/// <summary>
	/// Used with InterlockedDecrement on the shared count at offset 8 of a string data block.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int InterlockedIncrement(int* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* ConstructString(ATL.NativeHandle* p0, ATL.NativeHandle* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetStringLength(ATL.ak* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int memcpy_s(void* p0, uint p1, void* p2, uint p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroySimpleString(ATL.ak* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* AssignString(ATL.NativeHandle* p0, sbyte* p1);

	/// <summary>
	/// ReleaseBstrData frees a block only when this returns 0.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int InterlockedDecrement(int* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* realloc(void* p0, uint p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* malloc(uint p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SetPointerArraySize(CPtrArray* p0, int p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SetPointerAtGrow(CPtrArray* p0, int p1, void* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ushort fgetwc(_iobuf* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint SysStringByteLen(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void free(void* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void RemovePointersAt(CPtrArray* p0, int p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyPointerArray(CPtrArray* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CPtrArray* ConstructPointerArray(CPtrArray* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int _wtoi(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void RemoveAllObjects(CMapStringToOb* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void GetNextObjectAssoc(CMapStringToOb* p0, __POSITION** p1, ATL.NativeHandle* p2, CObject** p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int LookupObject(CMapStringToOb* p0, char* p1, CObject** p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CObject** ObjectMapAt(CMapStringToOb* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyObjectMap(CMapStringToOb* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CMapStringToOb* ConstructObjectMap(CMapStringToOb* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* AllocSysString(ATL.NativeHandle* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe char* ConvertStringToBstr(sbyte* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int LookupPointer(CMapStringToPtr* p0, char* p1, void** p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyPointerMap(CMapStringToPtr* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CMapStringToPtr* ConstructPointerMap(CMapStringToPtr* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint SysStringLen(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern uint GetCurrentThreadId();

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int PostThreadMessageW(uint p0, uint p1, uint p2, int p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DeleteFileW(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* GetBufferSetLength(ATL.ak* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DispatchMessageW(tagMSG* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* CoTaskMemAlloc(uint p0);

	/// <summary>
	/// The __Cxx declarations give access to C++ exception registration and filtering.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SetCharAt(ATL.ak* p0, int p1, [MarshalAs(UnmanagedType.U2)] char p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* ConstructString(ATL.NativeHandle* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CollateString(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int InsertText(ATL.NativeHandle* p0, int p1, [MarshalAs(UnmanagedType.U2)] char p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* MakeReverse(ATL.NativeHandle* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* TrimRight(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* TrimLeft(ATL.NativeHandle* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void GetNextStringAssoc(CMapStringToString* p0, __POSITION** p1, ATL.NativeHandle* p2, ATL.NativeHandle* p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int MoveFileW(char* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* RemoveHeadPointer(CPtrList* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe __POSITION* AddTailPointer(CPtrList* p0, void* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe __POSITION* FindPointer(CPtrList* p0, __POSITION* p1, void* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint GetFullPathNameW(char* p0, uint p1, char* p2, char** p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* wcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int SetCurrentDirectoryW(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* StringMapAt(CMapStringToString* p0, char* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe int L_ResampleBitmap(struct_LEAD_Bitmap* p0, int p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CreateDirectoryW(char* p0, _SECURITY_ATTRIBUTES* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int LookupString(CMapStringToString* p0, char* p1, ATL.NativeHandle* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetFileStatus(char* p0, CFileStatus* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* PathFindExtensionW(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyPointerList(CPtrList* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CPtrList* ConstructPointerList(CPtrList* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyStringMap(CMapStringToString* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CMapStringToString* ConstructStringMap(CMapStringToString* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ReplaceText(ATL.NativeHandle* p0, [MarshalAs(UnmanagedType.U2)] char p1, [MarshalAs(UnmanagedType.U2)] char p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe double _wtof(char* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int LookupWordObject(CMapWordToOb* p0, ushort p1, CObject** p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RemoveObjectKey(CMapStringToOb* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CObject** WordMapAt(CMapWordToOb* p0, ushort p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DeleteException(CException* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void RemoveAllWordObjects(CMapWordToOb* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyWordMap(CMapWordToOb* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CMapWordToOb* ConstructWordMap(CMapWordToOb* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyWordArray(CWordArray* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWordArray* ConstructWordArray(CWordArray* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe int L_SaveBitmap(sbyte* p0, struct_LEAD_Bitmap* p1, int p2, int p3, int p4);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe int L_LoadBitmap(sbyte* p0, struct_LEAD_Bitmap* p1, int p2, int p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe int L_FileInfo(sbyte* p0, struct_file_information* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SetDWordAtGrow(CDWordArray* p0, int p1, uint p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint GetTempFileNameW(char* p0, char* p1, uint p2, char* p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint GetTempPathW(uint p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void CopyStringArray(CStringArray* p0, CStringArray* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* _wsetlocale(int p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int OleRun(IUnknown* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* TrimRight(ATL.NativeHandle* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.NativeHandle* TrimLeft(ATL.NativeHandle* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyStdioFile(CStdioFile* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ReadStringLine(CStdioFile* p0, ATL.NativeHandle* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void CloseStdioFile(CStdioFile* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CStdioFile* ConstructStdioFile(CStdioFile* p0, char* p1, uint p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void RemoveAllStrings(CMapStringToString* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int wcstol(char* p0, char** p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe __POSITION* AddTailObject(CObList* p0, CObject* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CObject* RemoveHeadObject(CObList* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyObjectList(CObList* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CObList* ConstructObjectList(CObList* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int LookupPointerWord(CMapPtrToWord* p0, void* p1, ushort* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ushort* PointerWordMapAt(CMapPtrToWord* p0, void* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void RemoveAllPointerWords(CMapPtrToWord* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void RemoveStringsAt(CStringArray* p0, int p1, int p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* wcsstr(char* p0, char* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyPointerWordMap(CMapPtrToWord* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CMapPtrToWord* ConstructPointerWordMap(CMapPtrToWord* p0, int p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.ak* ConstructSimpleString(ATL.ak* p0, ATL.IAtlStringMgr* p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void EmptySimpleString(ATL.ak* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RegCloseKey(HKEY__* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RemoveChar(ATL.NativeHandle* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* PathCombineW(char* p0, char* p1, char* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PathRelativePathToW(char* p0, char* p1, uint p2, char* p3, uint p4);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* LocalFree(void* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int SHGetSpecialFolderPathW(HWND__* p0, char* p1, int p2, int p3);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void GetLocalTime(_SYSTEMTIME* p0);

	/// <summary>
	/// ConstructPostDllMain and DestroyPostDllMain call this with a stored instance handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int AfxIsModuleDll();

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

	/// <summary>
	/// InitializeRawDllMain, ShutdownRawDllMain and ConstructPostRawDllMain call this with a null
	/// handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _getFiberPtrId();

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// InitializeLanguageSupport passes the message held in its string handle and the caught
	/// exception.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ThrowModuleLoadException(string p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RaiseModuleLoadError();

	/// <summary>
	/// CleanupOnError uses this to report a failure that happened while cleaning up after another
	/// one.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	/// <summary>
	/// InitializeUninitializer registers OnAppDomainUnload through this.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void terminate();

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain store only encoded pointers, so readers of those
	/// lists have to decode with _decode_pointer.
	/// </summary>
	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _encode_pointer(void* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _decode_pointer(void* p0);

	[DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Compares two 16-byte GUIDs byte by byte and returns 1 only when all 16 bytes match,
	/// otherwise 0 at the first differing byte. num counts the bytes left including the current
	/// one, so the check against 1 comes after the 16th byte matches. For example, GUIDs that
	/// differ only in the last byte pass 15 rounds and return 0 on the 16th comparison.
	/// </summary>
	internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		byte* ptr = (byte*) rguid1;
		byte* ptr2 = (byte*) rguid2;
		uint num = 16;
		while (*ptr == *ptr2)
		{
			if (num == 1)
			{
				return 1;
			}
			num -= 1;
			ptr++;
			ptr2++;
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SaveStringToFile(char* fileName, ATL.NativeHandle* @string, [MarshalAs(UnmanagedType.U1)] bool append, [MarshalAs(UnmanagedType.U1)] bool useUnicode)
	{
		_iobuf* file = Module1.bkq(fileName, append, useUnicode);
		if (file == null)
		{
			return false;
		}
		Module1.fputws(Module1.GetStringBuffer((ATL.ak*) @string), file);
		Module1.fclose(file);
		return true;
	}

	/// <summary>
	/// Copies path into a scratch buffer, runs UrlUnescapeW on that buffer, assigns the buffer's
	/// text to res and frees the buffer. The text at path is only read, never written.
	/// </summary>
	internal static unsafe void UnescapeUrlPath(char* path, ATL.NativeHandle* res)
	{
		char* ptr = path;
		while (*ptr != '\0')
		{
			ptr++;
		}
		// Character count including the terminator; for example "a%20b" has 5 characters, so value
		// is 6 and the buffer below gets 12 bytes.
		uint value = (uint) (ptr - path + 1);
		uint nSize;
		// Doubling to a byte count would wrap for counts above 2147483647, so that case asks for
		// uint.MaxValue bytes instead of a small wrapped size.
		if (value <= 2147483647U)
		{
			nSize = value << 1;
		}
		else
		{
			nSize = uint.MaxValue;
		}
		char* ptr2 = (char*) Module1.AllocArray(nSize);
		char* source = path;
		char* target = ptr2;
		char num;
		// The loop tests each character after storing it, so the terminating zero is copied too.
		do
		{
			num = *source;
			*target = num;
			source++;
			target++;
		}
		while (num != '\0');
		// No separate output buffer or size is given, only ptr2 and a flag value; the next line
		// reads the result back from ptr2.
		Module1.UrlUnescapeW(ptr2, null, null, 1048576u);
		Module1.AssignString(res, ptr2);
		// The buffer came from AllocArray, so it goes back through FreeArray rather than free or
		// delete.
		Module1.FreeArray((void*) ptr2);
	}

	/// <summary>
	/// True only for space, tab, carriage return and line feed; other characters, including U+00A0,
	/// give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsWhitespaceChar([MarshalAs(UnmanagedType.U2)] char character)
	{
		if (character != ' ' && character != '\t' && character != '\r' && character != '\n')
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Passes both arguments unchanged to uniformat.
	/// </summary>
	internal static unsafe void FormatUnicodeString(char* str, ATL.NativeHandle* buf)
	{
		Module1.uniformat(str, buf);
	}

	/// <summary>
	/// True for 0, 1 and 2, false for any other value, including negatives.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTypeZeroOneTwo(int type)
	{
		if (type != 0 && type != 2 && type != 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// True for 3, 4 and 10 only.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTypeThreeTenFour(int type)
	{
		if (type != 3 && type != 10 && type != 4)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// True only for 10; IsTypeThreeTenFour also accepts 10.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTypeTen(int type)
	{
		if (type != 10)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Wraps a COM pointer as the managed Target type with Marshal.GetTypedObjectForIUnknown. A
	/// null pointer gives null, and the as-cast also gives null when the wrapper is not a Target.
	/// </summary>
	internal static unsafe C1.D2H.RunTime.Target GetRuntimeTarget(IUnknown* runtime)
	{
		if (runtime != null)
		{
			return Marshal.GetTypedObjectForIUnknown((IntPtr) runtime, typeof(C1.D2H.RunTime.Target)) as C1.D2H.RunTime.Target;
		}
		return null;
	}

	/// <summary>
	/// Returns whatever AfxCreateDirectoryChain returns for path.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CreateDirectoryChain(char* path)
	{
		return Module1.AfxCreateDirectoryChain(path);
	}

	/// <summary>
	/// True only when CompareString returns 0 for the string and psz2.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringEquals(ATL.NativeHandle* str1, char* psz2)
	{
		return Module1.CompareString(str1, psz2) == 0;
	}

	/// <summary>
	/// Reads the interface pointer held in the first slot of c. A null pointer is reported through
	/// _com_issue_error, so callers can use the result without their own null check. GetProject,
	/// GetDocument, GetHelpTarget, GetTopic, GetTopics, GetStyle, GetDocToHelp,
	/// GetRichTextVariables, GetStyles, GetEnumVariant, GetTopicHeaders and GetTopicFooters have
	/// the same code for other interface types.
	/// </summary>
	internal static unsafe DocToHelp.Documents* GetDocuments(aw* c)
	{
		DocToHelp.Documents* i_punk = *(DocToHelp.Documents**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a Project pointer.
	/// </summary>
	internal static unsafe DocToHelp.Project* GetProject(av* c)
	{
		DocToHelp.Project* i_punk = *(DocToHelp.Project**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a Document pointer.
	/// </summary>
	internal static unsafe DocToHelp.Document* GetDocument(ax* c)
	{
		DocToHelp.Document* i_punk = *(DocToHelp.Document**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a HelpTarget pointer.
	/// </summary>
	internal static unsafe DocToHelp.HelpTarget* GetHelpTarget(ay* c)
	{
		DocToHelp.HelpTarget* i_punk = *(DocToHelp.HelpTarget**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Turns str2 into its character buffer with GetStringBuffer and compares str1 against it with
	/// CompareString; true only for a result of 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringEquals(ATL.NativeHandle* str1, ATL.NativeHandle* str2)
	{
		return Module1.CompareString(str1, Module1.GetStringBuffer((ATL.ak*) str2)) == 0;
	}

	/// <summary>
	/// Shrinks the array to size 0 through SetStringArraySize, passing -1 as the second argument.
	/// </summary>
	internal static unsafe void ResetStringArray(CStringArray* c)
	{
		Module1.SetStringArraySize(c, 0, -1);
	}

	/// <summary>
	/// MapPointerAt returns the address of the value slot for key, and writing through it stores
	/// newValue under key, replacing any earlier value.
	/// </summary>
	internal static unsafe void SetMapPointer(CMapStringToPtr* c, char* key, void* newValue)
	{
		*Module1.MapPointerAt(c, key) = newValue;
	}

	/// <summary>
	/// The element count sits at offset 8 of the array, so storing at index count with
	/// SetStringAtGrow appends. It returns the new element's index, for example 3 when the array
	/// held 3 strings.
	/// </summary>
	internal static unsafe int AddStringElement(CStringArray* c, ATL.NativeHandle* newElement)
	{
		int num = *(int*) ((long) c + 8L);
		Module1.SetStringAtGrow(c, num, newElement);
		return num;
	}

	/// <summary>
	/// Thin forward to CopyFileW; a nonzero bFailIfExists makes the copy fail when lpNewFileName
	/// already exists.
	/// </summary>
	internal static unsafe int CopyFile(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists)
	{
		return Module1.CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
	}

	/// <summary>
	/// Clears the variant and passes a failing (negative) VariantClear result to _com_issue_error;
	/// ClearVariant below ignores that result.
	/// </summary>
	internal static unsafe void ClearVariantChecked(_variant_t* c)
	{
		int num = Module1.VariantClear((tagVARIANT*) c);
		if (num < 0)
		{
			Module1._com_issue_error(num);
		}
	}

	/// <summary>
	/// Same clear as ClearVariantChecked with the result discarded.
	/// </summary>
	internal static unsafe void ClearVariant(_variant_t* c)
	{
		Module1.VariantClear((tagVARIANT*) c);
	}

	/// <summary>
	/// Puts the variant into its initial empty state with VariantInit and returns c so the call can
	/// be chained.
	/// </summary>
	internal static unsafe _variant_t* ConstructVariant(_variant_t* c)
	{
		Module1.VariantInit((tagVARIANT*) c);
		return c;
	}

	/// <summary>
	/// A shared string data block holds the BSTR at offset 0, a separate buffer at offset 4 and a
	/// reference count at offset 8. The count is decremented atomically, and only the call that
	/// brings it to 0 frees the BSTR with SysFreeString, the buffer with FreeArray and the block
	/// with delete. Returns the new count, for example 1 when two holders shared the block and one
	/// let go.
	/// </summary>
	internal static unsafe uint ReleaseBstrData(BstrHandle.Data_t* c)
	{
		uint num = (uint) Module1.InterlockedDecrement((int*) ((long) c + 8L));
		// c has to be non-null on entry, because the decrement above already reads through it.
		if (num == 0 && c != null)
		{
			char* i_string = *(char**) c;
			if (i_string != null)
			{
				Module1.SysFreeString(i_string);
			}
			void* intPtr = *(void**) ((long) c + 4L);
			if (intPtr != null)
			{
				Module1.FreeArray(intPtr);
			}
			Module1.delete((void*) c);
		}
		return num;
	}

	/// <summary>
	/// Drops this handle's reference and clears the handle's slot, so a later ReleaseBstr does
	/// nothing and GetBstrAddress builds a fresh block.
	/// </summary>
	internal static unsafe void ReleaseBstr(BstrHandle* c)
	{
		BstrHandle.Data_t* i_pwstr = *(BstrHandle.Data_t**) c;
		if (i_pwstr != null)
		{
			Module1.ReleaseBstrData(i_pwstr);
			*(int*) ((long) c + 0L) = 0;
		}
	}

	/// <summary>
	/// Allocates a 12-byte data block with count 1 and no buffer, copies s into a new BSTR and
	/// stores the block in c. A null s gives a block holding a null BSTR with no error. A failed
	/// copy of a non-null s, or a failed block allocation, is reported through _com_issue_error.
	/// </summary>
	internal static unsafe BstrHandle* ConstructBstr(BstrHandle* c, char* s)
	{
		BstrHandle.Data_t* ptr = (BstrHandle.Data_t*) Module1.@new(12u);
		// flag is set only once the block is fully set up, so if an exception leaves the try
		// before that, the finally deletes the half-built block.
		bool flag = false;
		BstrHandle.Data_t* data_t;
		try
		{
			if (ptr != null)
			{
				*(int*) ((long) ptr + 4L) = 0;
				*(int*) ((long) ptr + 8L) = 1;
				char* intPtr = Module1.SysAllocString(s);
				*(char**) ptr = intPtr;
				// SysAllocString returns null for null input, so null is a failure only when s
				// itself was non-null.
				if (intPtr == null && s != null)
				{
					Module1._com_issue_error(-2147024882);
				}
				data_t = ptr;
				flag = true;
			}
			else
			{
				data_t = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*) ptr);
			}
		}
		*(BstrHandle.Data_t**) c = data_t;
		// The handle slot is written before this test, so after a failure c holds null rather than
		// an old pointer.
		if (data_t == null)
		{
			Module1._com_issue_error(-2147024882);
		}
		return c;
	}

	/// <summary>
	/// Checks nIndex against the count at offset 8 and returns the address of that element in the
	/// data area whose address is at offset 4. Elements are 4 bytes apart, so index 2 lies 8 bytes
	/// past the start. A negative or too-large index goes to AfxThrowInvalidArgException, and the
	/// null after it is reached only if that call returns.
	/// </summary>
	internal static unsafe ATL.NativeHandle* GetStringAt(CStringArray* c, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*) ((long) c + 8L))
		{
			return (ATL.NativeHandle*) (*(int*) ((long) c + 4L) + nIndex * 4);
		}
		Module1.AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// Reads the same count field GetStringAt checks against.
	/// </summary>
	internal static unsafe int GetStringCount(CStringArray* c)
	{
		return *(int*) ((long) c + 8L);
	}

	/// <summary>
	/// Returns true for every parser and percent; neither argument is read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReportParseProgress(CFileParser* c, int percent)
	{
		return true;
	}

	/// <summary>
	/// Builds a 48-byte tag record: its own copy of the name at 0, the name length at 4, the
	/// handler at 8, a sequence number at 24, strictCheck at 33, closeTag at 40 and a new pointer
	/// array at 44. All other fields are zeroed. The record is appended to the parser's pointer
	/// array at offset 24 and also returned. Each call first bumps the counter at offset 48 of the
	/// parser, so tags are numbered 1, 2, 3 in the order they are added.
	/// </summary>
	internal static unsafe structTag* AddTag(CFileParser* c, char* pTagName, void* pFunction, [MarshalAs(UnmanagedType.U1)] bool strictCheck, structTag* closeTag)
	{
		structTag* ptr = (structTag*) Module1.@new(48u);
		char* ptr2 = pTagName;
		while (*ptr2 != '\0')
		{
			ptr2++;
		}
		// Length without the terminator; for example "table" gives 5, stored at offset 4, and the
		// copy below takes (5+1)*2 = 12 bytes.
		uint value = (uint) (ptr2 - pTagName);
		*(int*) ((long) ptr + 4L) = (int) value;
		uint nSize;
		// Same guard as UnescapeUrlPath: a length too large to double asks for uint.MaxValue bytes
		// instead of a wrapped size.
		if (value + 1 <= 2147483647U)
		{
			nSize = value + 1 << 1;
		}
		else
		{
			nSize = uint.MaxValue;
		}
		char* intPtr2 = (char*) Module1.AllocArray(nSize);
		*(char**) ptr = intPtr2;
		char* ptr3 = pTagName;
		char* ptr4 = intPtr2;
		char num;
		// Copies up to and including the terminating zero, so the stored name ends with 0 like the
		// source.
		do
		{
			num = *ptr3;
			*ptr4 = num;
			ptr3++;
			ptr4++;
		}
		while (num != '\0');
		*(void**) ((long) ptr + 8L) = pFunction;
		*(bool*) ((long) ptr + 33L) = strictCheck;
		*(int*) ((long) ptr + 12L) = 0;
		*(int*) ((long) ptr + 16L) = 0;
		*(int*) ((long) c + 48L) = *(int*) ((long) c + 48L) + 1;
		*(int*) ((long) ptr + 24L) = *(int*) ((long) c + 48L);
		*(sbyte*) ((long) ptr + 30L) = 0;
		*(sbyte*) ((long) ptr + 31L) = 0;
		*(sbyte*) ((long) ptr + 32L) = 0;
		*(sbyte*) ((long) ptr + 28L) = 0;
		*(sbyte*) ((long) ptr + 29L) = 0;
		*(int*) ((long) ptr + 36L) = 0;
		*(structTag**) ((long) ptr + 40L) = closeTag;
		// A 20-byte block becomes an empty pointer array for this tag. If ConstructPointerArray
		// leaves by an exception, flag stays false and the finally gives the raw block to
		// FreeObject through ___CxxCallUnwindDelDtor. If @new returned null, offset 44 simply gets
		// null.
		CPtrArray* ptr5 = (CPtrArray*) Module1.@new(20u);
		bool flag = false;
		CPtrArray* cPtrArray;
		try
		{
			if (ptr5 != null)
			{
				cPtrArray = Module1.ConstructPointerArray(ptr5);
				flag = true;
			}
			else
			{
				cPtrArray = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>) (&Module1.FreeObject), (void*) ptr5);
			}
		}
		*(CPtrArray**) ((long) ptr + 44L) = cPtrArray;
		// Offset 32 of the parser is the count field of the array at offset 24, so the new tag
		// goes to the end of that array.
		Module1.SetPointerAtGrow((CPtrArray*) ((long) c + 24L), *(int*) ((long) c + 32L), (void*) ptr);
		return ptr;
	}

	internal static unsafe void ReplaceToEnd(CFileParser* c, char* @string, int begin)
	{
		Module1.bon(c, @string, begin, -1);
	}

	/// <summary>
	/// After the bon call, stores pos at offset 8 of the parser. SkipToCloseTag, SkipAndMarkFirst,
	/// SkipAndMarkSecond and SkipIfUnmarked all move the parser through this method.
	/// </summary>
	internal static unsafe void SetParsePosition(CFileParser* c, int pos)
	{
		Module1.bon(c, null, pos, 0);
		*(int*) ((long) c + 8L) = pos;
	}

	/// <summary>
	/// Zeroes the pointer slot and returns c; the overload with a second argument also rejects a
	/// nonzero argument.
	/// </summary>
	internal static unsafe av* InitProjectPointer(av* c)
	{
		*(int*) ((long) c + 0L) = 0;
		return c;
	}

	internal static unsafe void FreeObject(void* p)
	{
		Module1.delete(p);
	}

	internal static unsafe void* AllocObject(uint nSize)
	{
		return Module1.@new(nSize);
	}

	/// <summary>
	/// When fCopy is set and bstr is non-null, makes a new BSTR with the same byte length, which
	/// keeps embedded zeros. Otherwise it stores bstr itself, so the block owns that BSTR and
	/// ReleaseBstrData frees it when the count reaches 0. Allocation failures are reported like in
	/// the other ConstructBstr overloads.
	/// </summary>
	internal static unsafe BstrHandle* ConstructBstr(BstrHandle* c, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
	{
		BstrHandle.Data_t* ptr = (BstrHandle.Data_t*) Module1.@new(12u);
		bool flag = false;
		BstrHandle.Data_t* data_t;
		try
		{
			if (ptr != null)
			{
				*(int*) ((long) ptr + 4L) = 0;
				*(int*) ((long) ptr + 8L) = 1;
				if (fCopy && bstr != null)
				{
					// SysStringByteLen reads the stored length, so a BSTR with an odd byte count
					// or inner zeros is copied exactly.
					char* intPtr = Module1.SysAllocStringByteLen((sbyte*) bstr, Module1.SysStringByteLen(bstr));
					*(char**) ptr = intPtr;
					if (intPtr == null)
					{
						Module1._com_issue_error(-2147024882);
					}
				}
				else
				{
					*(char**) ptr = bstr;
				}
				data_t = ptr;
				flag = true;
			}
			else
			{
				data_t = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*) ptr);
			}
		}
		*(BstrHandle.Data_t**) c = data_t;
		if (data_t == null)
		{
			Module1._com_issue_error(-2147024882);
		}
		return c;
	}

	/// <summary>
	/// Same layout and bounds check as GetStringAt. It returns the slot's address, so callers can
	/// read the stored pointer or replace it.
	/// </summary>
	internal static unsafe void** GetPointerAt(CPtrArray* c, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*) ((long) c + 8L))
		{
			return (void**) (*(int*) ((long) c + 4L) + nIndex * 4);
		}
		Module1.AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a Topic pointer.
	/// </summary>
	internal static unsafe DocToHelp.Topic* GetTopic(bm* c)
	{
		DocToHelp.Topic* i_punk = *(DocToHelp.Topic**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Frees the BSTR and zeroes the variable, so a second call passes null, which SysFreeString
	/// accepts.
	/// </summary>
	internal static unsafe void FreeBstrPointer(char** bstr)
	{
		Module1.SysFreeString(*bstr);
		*(int*) ((long) bstr + 0L) = 0;
	}

	/// <summary>
	/// The CHTMLDocument callbacks from here to FilterDataObject return fixed codes. Only
	/// TranslateUrl and FilterDataObject write anything: each clears its out-parameter. This one
	/// reports success and ignores dispID.
	/// </summary>
	internal static unsafe int OnPropertyChanged(CHTMLDocument* c, int dispID)
	{
		return 0;
	}

	/// <summary>
	/// Returns a constant negative code, so COM callers see a failure; GetMoniker, GetContainer,
	/// ShowObject, OnShowWindow, RequestNewObjectLayout, GetTypeInfoCount, GetTypeInfo,
	/// GetIDsOfNames, ShowContextMenu and GetDropTarget return the same constant.
	/// </summary>
	internal static unsafe int SaveObject(CHTMLDocument* c)
	{
		return -2147467263;
	}

	internal static unsafe int GetMoniker(CHTMLDocument* c, uint dwAssign, uint dwWhichMoniker, IMoniker** ppmk)
	{
		return -2147467263;
	}

	internal static unsafe int GetContainer(CHTMLDocument* c, IOleContainer** ppContainer)
	{
		return -2147467263;
	}

	internal static unsafe int ShowObject(CHTMLDocument* c)
	{
		return -2147467263;
	}

	internal static unsafe int OnShowWindow(CHTMLDocument* c, int fShow)
	{
		return -2147467263;
	}

	internal static unsafe int RequestNewObjectLayout(CHTMLDocument* c)
	{
		return -2147467263;
	}

	/// <summary>
	/// pctinfo is not written, so the caller's value stays as it was.
	/// </summary>
	internal static unsafe int GetTypeInfoCount(CHTMLDocument* c, uint* pctinfo)
	{
		return -2147467263;
	}

	internal static unsafe int GetTypeInfo(CHTMLDocument* c, uint iTInfo, uint lcid, ITypeInfo** ppTInfo)
	{
		return -2147467263;
	}

	internal static unsafe int GetIDsOfNames(CHTMLDocument* c, _GUID* riid, char** rgszNames, uint cNames, uint lcid, int* rgDispId)
	{
		return -2147467263;
	}

	internal static unsafe int ShowContextMenu(CHTMLDocument* c, uint dwID, tagPOINT* ppt, IUnknown* pcmdtReserved, IDispatch* pdispReserved)
	{
		return -2147467263;
	}

	/// <summary>
	/// Reports success without writing to pInfo, so the structure keeps whatever the caller put
	/// there.
	/// </summary>
	internal static unsafe int GetHostInfo(CHTMLDocument* c, _DOCHOSTUIINFO* pInfo)
	{
		return 0;
	}

	/// <summary>
	/// ShowUI through TranslateAccelerator report success and read none of their arguments.
	/// </summary>
	internal static unsafe int ShowUI(CHTMLDocument* c, uint dwID, IOleInPlaceActiveObject* pActiveObject, IOleCommandTarget* pCommandTarget, IOleInPlaceFrame* pFrame, IOleInPlaceUIWindow* pDoc)
	{
		return 0;
	}

	internal static unsafe int HideUI(CHTMLDocument* c)
	{
		return 0;
	}

	internal static unsafe int UpdateUI(CHTMLDocument* c)
	{
		return 0;
	}

	internal static unsafe int EnableModeless(CHTMLDocument* c, int fEnable)
	{
		return 0;
	}

	internal static unsafe int OnDocWindowActivate(CHTMLDocument* c, int fActivate)
	{
		return 0;
	}

	internal static unsafe int OnFrameWindowActivate(CHTMLDocument* c, int fActivate)
	{
		return 0;
	}

	internal static unsafe int ResizeBorder(CHTMLDocument* c, tagRECT* prcBorder, IOleInPlaceUIWindow* pUIWindow, int fRameWindow)
	{
		return 0;
	}

	internal static unsafe int TranslateAccelerator(CHTMLDocument* c, tagMSG* lpMsg, _GUID* pguidCmdGroup, uint nCmdID)
	{
		return 0;
	}

	internal static unsafe int GetDropTarget(CHTMLDocument* c, IDropTarget* pDropTarget, IDropTarget** ppDropTarget)
	{
		return -2147467263;
	}

	/// <summary>
	/// Sets *ppchURLOut to null and returns 1, a success code other than 0, so no translated URL is
	/// handed back.
	/// </summary>
	internal static unsafe int TranslateUrl(CHTMLDocument* c, uint dwTranslate, char* pchURLIn, char** ppchURLOut)
	{
		*(int*) ((long) ppchURLOut + 0L) = 0;
		return 1;
	}

	/// <summary>
	/// Same pattern as TranslateUrl: *ppDORet becomes null and the result is 1.
	/// </summary>
	internal static unsafe int FilterDataObject(CHTMLDocument* c, IDataObject* pDO, IDataObject** ppDORet)
	{
		*(int*) ((long) ppDORet + 0L) = 0;
		return 1;
	}

	/// <summary>
	/// Returns true for any document.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReturnTrue(CHTMLDocument* c)
	{
		return true;
	}

	internal static unsafe void OnDocumentLoaded(CHTMLDocument* c)
	{
	}

	/// <summary>
	/// Returns true for every element; OnElementProcessed and both OnLinkChanged overloads do
	/// nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldProcessElement(CHTMLDocument* c, IHTMLElement* elem)
	{
		return true;
	}

	internal static unsafe void OnElementProcessed(CHTMLDocument* c, IHTMLElement* elem)
	{
	}

	internal static unsafe void OnLinkChanged(CHTMLDocument* c, IHTMLImgElement* img, char* changedPath, [MarshalAs(UnmanagedType.U1)] bool isPassthrough)
	{
	}

	internal static unsafe void OnLinkChanged(CHTMLDocument* c, IHTMLAnchorElement* anchor, char* changedPath, [MarshalAs(UnmanagedType.U1)] bool isPassthrough)
	{
	}

	/// <summary>
	/// Passes info to brx cast as an IHTMLElement*, leaves outputInfo untouched and returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ProcessElementInfo(CHTMLDocument* self, IHTMLElement* elem, char* info, ATL.NativeHandle* outputInfo)
	{
		Module1.brx(self, elem, (IHTMLElement*) info);
		return false;
	}

	/// <summary>
	/// Appends the name to the string array at offset 44, at the index given by its count at 52,
	/// and the handler to the pointer array at 64, at its count at 72. Name and handler share an
	/// index only while both arrays have the same size.
	/// </summary>
	internal static unsafe void RegisterTagHandler(CHTMLDocument* c, char* pTagName, void* pFunction)
	{
		Module1.SetStringAtGrow((CStringArray*) ((long) c + 44L), *(int*) ((long) c + 52L), pTagName);
		Module1.SetPointerAtGrow((CPtrArray*) ((long) c + 64L), *(int*) ((long) c + 72L), pFunction);
	}

	/// <summary>
	/// The count at offset 84 is raised with plain arithmetic rather than an interlocked call, and
	/// the new value is returned.
	/// </summary>
	internal static unsafe uint AddRef(CHTMLDocument* c)
	{
		*(int*) ((long) c + 84L) = *(int*) ((long) c + 84L) + 1;
		return (uint) *(int*) ((long) c + 84L);
	}

	/// <summary>
	/// When the count at offset 84 reaches 0, calls bqu on the object, deletes it and returns 0; c
	/// must not be used after that.
	/// </summary>
	internal static unsafe uint Release(CHTMLDocument* c)
	{
		*(int*) ((long) c + 84L) = *(int*) ((long) c + 84L) + -1;
		uint num = (uint) *(int*) ((long) c + 84L);
		if (num == 0)
		{
			Module1.bqu(c);
			Module1.delete((void*) c);
			return 0;
		}
		return num;
	}

	/// <summary>
	/// Returns btn's result for the element, with 0 and 0 as the last two arguments.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CheckElement(CHTMLDocument* c, IHTMLElement* elem)
	{
		return Module1.btn(c, elem, 0, 0);
	}

	/// <summary>
	/// Inverts bsp's result; info and outputInfo are not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FilterElement(CHTMLDocument* self, IHTMLElement* elem, char* info, ATL.NativeHandle* outputInfo)
	{
		return !Module1.bsp(self, elem);
	}

	/// <summary>
	/// Opposite of the StringEquals overload with the same arguments: false only when CompareString
	/// returns 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringNotEquals(ATL.NativeHandle* str1, ATL.NativeHandle* str2)
	{
		if (Module1.CompareString(str1, Module1.GetStringBuffer((ATL.ak*) str2)) == 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Opposite of StringEquals(str1, psz2).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringNotEquals(ATL.NativeHandle* str1, char* psz2)
	{
		if (Module1.CompareString(str1, psz2) == 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Compares the two BSTRs over their stored lengths, so embedded zeros count. The first
	/// differing character in the shared prefix decides, and the result is the difference of the
	/// two code units: "abc" against "abd" gives 'c'-'d' = -1. When one string is a prefix of the
	/// other, the shorter is less: "ab" against "abc" gives -1, the reverse gives 1, identical text
	/// gives 0. A null BSTR has length 0.
	/// </summary>
	internal static unsafe int CompareBstrData(BstrHandle.Data_t* c, BstrHandle.Data_t* str)
	{
		uint num = Module1.SysStringLen(*(char**) c);
		uint num2 = Module1.SysStringLen(*(char**) str);
		uint num3 = num;
		if (num3 > num2)
		{
			num3 = num2;
		}
		char* ptr = *(char**) c;
		char* ptr2 = *(char**) str;
		while (num3 > 0)
		{
			num3 -= 1;
			if (*ptr != *ptr2)
			{
				return (int) *ptr - (int) *ptr2;
			}
			ptr2++;
			ptr++;
		}
		if (num < num2)
		{
			return -1;
		}
		return num != num2 ? 1 : 0;
	}

	/// <summary>
	/// True only when buv returns 0 for the two handles.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BstrEquals(BstrHandle* c, BstrHandle* str)
	{
		return Module1.buv(c, str) == 0;
	}

	/// <summary>
	/// Writes type tag 8 at offset 0 and a new BSTR at offset 8. A null pSrc stores null without
	/// error; a failed copy of a non-null pSrc goes to _com_issue_error.
	/// </summary>
	internal static unsafe _variant_t* ConstructVariant(_variant_t* c, char* pSrc)
	{
		*(ushort*) ((long) c + 0L) = 8;
		char* intPtr = Module1.SysAllocString(pSrc);
		*(char**) ((long) c + 8L) = intPtr;
		if (intPtr == null && pSrc != null)
		{
			Module1._com_issue_error(-2147024882);
		}
		return c;
	}

	/// <summary>
	/// Builds a data block with count 1 whose BSTR comes from ConvertStringToBstr on the narrow
	/// string s; block failures are handled like in the other overloads.
	/// </summary>
	internal static unsafe BstrHandle* ConstructBstr(BstrHandle* c, sbyte* s)
	{
		BstrHandle.Data_t* ptr = (BstrHandle.Data_t*) Module1.@new(12u);
		bool flag = false;
		BstrHandle.Data_t* data_t;
		try
		{
			if (ptr != null)
			{
				*(int*) ((long) ptr + 4L) = 0;
				*(int*) ((long) ptr + 8L) = 1;
				*(char**) ptr = Module1.ConvertStringToBstr(s);
				data_t = ptr;
				flag = true;
			}
			else
			{
				data_t = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*) ptr);
			}
		}
		*(BstrHandle.Data_t**) c = data_t;
		if (data_t == null)
		{
			Module1._com_issue_error(-2147024882);
		}
		return c;
	}

	/// <summary>
	/// Writes 0 to the int at offset 0 and info to the double at offset 8 of the measure record.
	/// </summary>
	internal static unsafe void SetMeasureInfo(d2hMeasureInfo* c, double info)
	{
		*(int*) ((long) c + 0L) = 0;
		*(double*) ((long) c + 8L) = info;
	}

	/// <summary>
	/// The CHTMLStyle accessors read fixed offsets: flags at 4, two byte flags at 136 and 137, a
	/// level at 140, a kind at 96 and a bit set at 88.
	/// </summary>
	internal static unsafe int GetStyleFlags(CHTMLStyle* c)
	{
		return *(int*) ((long) c + 4L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasStyleFlagOne(CHTMLStyle* c)
	{
		return *(byte*) ((long) c + 136L) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasStyleFlagTwo(CHTMLStyle* c)
	{
		return *(byte*) ((long) c + 137L) != 0;
	}

	internal static unsafe int GetStyleLevel(CHTMLStyle* c)
	{
		return *(int*) ((long) c + 140L);
	}

	internal static unsafe int GetStyleKind(CHTMLStyle* c)
	{
		return *(int*) ((long) c + 96L);
	}

	/// <summary>
	/// True when bit 2 or bit 4 of the bit set at 88 is on, the same as (bits &amp; 6) != 0. For
	/// example, 5 gives true through bit 4, and 9 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlagTwoOrFour(CHTMLStyle* c)
	{
		return (*(int*) ((long) c + 88L) & 2) != 0 || (*(int*) ((long) c + 88L) & 4) != 0;
	}

	/// <summary>
	/// True for any level at offset 140 other than 8, negatives included.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStyleNotEight(CHTMLStyle* c)
	{
		if (*(int*) ((long) c + 140L) != 8)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The string destroyed is the one at offset 0 of BulletFontInfo; the other fields that
	/// CopyBulletFontInfo copies are plain values.
	/// </summary>
	internal static unsafe void DestroyBulletFontInfo(BulletFontInfo* c)
	{
		Module1.DestroyString((ATL.NativeHandle*) c);
	}

	/// <summary>
	/// The CVariableParser hooks from here to OnVariableParsed do nothing, and ShouldParseVariable
	/// accepts every element.
	/// </summary>
	internal static unsafe void ResetVariableParser(CVariableParser* c)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldParseVariable(CVariableParser* c, IHTMLElement* elem)
	{
		return true;
	}

	internal static unsafe void OnVariableParsed(CVariableParser* c, IHTMLElement* elem)
	{
	}

	/// <summary>
	/// Zeroes the first 24 bytes of the status record as three 64-bit stores; the rest of it is not
	/// touched.
	/// </summary>
	internal static unsafe CFileStatus* ClearFileStatus(CFileStatus* c)
	{
		*(long*) ((long) c + 0L) = 0L;
		*(long*) ((long) c + 8L) = 0L;
		*(long*) ((long) c + 16L) = 0L;
		return c;
	}

	/// <summary>
	/// Sets the byte at offset 713 of the parser to 1; elem is not read.
	/// </summary>
	internal static unsafe void MarkElementFound(CHTMLParser* self, IHTMLElement* elem)
	{
		*(sbyte*) ((long) self + 713L) = 1;
	}

	/// <summary>
	/// The parser pointer is passed as a CHTMLDocument*, so brl reads it with that layout; the
	/// three ProcessElement handlers differ only in calling brl with 1 or 0, or brj.
	/// </summary>
	internal static unsafe void ProcessElementEnabled(CHTMLParser* self, IHTMLElement* elem)
	{
		Module1.brl((CHTMLDocument*) self, elem, 1);
	}

	internal static unsafe void ProcessElementDisabled(CHTMLParser* self, IHTMLElement* elem)
	{
		Module1.brl((CHTMLDocument*) self, elem, 0);
	}

	internal static unsafe void ProcessElementDefault(CHTMLParser* self, IHTMLElement* elem)
	{
		Module1.brj((CHTMLDocument*) self, elem);
	}

	/// <summary>
	/// Caps the requested bits per pixel by the value at offset 136: with 8 there, 24 becomes 4;
	/// with 16 there, 24 becomes 8. Any other stored value, or a request already at or below the
	/// cap, passes through unchanged.
	/// </summary>
	internal static unsafe int AdjustBitsPerPixel(CHTMLParser* c, int pBitsPerPixel)
	{
		int num = *(int*) ((long) c + 136L);
		if (num == 8 && pBitsPerPixel > 4)
		{
			return 4;
		}
		if (num == 16 && pBitsPerPixel > 8)
		{
			return 8;
		}
		return pBitsPerPixel;
	}

	/// <summary>
	/// Replaces curly single and double quotes with ASCII ' and ", a non-breaking space with a
	/// space, and en and em dashes with '-', all in place. Soft hyphens are deleted.
	/// </summary>
	internal static unsafe void ReplaceTypographicChars(ATL.NativeHandle* @string)
	{
		int num = Module1.GetStringLength((ATL.ak*) @string);
		for (int i = 0; i < num; i++)
		{
			switch (Module1.GetCharAt((ATL.ak*) @string, i))
			{
			case '\u2018':
			case '\u2019':
				Module1.SetCharAt((ATL.ak*) @string, i, '\'');
				break;
			case '\u201C':
			case '\u201D':
				Module1.SetCharAt((ATL.ak*) @string, i, '"');
				break;
			case '\u00A0':
				Module1.SetCharAt((ATL.ak*) @string, i, ' ');
				break;
			case '\u00AD':
				Module1.DeleteChars(@string, i, 1);
				num = Module1.GetStringLength((ATL.ak*) @string);
				i--;
				break;
			case '\u2013':
			case '\u2014':
				Module1.SetCharAt((ATL.ak*) @string, i, '-');
				break;
			}
		}
	}

	/// <summary>
	/// Hands the image to caj with false in the third argument; the anchor and area overloads both
	/// go to byu with the unused element slot null.
	/// </summary>
	internal unsafe static void OnLinkPathChanged(CHTMLParser* c, IHTMLImgElement* img, char* changedPath, [MarshalAs(UnmanagedType.U1)] bool isPassthrough)
	{
		Module1.caj(c, img, false, changedPath, isPassthrough);
	}

	internal unsafe static void OnLinkPathChanged(CHTMLParser* c, IHTMLAnchorElement* anchor, char* changedPath, [MarshalAs(UnmanagedType.U1)] bool isPassthrough)
	{
		Module1.byu(c, anchor, null, changedPath, isPassthrough);
	}

	internal unsafe static void OnLinkPathChanged(CHTMLParser* c, IHTMLAreaElement* area, char* changedPath, [MarshalAs(UnmanagedType.U1)] bool isPassthrough)
	{
		Module1.byu(c, null, area, changedPath, isPassthrough);
	}

	/// <summary>
	/// Does anything only when the value at offset 128 is 5 and bzk returns 1 or 2 for link. In
	/// that case bzl runs, and bxr then bzr follow only when bro returns false for the element.
	/// </summary>
	internal static unsafe void UpdateLinkElement(CHTMLParser* c, IHTMLElement* elem, int link, [MarshalAs(UnmanagedType.U1)] bool bDeleteAllPrevAttributes)
	{
		if (*(int*) ((long) c + 128L) == 5)
		{
			int num = Module1.bzk(c, link);
			if (num == 2 || num == 1)
			{
				Module1.bzl(c, elem);
				if (!Module1.bro((CHTMLDocument*) c, elem))
				{
					Module1.bxr(c, elem, bDeleteAllPrevAttributes);
					Module1.bzr(c, elem);
				}
			}
		}
	}

	/// <summary>
	/// Both SetLinkPath overloads go to cak, with null in whichever element slot does not apply.
	/// </summary>
	internal unsafe static void SetLinkPath(CHTMLParser* c, IHTMLAnchorElement* anchor, [MarshalAs(UnmanagedType.U1)] bool putAbsolutePath, char* changedPath, [MarshalAs(UnmanagedType.U1)] bool isPassthrough)
	{
		Module1.cak(c, anchor, null, putAbsolutePath, changedPath, isPassthrough);
	}

	internal unsafe static void SetLinkPath(CHTMLParser* c, IHTMLAreaElement* area, [MarshalAs(UnmanagedType.U1)] bool putAbsolutePath, char* changedPath, [MarshalAs(UnmanagedType.U1)] bool isPassthrough)
	{
		Module1.cak(c, null, area, putAbsolutePath, changedPath, isPassthrough);
	}

	/// <summary>
	/// Assigns the name string at offset 0 through AssignString, then copies the byte at 4, the int
	/// at 8 and the bytes at 12 and 13. Returns c so assignments can be chained.
	/// </summary>
	internal static unsafe BulletFontInfo* CopyBulletFontInfo(BulletFontInfo* c, BulletFontInfo* p)
	{
		Module1.AssignString((ATL.NativeHandle*) c, (ATL.NativeHandle*) p);
		*(sbyte*) ((long) c + 4L) = *(sbyte*) ((long) p + 4L);
		*(int*) ((long) c + 8L) = *(int*) ((long) p + 8L);
		*(byte*) ((long) c + 12L) = *(byte*) ((long) p + 12L);
		*(byte*) ((long) c + 13L) = *(byte*) ((long) p + 13L);
		return c;
	}

	/// <summary>
	/// Calls ccs with false and returns true; info and outputInfo are not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HandleElementStyle(CHTMLParser* self, IHTMLElement* elem, char* info, ATL.NativeHandle* outputInfo)
	{
		Module1.ccs(self, elem, false);
		return true;
	}

	/// <summary>
	/// Both AcceptText hooks return true for any element pair.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AcceptTextBefore(CHTMLParser* c, IHTMLElement* elem, IHTMLElement* elemText)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AcceptTextAfter(CHTMLParser* c, IHTMLElement* elem, IHTMLElement* elemText)
	{
		return true;
	}

	/// <summary>
	/// cbf tears the element down, and bit 0 of p decides whether its memory is then freed with
	/// delete. p = 1 destroys and frees, p = 0 destroys only. Either way c is returned.
	/// </summary>
	internal static unsafe void* DestroyInlineElement(InlineElement* c, uint p)
	{
		Module1.cbf(c);
		if ((p & 1) != 0)
		{
			Module1.delete((void*) c);
		}
		return (void*) c;
	}

	/// <summary>
	/// False only when str1 is exactly one character and that character equals ch2; an empty string
	/// or "aa" against 'a' gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringNotEquals(ATL.NativeHandle* str1, [MarshalAs(UnmanagedType.U2)] char ch2)
	{
		if (Module1.GetStringLength((ATL.ak*) str1) == 1 && Module1.GetCharAt((ATL.ak*) str1, 0) == ch2)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The second argument must be 0; any other value goes to _com_issue_error. Returns whether the
	/// first slot of c is non-null. IsStyleNull, IsTopicNull, IsTopicSet, IsStylesNull and
	/// IsPointerNull check their argument the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDocumentSet(ax* c, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(int*) ((long) c + 0L) != 0;
	}

	/// <summary>
	/// Zeroes the pointer slot and returns c.
	/// </summary>
	internal static unsafe db* InitTopicsPointer(db* c)
	{
		*(int*) ((long) c + 0L) = 0;
		return c;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a Topics pointer.
	/// </summary>
	internal static unsafe DocToHelp.Topics* GetTopics(db* c)
	{
		DocToHelp.Topics* i_punk = *(DocToHelp.Topics**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Zeroes the pointer slot and returns c.
	/// </summary>
	internal static unsafe dd* InitStylePointer(dd* c)
	{
		*(int*) ((long) c + 0L) = 0;
		return c;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a Style pointer.
	/// </summary>
	internal static unsafe DocToHelp.Style* GetStyle(dd* c)
	{
		DocToHelp.Style* i_punk = *(DocToHelp.Style**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStyleNull(dd* c, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(int*) ((long) c + 0L) == 0;
	}

	/// <summary>
	/// Zeroes the pointer slot and returns c.
	/// </summary>
	internal static unsafe bm* InitTopicPointer(bm* c)
	{
		*(int*) ((long) c + 0L) = 0;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTopicNull(bm* c, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(int*) ((long) c + 0L) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTopicSet(bm* c, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(int*) ((long) c + 0L) != 0;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for an IDocToHelp pointer.
	/// </summary>
	internal static unsafe DocToHelp.IDocToHelp* GetDocToHelp(dg* c)
	{
		DocToHelp.IDocToHelp* i_punk = *(DocToHelp.IDocToHelp**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a RichTextVariables pointer.
	/// </summary>
	internal static unsafe DocToHelp.RichTextVariables* GetRichTextVariables(dh* c)
	{
		DocToHelp.RichTextVariables* i_punk = *(DocToHelp.RichTextVariables**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Reads the count at offset 12 of the list: 1 when it is 0, otherwise 0.
	/// </summary>
	internal static unsafe int IsPtrListEmpty(CPtrList* c)
	{
		return *(int*) ((long) c + 12L) == 0 ? 1 : 0;
	}

	/// <summary>
	/// A wrap is found when the sum ends up below uAddend. 0xFFFFFFFF + 2 wraps to 1, which is
	/// below 2, so the result is -1 and *puResult is left alone; 5 + 3 stores 8 and returns 0.
	/// </summary>
	internal static unsafe int AddUnsignedChecked(uint uAugend, uint uAddend, uint* puResult)
	{
		uint num = uAddend + uAugend;
		if (num < uAddend)
		{
			return -1;
		}
		*(int*) ((long) puResult + 0L) = (int) num;
		return 0;
	}

	/// <summary>
	/// Multiplies in 64 bits and stores the product only if it fits in 32. 65536 * 65536 =
	/// 4294967296 is too large, so -1 is returned and *puResult is left alone; 65535 * 65537 =
	/// 4294967295 fits and returns 0.
	/// </summary>
	internal static unsafe int MultiplyUnsignedChecked(uint uMultiplicand, uint uMultiplier, uint* puResult)
	{
		ulong num = (ulong) uMultiplicand * (ulong) uMultiplier;
		if (num <= (ulong) uint.MaxValue)
		{
			*puResult = (uint) num;
			return 0;
		}
		return -1;
	}

	/// <summary>
	/// cek builds a new data block from the current contents of c and s before the old reference is
	/// released, so cek can still read c. If the new block is null, an error is raised while c
	/// still holds its old value; otherwise the old block is released and c points at the new one.
	/// </summary>
	internal static unsafe BstrHandle* AppendBstr(BstrHandle* c, BstrHandle* s)
	{
		BstrHandle.Data_t* ptr = (BstrHandle.Data_t*) Module1.@new(12u);
		bool flag = false;
		BstrHandle.Data_t* data_t;
		try
		{
			if (ptr != null)
			{
				data_t = Module1.cek(ptr, c, s);
				flag = true;
			}
			else
			{
				data_t = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*) ptr);
			}
		}
		if (data_t == null)
		{
			Module1._com_issue_error(-2147024882);
		}
		BstrHandle.Data_t* num = *(BstrHandle.Data_t**) c;
		if (num != null)
		{
			Module1.ReleaseBstrData(num);
			*(int*) ((long) c + 0L) = 0;
		}
		*(BstrHandle.Data_t**) c = data_t;
		return c;
	}

	/// <summary>
	/// Invokes member 14 on the Project's IDispatch with flag 1 and null and zero for the rest, and
	/// returns the call's result code.
	/// </summary>
	internal static unsafe int CallProjectMethod(DocToHelp.Project* c)
	{
		return Module1._com_dispatch_method((IDispatch*) c, 14, 1, null, 0, 0);
	}

	/// <summary>
	/// StringMapAt returns the value string for key, and assigning newValue overwrites it.
	/// </summary>
	internal static unsafe void SetMapString(CMapStringToString* c, char* key, char* newValue)
	{
		Module1.AssignString(Module1.StringMapAt(c, key), newValue);
	}

	/// <summary>
	/// Same as CallProjectMethod, with member 42 on a Topic.
	/// </summary>
	internal static unsafe int CallTopicMethod(DocToHelp.Topic* c)
	{
		return Module1._com_dispatch_method((IDispatch*) c, 42, 1, null, 0, 0);
	}

	/// <summary>
	/// With tag 2 the short is stored as given. With tag 11, a nonzero sSrc becomes -1 and 0 stays
	/// 0, so 5 is stored as -1. Any other tag goes to _com_issue_error.
	/// </summary>
	internal static unsafe _variant_t* ConstructVariant(_variant_t* c, short sSrc, ushort vtSrc)
	{
		if (vtSrc == 2)
		{
			*(ushort*) ((long) c + 0L) = 2;
			*(short*) ((long) c + 8L) = sSrc;
			return c;
		}
		if (vtSrc != 11)
		{
			Module1._com_issue_error(-2147024809);
		}
		*(ushort*) ((long) c + 0L) = 11;
		*(short*) ((long) c + 8L) = (short) (sSrc != 0 ? -1 : 0);
		return c;
	}

	/// <summary>
	/// Accepts tags 3, 10 and 11 and reports any other tag through _com_issue_error. With 3 and 10
	/// the int is stored unchanged; with 11 it is stored as a short, -1 for nonzero and 0 for zero.
	/// </summary>
	internal static unsafe _variant_t* ConstructVariant(_variant_t* c, int lSrc, ushort vtSrc)
	{
		if (vtSrc != 3 && vtSrc != 10 && vtSrc != 11)
		{
			Module1._com_issue_error(-2147024809);
		}
		if (vtSrc == 10)
		{
			*(ushort*) ((long) c + 0L) = 10;
			*(int*) ((long) c + 8L) = lSrc;
		}
		else if (vtSrc == 11)
		{
			*(ushort*) ((long) c + 0L) = 11;
			*(short*) ((long) c + 8L) = (short) (lSrc != 0 ? -1 : 0);
		}
		else
		{
			*(ushort*) ((long) c + 0L) = 3;
			*(int*) ((long) c + 8L) = lSrc;
		}
		return c;
	}

	/// <summary>
	/// VariantCopy releases c's old contents and copies varSrc into it; a failing result goes to
	/// _com_issue_error.
	/// </summary>
	internal static unsafe _variant_t* AssignVariant(_variant_t* c, _variant_t* varSrc)
	{
		int num = Module1.VariantCopy((tagVARIANT*) c, (tagVARIANT*) varSrc);
		if (num < 0)
		{
			Module1._com_issue_error(num);
		}
		return c;
	}

	/// <summary>
	/// True when bit 1 of the bit set at 88 is on or the kind at 96 is 10.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFlagOneOrKindTen(CHTMLStyle* c)
	{
		if ((*(int*) ((long) c + 88L) & 1) == 0 && *(int*) ((long) c + 96L) != 10)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Has chm pick a style for the element, passing 1 when getCharStyle is true and 2 otherwise,
	/// then hands chm's result to chq.
	/// </summary>
	internal static unsafe CHTMLStyle* GetElementStyle(CHTMLStyles* c, IHTMLElement* Element, [MarshalAs(UnmanagedType.U1)] bool getCharStyle, [MarshalAs(UnmanagedType.U1)] bool getXHTMLName)
	{
		return Module1.chq(c, Element, Module1.chm(c, Element, getCharStyle ? 1 : 2, getXHTMLName));
	}

	/// <summary>
	/// Same as the overload above, but chn picks the style from strTag and strClass.
	/// </summary>
	internal static unsafe CHTMLStyle* GetElementStyle(CHTMLStyles* c, IHTMLElement* Element, char* strTag, char* strClass, [MarshalAs(UnmanagedType.U1)] bool getCharStyle, [MarshalAs(UnmanagedType.U1)] bool getXHTMLName)
	{
		return Module1.chq(c, Element, Module1.chn(c, strTag, strClass, getCharStyle ? 1 : 2, getXHTMLName));
	}

	/// <summary>
	/// True only for the levels 3, 4, 5, 12, 13 and 15 at offset 140.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStyleLevelListed(CHTMLStyle* c)
	{
		int num = *(int*) ((long) c + 140L);
		if (num != 3 && num != 4 && num != 5 && num != 12 && num != 15 && num != 13)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a Styles pointer.
	/// </summary>
	internal static unsafe DocToHelp.Styles* GetStyles(dq* c)
	{
		DocToHelp.Styles* i_punk = *(DocToHelp.Styles**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStylesNull(dq* c, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(int*) ((long) c + 0L) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPointerNull(da* c, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(int*) ((long) c + 0L) == 0;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for an IEnumVARIANT pointer.
	/// </summary>
	internal static unsafe IEnumVARIANT* GetEnumVariant(dr* c)
	{
		IEnumVARIANT* i_punk = *(IEnumVARIANT**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// The CObject hooks Dump, AssertValid and Serialize do nothing.
	/// </summary>
	internal static unsafe void Dump(CObject* c, CDumpContext* dc)
	{
	}

	internal static unsafe void AssertValid(CObject* c)
	{
	}

	internal static unsafe void Serialize(CObject* c, CArchive* ar)
	{
	}

	/// <summary>
	/// WordMapAt returns the slot for key, and writing through it stores newValue, replacing any
	/// earlier object.
	/// </summary>
	internal static unsafe void SetWordMapObject(CMapWordToOb* c, ushort key, CObject* newValue)
	{
		*Module1.WordMapAt(c, key) = newValue;
	}

	/// <summary>
	/// The slot is zeroed before the argument check, so c is in a known state even when a nonzero
	/// second argument raises an error.
	/// </summary>
	internal static unsafe av* InitProjectPointer(av* c, int @null)
	{
		*(int*) ((long) c + 0L) = 0;
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return c;
	}

	/// <summary>
	/// Clears the byte at offset 24, then destroys the five strings at offsets 4, 8, 12, 16 and 20
	/// in that order.
	/// </summary>
	internal static unsafe void DestroyAnchorTextStyle(anchorTextStyle* c)
	{
		*(sbyte*) ((long) c + 24L) = 0;
		Module1.DestroySimpleString((ATL.ak*) ((long) c + 4L));
		Module1.DestroySimpleString((ATL.ak*) ((long) c + 8L));
		Module1.DestroySimpleString((ATL.ak*) ((long) c + 12L));
		Module1.DestroySimpleString((ATL.ak*) ((long) c + 16L));
		Module1.DestroySimpleString((ATL.ak*) ((long) c + 20L));
	}

	/// <summary>
	/// Runs ckp.
	/// </summary>
	internal static void AfterBuild()
	{
		Module1.ckp();
	}

	/// <summary>
	/// Removes the last string of the array at offset 576, whose count is at 584, and then runs
	/// OnTagClosed. The array must not be empty, because the index would otherwise be -1.
	/// </summary>
	internal static unsafe void RemoveLastEntryAndClose(CPostParser* self, structTag* tag)
	{
		Module1.RemoveStringsAt((CStringArray*) ((long) self + 576L), *(int*) ((long) self + 584L) - 1, 1);
		Module1.OnTagClosed(self, tag);
	}

	/// <summary>
	/// The byte at 619 picks between two modes. In the first, the byte at 620 is set once when it
	/// is still clear, one of the bytes at 623 or 621 is set, and cnv accepts the tag; after that
	/// cnv is no longer consulted. In the second, the section bound at 384 is updated to the tag's
	/// value at offset 16 minus 1, for example 120 becomes 119.
	/// </summary>
	internal static unsafe void OnTagClosed(CPostParser* self, structTag* tag)
	{
		if (*(byte*) ((long) self + 619L) != 0)
		{
			if (*(byte*) ((long) self + 620L) == 0 && (*(byte*) ((long) self + 623L) != 0 || *(byte*) ((long) self + 621L) != 0) && Module1.cnv(self, tag))
			{
				*(sbyte*) ((long) self + 620L) = 1;
			}
		}
		else
		{
			// A bound of 0 means no section has been recorded yet, so the tag's value at 16 is
			// saved at 388. When the value at 328 is nonzero, CopyStringArray is also called with
			// the array at 556 as its object and the array at 576 as its argument.
			if (*(int*) ((long) self + 384L) == 0)
			{
				*(int*) ((long) self + 388L) = *(int*) ((long) tag + 16L);
				if (*(int*) ((long) self + 328L) != 0)
				{
					Module1.CopyStringArray((CStringArray*) ((long) self + 556L), (CStringArray*) ((long) self + 576L));
				}
			}
			*(int*) ((long) self + 384L) = *(int*) ((long) tag + 16L) - 1;
		}
	}

	/// <summary>
	/// When the byte at 460 is set, clk runs with the bound at 384 plus 1, its result is added to
	/// that bound, and the byte is cleared so this happens once per setting. Separately, cle runs
	/// with 1 whenever the value at 392 is nonzero.
	/// </summary>
	internal static unsafe void OnTagEnd(CPostParser* self, structTag* tag)
	{
		if (*(byte*) ((long) self + 460L) != 0)
		{
			int num = Module1.clk(self, *(int*) ((long) self + 384L) + 1);
			*(int*) ((long) self + 384L) = *(int*) ((long) self + 384L) + num;
			*(sbyte*) ((long) self + 460L) = 0;
		}
		if (*(int*) ((long) self + 392L) != 0)
		{
			Module1.cle(self, 1);
		}
	}

	/// <summary>
	/// Forwards to cmb; HandleTagSecondary forwards to cma.
	/// </summary>
	internal static unsafe void HandleTagPrimary(CPostParser* self, structTag* tag)
	{
		Module1.cmb(self, tag);
	}

	internal static unsafe void HandleTagSecondary(CPostParser* self, structTag* tag)
	{
		Module1.cma(self, tag);
	}

	/// <summary>
	/// Passes the object to boc as a CFileParser*.
	/// </summary>
	internal static unsafe void DestroyInnerStyleParser(CInnerStyle2LowerCase* c)
	{
		Module1.boc((CFileParser*) c);
	}

	/// <summary>
	/// Returns the index of the base color nearest to testColor by straight-line distance over the
	/// three bytes at bits 16-23, 8-15 and 0-7. An exact match, with a distance under 1e-5, returns
	/// at once; otherwise the first entry with the smallest distance wins. For example, testColor
	/// 0x102030 against base 0x102035 has distance 5. -1 is returned when arrSize is 0 or less, or
	/// when no entry qualifies.
	/// </summary>
	internal static unsafe int FindNearestColorIndex(CPostParser* c, uint* baseColors, int arrSize, uint testColor)
	{
		// The expression shifted by 8 and then by 16 keeps only bits 8-15, the middle byte, so
		// num2 ranges 0 to 255 like the other two.
		int num = (int) testColor >> 16 & 255;
		int num2 = ((int) testColor & 65280) << 8 >> 16;
		int num3 = (int) testColor & 255;
		double num4 = 0.0;
		int result = -1;
		// Entries after index arrSize-4 count only when they lie within 60 of the test color. With
		// arrSize 10 that limit applies to indices 7, 8 and 9.
		int num5 = arrSize - 4;
		for (int i = 0; i < arrSize; i++)
		{
			int num6 = (int) baseColors[i];
			double num7 = (num6 >> 16 & 255) - num;
			double num8 = ((num6 & 65280) << 8 >> 16) - num2;
			double num9 = (num6 & 255) - num3;
			double x = Math.Pow(num8 * num8 + num7 * num7 + num9 * num9, 0.5);
			if (i <= num5 || !(x > 60.0))
			{
				// An exact match returns at once, before the limit on later entries matters for
				// it.
				if (x < 1E-05)
				{
					return i;
				}
				if (result == -1 || num4 > x)
				{
					num4 = x;
					result = i;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Calls cmr with the value at offset 28 when the value at 116 or 120 is nonzero, or when the
	/// double at 128 differs from 1.0 by more than 0.001. For example, 1.0005 makes no call and
	/// 1.002 does. Returns true in every case.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FinishJavaParse(CJavaAfterPostParser* c)
	{
		if (*(int*) ((long) c + 116L) != 0 || *(int*) ((long) c + 120L) != 0 || Math.Abs(*(double*) ((long) c + 128L) - 1.0) > 0.001)
		{
			Module1.cmr(c, *(int*) ((long) c + 28L));
		}
		return true;
	}

	/// <summary>
	/// The three Java handlers forward the element to cmx, cna and cnd.
	/// </summary>
	internal static unsafe void HandleJavaElement(CJavaAfterPostParser* self, IHTMLElement* elem)
	{
		Module1.cmx(self, elem);
	}

	internal static unsafe void HandleJavaParam(CJavaAfterPostParser* self, IHTMLElement* elem)
	{
		Module1.cna(self, elem);
	}

	internal static unsafe void HandleJavaScript(CJavaAfterPostParser* self, IHTMLElement* elem)
	{
		Module1.cnd(self, elem);
	}

	/// <summary>
	/// Follows the tag pointer at offset 36, which AddTag starts at null, and moves the parse
	/// position to that tag's value at 12. A null pointer leaves the position unchanged.
	/// </summary>
	internal static unsafe void SkipToCloseTag(CPostParser* self, structTag* tag)
	{
		structTag* ptr = *(structTag**) ((long) tag + 36L);
		if (ptr != null)
		{
			Module1.SetParsePosition((CFileParser*) self, *(int*) ((long) ptr + 12L));
		}
	}

	/// <summary>
	/// Sets the section bound at 384 to the tag's value at 16 minus 1, the same rule OnTagClosed
	/// uses in its second mode.
	/// </summary>
	internal static unsafe void SetSectionEnd(CPostParser* self, structTag* tag)
	{
		*(int*) ((long) self + 384L) = *(int*) ((long) tag + 16L) - 1;
	}

	/// <summary>
	/// Sets the byte at offset 616 to 1; the tag is not read.
	/// </summary>
	internal static unsafe void MarkStopped(CPostParser* self, structTag* tag)
	{
		*(sbyte*) ((long) self + 616L) = 1;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a TopicHeaders pointer.
	/// </summary>
	internal static unsafe DocToHelp.TopicHeaders* GetTopicHeaders(ej* c)
	{
		DocToHelp.TopicHeaders* i_punk = *(DocToHelp.TopicHeaders**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Same null-checked read as GetDocuments, for a TopicFooters pointer.
	/// </summary>
	internal static unsafe DocToHelp.TopicFooters* GetTopicFooters(ek* c)
	{
		DocToHelp.TopicFooters* i_punk = *(DocToHelp.TopicFooters**) c;
		if (i_punk == null)
		{
			Module1._com_issue_error(-2147467261);
		}
		return i_punk;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the 32-bit value at c, frees it and zeroes the slot;
	/// GetTransformManager must not be used on c after this.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void FreeTransformManager(ei* c)
	{
		GCHandle gCHandle = (GCHandle) new IntPtr(*(int*) c);
		gCHandle.Free();
		*(int*) ((long) c + 0L) = 0;
	}

	/// <summary>
	/// Returns the handle's target cast to the transform manager type; a null target gives null,
	/// and any other object type makes the cast throw.
	/// </summary>
	internal static unsafe C1.D2H.XMLTransform.XMLTransformManager GetTransformManager(ei* c)
	{
		GCHandle gCHandle = (GCHandle) new IntPtr(*(int*) c);
		return (C1.D2H.XMLTransform.XMLTransformManager) gCHandle.Target;
	}

	/// <summary>
	/// Clears the old contents first, so a BSTR already held is freed, then sets type tag 8. A null
	/// pSrc stores a null BSTR with no error; a failed copy of a non-null pSrc goes to
	/// _com_issue_error.
	/// </summary>
	internal static unsafe _variant_t* AssignVariant(_variant_t* c, char* pSrc)
	{
		int num = Module1.VariantClear((tagVARIANT*) c);
		if (num < 0)
		{
			Module1._com_issue_error(num);
		}
		*(ushort*) ((long) c + 0L) = 8;
		if (pSrc == null)
		{
			*(int*) ((long) c + 8L) = 0;
		}
		else
		{
			char* intPtr = Module1.SysAllocString(pSrc);
			*(char**) ((long) c + 8L) = intPtr;
			if (intPtr == null)
			{
				Module1._com_issue_error(-2147024882);
			}
		}
		return c;
	}

	/// <summary>
	/// The head node's address is at offset 4 of the list, and the object pointer sits 8 bytes into
	/// the node. The list must not be empty, because a null head would give address 8.
	/// </summary>
	internal static unsafe CObject** GetHeadObject(CObList* c)
	{
		return (CObject**) (*(int*) ((long) c + 4L) + 8);
	}

	/// <summary>
	/// Reads the count at offset 12: 1 for an empty list, otherwise 0.
	/// </summary>
	internal static unsafe int IsObjectListEmpty(CObList* c)
	{
		return *(int*) ((long) c + 12L) == 0 ? 1 : 0;
	}

	/// <summary>
	/// When the handle is empty, first attaches a new block holding a null BSTR with count 1. It
	/// then returns the address of the block's BSTR slot at offset 0, so a callee can store a BSTR
	/// there. A BSTR already in the slot is not freed here.
	/// </summary>
	internal static unsafe char** GetBstrAddress(BstrHandle* c)
	{
		if (*(int*) ((long) c + 0L) == 0)
		{
			BstrHandle.Data_t* ptr = (BstrHandle.Data_t*) Module1.@new(12u);
			bool flag = false;
			BstrHandle.Data_t* data_t;
			try
			{
				if (ptr != null)
				{
					*(int*) ((long) ptr + 4L) = 0;
					*(int*) ((long) ptr + 8L) = 1;
					*(int*) ((long) ptr + 0L) = 0;
					data_t = ptr;
					flag = true;
				}
				else
				{
					data_t = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*) ptr);
				}
			}
			*(BstrHandle.Data_t**) c = data_t;
			if (data_t == null)
			{
				Module1._com_issue_error(-2147024882);
			}
		}
		return *(char***) c;
	}

	/// <summary>
	/// Jumps the parse position to the tag's value at 12 and sets the byte at 72; SkipAndMarkSecond
	/// does the same with the byte at 73.
	/// </summary>
	internal static unsafe void SkipAndMarkFirst(CPreParser* self, structTag* tag)
	{
		Module1.SetParsePosition((CFileParser*) self, *(int*) ((long) tag + 12L));
		*(sbyte*) ((long) self + 72L) = 1;
	}

	internal static unsafe void SkipAndMarkSecond(CPreParser* self, structTag* tag)
	{
		Module1.SetParsePosition((CFileParser*) self, *(int*) ((long) tag + 12L));
		*(sbyte*) ((long) self + 73L) = 1;
	}

	/// <summary>
	/// Does nothing with the tag; IgnoreTagEnd is the same.
	/// </summary>
	internal static unsafe void IgnoreTag(CPreParser* self, structTag* tag)
	{
	}

	/// <summary>
	/// Skips to the tag's value at 12 only while neither byte 72 nor byte 73 has been set by the
	/// two marking handlers.
	/// </summary>
	internal static unsafe void SkipIfUnmarked(CPreParser* self, structTag* tag)
	{
		if (*(byte*) ((long) self + 72L) == 0 && *(byte*) ((long) self + 73L) == 0)
		{
			Module1.SetParsePosition((CFileParser*) self, *(int*) ((long) tag + 12L));
		}
	}

	internal static unsafe void IgnoreTagEnd(CPreParser* self, structTag* tag)
	{
	}

	/// <summary>
	/// Closes any key held first, so reopening does not leave the old handle open. The new handle
	/// goes to offset 4 and the open flag at 8 becomes 1 only when RegOpenKeyExW returns 0. The
	/// same flag is returned.
	/// </summary>
	internal static unsafe int OpenRegistryKey(CRegistry* c, HKEY__* root, char* lpSubKey, uint perm)
	{
		Module1.CloseRegistryKey(c);
		int num = Module1.RegOpenKeyExW(root, lpSubKey, 0u, perm, (HKEY__**) ((long) c + 4L)) == 0 ? 1 : 0;
		*(int*) ((long) c + 8L) = num;
		return num;
	}

	/// <summary>
	/// Closes only when the flag at 8 is set, then clears it, so a second call does nothing.
	/// </summary>
	internal static unsafe void CloseRegistryKey(CRegistry* c)
	{
		if (*(int*) ((long) c + 8L) != 0)
		{
			Module1.RegCloseKey(*(HKEY__**) ((long) c + 4L));
			*(int*) ((long) c + 8L) = 0;
		}
	}

	/// <summary>
	/// Forwards to RemoveChar.
	/// </summary>
	internal unsafe static void CString_Remove(ATL.NativeHandle* str, [MarshalAs(UnmanagedType.U2)] char c)
	{
		Module1.RemoveChar(str, c);
	}

	/// <summary>
	/// Removes leading non-breaking spaces first, then runs the default left trim.
	/// </summary>
	internal static unsafe void CString_TrimLeft(ATL.NativeHandle* str)
	{
		Module1.TrimLeft(str, '\u00a0');
		Module1.TrimLeft(str);
	}

	/// <summary>
	/// Removes trailing non-breaking spaces first, then runs the default right trim.
	/// </summary>
	internal static unsafe void CString_TrimRight(ATL.NativeHandle* str)
	{
		Module1.TrimRight(str, '\u00a0');
		Module1.TrimRight(str);
	}

	/// <summary>
	/// Trims the left side and then the right, each with the two-step trim above.
	/// </summary>
	internal unsafe static void CString_Trim(ATL.NativeHandle* str)
	{
		Module1.CString_TrimLeft(str);
		Module1.CString_TrimRight(str);
	}

	/// <summary>
	/// Returns 0 with no other effect.
	/// </summary>
	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// Looks up a style for the element in the style collection at offset 232 of the converter,
	/// passing 2 and false, and applies it with cqt only when one is found.
	/// </summary>
	internal static unsafe void ApplyXhtmlStyle(CXHTMLConverterParser* self, IHTMLElement* elem)
	{
		CHTMLStyle* ptr = Module1.chm((CHTMLStyles*) ((long) self + 232L), elem, 2, false);
		if (ptr != null)
		{
			Module1.cqt(self, elem, ptr, 0, false, null);
		}
	}

	/// <summary>
	/// Sets the flag at offset 0 to 0, then to AfxIsModuleDll's answer, and stores the instance
	/// handle at offset 4. InternalDllMain runs with reason 1 only when the flag is nonzero.
	/// DestroyPostDllMain makes the matching call with reason 0 under the same flag and handle.
	/// </summary>
	internal static unsafe PostDllMain* ConstructPostDllMain(PostDllMain* c)
	{
		*(int*) ((long) c + 0L) = 0;
		*(int*) ((long) c + 0L) = Module1.AfxIsModuleDll();
		HINSTANCE__* intPtr = Module1.AfxGetInstanceHandleHelper();
		*(HINSTANCE__**) ((long) c + 4L) = intPtr;
		if (*(int*) ((long) c + 0L) != 0)
		{
			Module1.InternalDllMain(intPtr, 1u, null);
		}
		return c;
	}

	internal static unsafe void DestroyPostDllMain(PostDllMain* c)
	{
		if (*(int*) ((long) c + 0L) != 0)
		{
			Module1.InternalDllMain(*(HINSTANCE__**) ((long) c + 4L), 0u, null);
		}
	}

	/// <summary>
	/// Calls RawDllMain with reason 1 and a null handle. Unlike InitializeRawDllMain, it registers
	/// no shutdown call.
	/// </summary>
	internal static unsafe PostRawDllMain* ConstructPostRawDllMain(PostRawDllMain* c)
	{
		Module1.RawDllMain(null, 1u, null);
		return c;
	}

	/// <summary>
	/// Calls RawDllMain with reason 1, then registers ShutdownRawDllMain through _atexit_m so that
	/// reason 0 follows at exit.
	/// </summary>
	internal static unsafe void InitializeRawDllMain()
	{
		Module1.RawDllMain(null, 1u, null);
		Module1._atexit_m((delegate*<void>) (&Module1.ShutdownRawDllMain));
	}

	internal static unsafe void ShutdownRawDllMain()
	{
		Module1.RawDllMain(null, 0u, null);
	}

	/// <summary>
	/// True when __native_dllmain_reason is uint.MaxValue, when __native_vcclrit_reason is anything
	/// but uint.MaxValue, or when the dllmain reason is neither 1 nor 0. For example, dllmain
	/// reason 1 with vcclrit at uint.MaxValue gives false, and dllmain reason 2 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonUnset()
	{
		if (Module1.__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (Module1.__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return Module1.__native_dllmain_reason != 1 && Module1.__native_dllmain_reason != 0;
	}

	/// <summary>
	/// Passes a boxed int to GC.KeepAlive, ignores cookie and returns 0.
	/// </summary>
	internal static unsafe int KeepModuleAlive(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when cri() holds and bjs is false, or when crj() holds, bju is false and the native
	/// startup state is still uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunShutdown()
	{
		if ((Module1.cri() && !Module1.bjs) || (Module1.crj() && !Module1.bju && Module1.__native_startup_state == __enative_startup_state.__uninitialized))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The Reset methods below each put a single static back to its starting value: 0, false or
	/// None.
	/// </summary>
	internal static void ResetInitialized()
	{
		Module1.initialized = 0;
	}

	internal static void ResetUninitializeStarted()
	{
		Module1.uninitializeStarted = 0;
	}

	internal static void ResetProcessInitialized()
	{
		Module1.isProcessInitialized = false;
	}

	internal static void ResetPerProcessState()
	{
		Module1.initializedPerProcessState = b.Progress.State.None;
	}

	internal static void ResetVtablesState()
	{
		Module1.initializedVtablesState = b.Progress.State.None;
	}

	internal static void ResetPerAppDomainState()
	{
		Module1.initializedPerAppDomainState = b.Progress.State.None;
	}

	internal static void ResetNativeState()
	{
		Module1.initializedNativeState = b.Progress.State.None;
	}

	/// <summary>
	/// Stores this phase's failure message in c's string handle before crl runs, so a failure
	/// reported afterwards from c's message names this phase.
	/// </summary>
	internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* c)
	{
		Module1.SetStringHandleTarget((ev*) c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.crl();
	}

	/// <summary>
	/// Sets the message for this phase, then subscribes OnAppDomainUnload through
	/// RegisterModuleUninitializer.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(b.LanguageSupport* c)
	{
		Module1.SetStringHandleTarget((ev*) c, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterModuleUninitializer(new EventHandler(Module1.OnAppDomainUnload));
	}

	/// <summary>
	/// Thin wrapper so CleanupOnError calls _app_exit_callback through one named method.
	/// </summary>
	internal static void CallAppExitCallback()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears bjs. When bjy is set, also runs _cexit, marks the native
	/// startup state uninitialized and clears bjy. Then clears bju. Returns 0 and ignores cookie.
	/// </summary>
	internal static unsafe int RunExitCallbacks(void* cookie)
	{
		Module1._exit_callback();
		Module1.bjs = false;
		if (Module1.bjy)
		{
			Module1._cexit();
			Module1.__native_startup_state = __enative_startup_state.__uninitialized;
			Module1.bjy = false;
		}
		Module1.bju = false;
		return 0;
	}

	/// <summary>
	/// Does nothing until initialized is nonzero. The Exchange on uninitializeStarted lets only the
	/// first caller through. That caller decrements bjv, runs _app_exit_callback, and calls csc
	/// only when its decrement brought bjv to 0.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnAppDomainUnload(object source, EventArgs arguments)
	{
		if (Module1.initialized != 0 && Interlocked.Exchange(ref Module1.uninitializeStarted, 1) == 0)
		{
			// The decrement happens before the exit callback, but its result is kept so csc runs
			// after the callback.
			bool flag = Interlocked.Decrement(ref Module1.bjv) == 0;
			Module1._app_exit_callback();
			if (flag)
			{
				Module1.csc();
			}
		}
	}

	/// <summary>
	/// Undoes the count taken in InitializeLanguageSupport: decrements bjv, runs the app exit
	/// callback and, when the count reached 0, runs csc.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void CleanupOnError(b.LanguageSupport* c, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref Module1.bjv) == 0;
			Module1.CallAppExitCallback();
			if (flag)
			{
				Module1.csc();
			}
		}
		catch (Exception ex)
		{
			// A failure during cleanup is wrapped together with the original failure, so both
			// reach the caller.
			Module1.ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			Module1.ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Sets the failure message, counts the module in bjv and runs crz. On any exception it undoes
	/// the count only if the increment happened, then throws a module-load exception carrying the
	/// message currently in c's handle.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void InitializeLanguageSupport(b.LanguageSupport* c)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.SetStringHandleTarget((ev*) c, "The C++ module failed to load.\n");
			// The increment and the flag set sit in the finally of an empty try inside a
			// constrained region, so a thread abort cannot separate them. flag is true exactly
			// when bjv was raised, and CleanupOnError decrements only in that case.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.bjv);
				flag = true;
			}
			Module1.crz(c);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				Module1.CleanupOnError(c, ex);
			}
			// Uses whatever message is current in c's handle, which the last SetStringHandleTarget
			// call set, so the message names the phase that failed.
			Module1.ThrowModuleLoadException(Module1.GetStringHandleTarget((ev*) c), ex);
		}
		catch
		{
			if (flag)
			{
				Module1.CleanupOnError(c, null);
			}
			Module1.ThrowModuleLoadException(Module1.GetStringHandleTarget((ev*) c), null);
		}
	}

	/// <summary>
	/// Gives c a fresh GCHandle slot; DestroyLanguageSupport frees it, and the two must be paired.
	/// </summary>
	internal static unsafe b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* c)
	{
		Module1.AllocateStringHandle((ev*) c);
		return c;
	}

	internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* c)
	{
		Module1.FreeStringHandle((ev*) c);
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores its value at c; SetStringHandleTarget
	/// fills it in later.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe ev* AllocateStringHandle(ev* c)
	{
		IntPtr intPtr = (IntPtr) GCHandle.Alloc(null);
		*(void**) c = intPtr.ToPointer();
		return c;
	}

	/// <summary>
	/// Reads the handle value back as a 32-bit int, frees the handle and zeroes the slot, so the
	/// handle must be freed only once.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void FreeStringHandle(ev* c)
	{
		GCHandle gCHandle = (GCHandle) new IntPtr(*(int*) c);
		gCHandle.Free();
		*(int*) ((long) c + 0L) = 0;
	}

	/// <summary>
	/// Replaces the handle's target with t and returns c.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe ev* SetStringHandleTarget(ev* c, string t)
	{
		GCHandle gCHandle = (GCHandle) new IntPtr(*(int*) c);
		gCHandle.Target = t;
		return c;
	}

	/// <summary>
	/// Returns the handle's target as a string; null when no message has been set.
	/// </summary>
	internal static unsafe string GetStringHandleTarget(ev* c)
	{
		GCHandle gCHandle = (GCHandle) new IntPtr(*(int*) c);
		return (string) gCHandle.Target;
	}

	/// <summary>
	/// Returns the stored handle as a boxed GCHandle, or null when managedStateHandle is null.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe ValueType GetManagedStateHandle()
	{
		if (Module1.managedStateHandle != null)
		{
			IntPtr handle = new IntPtr(Module1.managedStateHandle);
			return (ValueType) GCHandle.FromIntPtr(handle);
		}
		return null;
	}

	/// <summary>
	/// True when csp() returns a non-null object.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasManagedState()
	{
		if (Module1.csp() == null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// When no state exists, clears managedStateHandle, hands a new object to cso and resets the
	/// count to 0. The count is raised either way, so the first call leaves it at 1.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void AcquireManagedState()
	{
		if (!Module1.HasManagedState())
		{
			object value = new object();
			Module1.managedStateHandle = null;
			Module1.cso(value);
			Module1.managedStateRefCount = 0;
		}
		Module1.managedStateRefCount += 1;
	}

	/// <summary>
	/// Takes the monitor of the object csp() returns and reports whether it did; a caller should
	/// call ExitManagedLock only after this returned true.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterManagedLock()
	{
		bool flag = false;
		if (Module1.HasManagedState())
		{
			Monitor.Enter(Module1.csp());
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// Releases the monitor taken by EnterManagedLock; false when no state exists.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitManagedLock()
	{
		bool flag = false;
		if (Module1.HasManagedState())
		{
			Monitor.Exit(Module1.csp());
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// Acquires a reference and then reports whether state now exists.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureManagedState()
	{
		Module1.AcquireManagedState();
		return Module1.HasManagedState();
	}

	/// <summary>
	/// Calls must match AcquireManagedState one to one: csq runs only when the count drops exactly
	/// to 0.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReleaseManagedState()
	{
		Module1.managedStateRefCount -= 1;
		if (Module1.managedStateRefCount == 0)
		{
			Module1.csq();
		}
	}

	/// <summary>
	/// Only when managed state is available, allocates 128 bytes, room for 32 four-byte entries,
	/// and stores the encoded pointer as both bkf and bkg. Equal begin and end mark an empty list,
	/// and bke records the capacity of 32. Returns 1 on that path and 0 otherwise, with the list
	/// fields untouched.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (Module1.EnsureManagedState() == flag)
		{
			IntPtr ptr = Marshal.AllocHGlobal(128);
			Module1.bkf = (delegate*<void>*) Module1._encode_pointer(ptr.ToPointer());
			Module1.bkg = Module1.bkf;
			Module1.bke = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the per-domain exit list fields; unlike _initatexit_m it returns 1 even when
	/// managed state is not available.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		bool flag = true;
		if (Module1.EnsureManagedState() == flag)
		{
			IntPtr ptr = Marshal.AllocHGlobal(128);
			Module1.__onexitbegin_app_domain = (delegate*<void>*) Module1._encode_pointer(ptr.ToPointer());
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns the handle of the module that defines b.ThisModule, which ResolveMethodPointer uses.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Casts the pointer value to int and uses it as a method metadata token in this module, so
	/// only the low 32 bits count. The resolved method's native entry point is returned as a
	/// function pointer.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int) methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>) functionPointer.ToPointer();
	}
}
