/*
 * Declares interop layouts for the BITS job progress, file progress and job time structures and
 * for the COM job enumerator, so managed code receives them in the native layout.
 */
namespace C1.D2H.Bits
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The BITS structures and the job enumerator that the interfaces in BitsInterfaces.cs take, laid out
	/// as the native ones.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct _BG_FILE_INFO
	{
		/// <summary>
		/// Both names are marshaled as pointers to null-terminated UTF-16 strings, matching the
		/// native wide-string fields.
		/// </summary>
		[MarshalAs(UnmanagedType.LPWStr)] public string RemoteName;
		[MarshalAs(UnmanagedType.LPWStr)] public string LocalName;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct _BG_JOB_PROGRESS
	{
		public ulong BytesTotal;
		public ulong BytesTransferred;
		public uint FilesTotal;
		public uint FilesTransferred;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct _BG_FILE_PROGRESS
	{
		public ulong BytesTotal;
		public ulong BytesTransferred;
		/// <summary>
		/// A 32-bit int, so the structure's size matches the native BOOL field.
		/// </summary>
		public int Completed;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct _BG_JOB_TIMES
	{
		public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
		public System.Runtime.InteropServices.ComTypes.FILETIME ModificationTime;
		public System.Runtime.InteropServices.ComTypes.FILETIME TransferCompletionTime;
	}

	[ComImport,
	Guid("1AF4F612-3B71-466F-8F58-7B6F73AC57AD"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IEnumBackgroundCopyJobs
	{
		/// <summary>
		/// Method order follows the native vtable after IUnknown; moving or inserting a method
		/// would call the wrong slot.
		/// </summary>
		void Next([In] uint celt, [Out, MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyJob rgelt, out uint pceltFetched);
		void Skip([In] uint celt);
		void Reset();
		void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IEnumBackgroundCopyJobs ppenum);
		void GetCount(out uint puCount);
	}
}
