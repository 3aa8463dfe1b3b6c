/*
 * Declares the COM IStream interface inside the partial NativeMethods class, so managed code can
 * call stream objects through interop.
 */
using System;
using System.Runtime.InteropServices;

namespace Native.Html
{
	internal sealed partial class NativeMethods
	{

		/// <summary>
		/// The Guid is the IID of IStream; as an IUnknown-based interface, calls go by vtable slot,
		/// so the methods must stay in this order.
		/// </summary>
		[ComImport]
		[Guid("0000000C-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[ComVisible(false)]
		public interface IStream
		{
			/// <summary>
			/// PreserveSig makes Read and Write return the raw HRESULT as an int; the other methods
			/// have no PreserveSig, so the runtime turns a failing HRESULT into an exception.
			/// </summary>
			[PreserveSig]
			[return: MarshalAs(UnmanagedType.I4)]
			int Read([In] IntPtr buf, [MarshalAs(UnmanagedType.I4)][In] int len);

			[PreserveSig]
			[return: MarshalAs(UnmanagedType.I4)]
			int Write([In] IntPtr buf, [In][MarshalAs(UnmanagedType.I4)] int len);

			[return: MarshalAs(UnmanagedType.I8)]
			long Seek([In][MarshalAs(UnmanagedType.I8)] long dlibMove, [In][MarshalAs(UnmanagedType.I4)] int dwOrigin);

			void SetSize([In][MarshalAs(UnmanagedType.I8)] long libNewSize);

			[return: MarshalAs(UnmanagedType.I8)]
			long CopyTo([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In][MarshalAs(UnmanagedType.I8)] long cb, [Out][MarshalAs(UnmanagedType.LPArray)] long[] pcbRead);

			void Commit([In][MarshalAs(UnmanagedType.I4)] int grfCommitFlags);

			void Revert();

			void LockRegion([In][MarshalAs(UnmanagedType.I8)] long libOffset, [In][MarshalAs(UnmanagedType.I8)] long cb, [In][MarshalAs(UnmanagedType.I4)] int dwLockType);

			void UnlockRegion([In][MarshalAs(UnmanagedType.I8)] long libOffset, [In][MarshalAs(UnmanagedType.I8)] long cb, [In][MarshalAs(UnmanagedType.I4)] int dwLockType);

			void Stat([Out] STATSTG pstatstg, [In][MarshalAs(UnmanagedType.I4)] int grfStatFlag);

			[return: MarshalAs(UnmanagedType.Interface)]
			IStream Clone();
		}
	}
}
