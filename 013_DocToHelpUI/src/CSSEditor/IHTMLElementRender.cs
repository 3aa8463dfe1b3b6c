/*
 * Managed declaration of an MSHTML COM interface for drawing an element into a device context.
 */
using System;
using System.Runtime.InteropServices;

namespace CSSEditor
{
	/// <summary>
	/// The GUID, the IUnknown layout and the method order must match the COM vtable exactly.
	/// </summary>
	[Guid("3050F669-98B5-11CF-BB82-00AA00BDCE0B"), ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IHTMLElementRender
	{
		void DrawToDC([In, ComAliasName("mshtml.wireHDC")] IntPtr hdc);
		void SetDocumentPrinter([MarshalAs(UnmanagedType.BStr), In] string bstrPrinterName, [In, ComAliasName("mshtml.wireHDC")] IntPtr hdc);
	}
}
