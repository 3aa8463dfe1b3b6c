/*
 * Declares the COM enumerations and interfaces through which managed code drives the Windows
 * Background Intelligent Transfer Service. A manager creates or reopens download jobs, and each
 * job takes files and reports its state, progress and errors through file enumerators and error
 * objects. The interfaces are IUnknown-based, so each method is reached by its slot in the native
 * vtable, and declaration order must match the native interface exactly. The methods return void,
 * so a failing HRESULT from the service arrives as an exception rather than a return code.
 */
namespace C1.D2H.Bits
{
	using C1.D2H.Updater;
	using System;
	using System.Runtime.InteropServices;
	using Utils;

	/// <summary>
	/// This C# code contains BITS interfaces unmanaged wrappers. Documentation from MSDN
	/// can be used instead of here documented ones.
	/// </summary>
	#region BITS unmanaged code wrappers

	enum BG_JOB_TYPE
	{
		/// <summary>
		/// The only member, so its value is 0, the number sent to CreateJob for a download job.
		/// </summary>
		BG_JOB_TYPE_DOWNLOAD,
	}
	
	// BG_JOB_PRIORITY and BG_JOB_PROXY_USAGE: the built copy is 006's Bits/BITS.cs (Common).

	enum BG_JOB_STATE
	{
		/// <summary>
		/// Values are implicit, 0 to 8 in declaration order; GetState hands back the native number,
		/// so inserting or reordering members would map states wrongly.
		/// </summary>
		BG_JOB_STATE_QUEUED,
		BG_JOB_STATE_CONNECTING,
		BG_JOB_STATE_TRANSFERRING,
		BG_JOB_STATE_SUSPENDED,
		BG_JOB_STATE_ERROR,
		BG_JOB_STATE_TRANSIENT_ERROR,
		BG_JOB_STATE_TRANSFERRED,
		BG_JOB_STATE_ACKNOWLEDGED,
		BG_JOB_STATE_CANCELLED,
	}
	
	/// <summary>
	/// Explicit values tie each context to the number returned by IBackgroundCopyError.GetError.
	/// </summary>
	enum BG_ERROR_CONTEXT
	{
		BG_ERROR_CONTEXT_NONE = 0,
		BG_ERROR_CONTEXT_UNKNOWN = 1,
		BG_ERROR_CONTEXT_GENERAL_QUEUE_MANAGER = 2,
		BG_ERROR_CONTEXT_QUEUE_MANAGER_NOTIFICATION = 3,
		BG_ERROR_CONTEXT_LOCAL_FILE = 4,
		BG_ERROR_CONTEXT_REMOTE_FILE = 5,
		BG_ERROR_CONTEXT_GENERAL_TRANSPORT = 6,
	}
	
	[ComImport, 
	Guid("CA51E165-C365-424C-8D41-24AAA4FF3C40"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IEnumBackgroundCopyFiles
	{
		/// <summary>
		/// The out parameter holds a single interface, so one file is fetched per call with celt of
		/// 1, and a pceltFetched of 0 marks the end.
		/// </summary>
		void Next([In] uint celt, [Out, MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyFile rgelt, out uint pceltFetched);
		void Skip([In] uint celt);
		void Reset();
		void Clone([Out] [MarshalAs(UnmanagedType.Interface)] out IEnumBackgroundCopyFiles ppenum);
		void GetCount(out uint puCount);
	}
	
	[ComImport, 
	Guid("37668D37-507E-4160-9316-26306D150B12"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IBackgroundCopyJob
	{

		void AddFileSet(
			[In] uint cFileCount,
			ref _BG_FILE_INFO pFileSet);
		
		void AddFile(
			[In, MarshalAs(UnmanagedType.LPWStr)] string RemoteUrl,
			[In, MarshalAs(UnmanagedType.LPWStr)] string LocalName);
		
		void EnumFiles(
			[Out, MarshalAs(UnmanagedType.Interface)] out IEnumBackgroundCopyFiles pEnum);

		void Suspend();
		void Resume();
		
		void Cancel();
		void Complete();
		
		void GetId(
			out Guid pVal);
		
		void GetType(
			out BG_JOB_TYPE pVal);
		
		void GetProgress(
			out _BG_JOB_PROGRESS pVal);
		
		void GetTimes(
			out _BG_JOB_TIMES pVal);
		
		void GetState(
			out BG_JOB_STATE pVal);
		
		void GetError(
			[Out] [MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyError ppError);
		
		void GetOwner(
			[Out, MarshalAs(UnmanagedType.LPWStr)] out string pVal);
		
		void SetDisplayName(
			[In, MarshalAs(UnmanagedType.LPWStr)] string Val);

		void GetDisplayName(
			[Out, MarshalAs(UnmanagedType.LPWStr)] out string pVal);
		
		void SetDescription(
			[In, MarshalAs(UnmanagedType.LPWStr)] string Val);
		
		void GetDescription(
			[Out, MarshalAs(UnmanagedType.LPWStr)] out string pVal);
		
		void SetPriority(
			[In] BG_JOB_PRIORITY Val);
		
		void GetPriority(
			out BG_JOB_PRIORITY pVal);
		
		/// <summary>
		/// A bit mask choosing which callbacks on the object given to SetNotifyInterface the
		/// service delivers.
		/// </summary>
		void SetNotifyFlags(
			[In] uint Val);
		
		void GetNotifyFlags(
			out uint pVal);
		
		/// <summary>
		/// Marshalled as IUnknown, so the object must be a COM-visible implementation of
		/// IBackgroundCopyCallback for the service to call into.
		/// </summary>
		void SetNotifyInterface(
			[In, MarshalAs(UnmanagedType.IUnknown)] object Val);
		
		void GetNotifyInterface(
			[Out, MarshalAs(UnmanagedType.IUnknown)] out object pVal);
		
		void SetMinimumRetryDelay([In] uint Seconds);

		void GetMinimumRetryDelay(
			out uint Seconds);
		
		void SetNoProgressTimeout(
			[In] uint Seconds);

		void GetNoProgressTimeout(
			out uint Seconds);
		
		void GetErrorCount(
			out uint Errors);
		
		/// <summary>
		/// The proxy and bypass lists only take effect with a usage value that overrides the proxy.
		/// </summary>
		void SetProxySettings(
			[In] BG_JOB_PROXY_USAGE ProxyUsage,
			[In, MarshalAs(UnmanagedType.LPWStr)] string ProxyList,
			[In, MarshalAs(UnmanagedType.LPWStr)] string ProxyBypassList);

		void GetProxySettings(
			out BG_JOB_PROXY_USAGE pProxyUsage,
			[Out, MarshalAs(UnmanagedType.LPWStr)] out string pProxyList,
			[Out, MarshalAs(UnmanagedType.LPWStr)] out string pProxyBypassList);

		void TakeOwnership();
	}
	
	[ComImport, 
	Guid("5CE34C0D-0DC9-4C1F-897C-DAA1B78CEE7C"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IBackgroundCopyManager
	{
		/// <summary>
		/// Returns both the new job's GUID and its interface; the GUID can later be passed to
		/// GetJob to reopen the same job.
		/// </summary>
		void CreateJob(
			[MarshalAs(UnmanagedType.LPWStr)] string DisplayName,
			BG_JOB_TYPE Type,
			out Guid pJobId,
			[Out] [MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyJob ppJob);

		void GetJob(ref Guid jobID, [Out][MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyJob ppJob);

		void EnumJobs(uint dwFlags, [Out][MarshalAs(UnmanagedType.Interface)] out IEnumBackgroundCopyJobs ppenum);

		/// <summary>
		/// hResult is marshalled as an HRESULT, such as the code from
		/// IBackgroundCopyError.GetError, and LanguageId picks the language of the text.
		/// </summary>
		void GetErrorDescription(
			[MarshalAs(UnmanagedType.Error)] int hResult,
			uint LanguageId,
			[Out][MarshalAs(UnmanagedType.LPWStr)] out string pErrorDescription);
	}
	
	[ComImport, 
	Guid("19C613A0-FCB8-4F28-81AE-897C3D078F81"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IBackgroundCopyError
	{
		/// <summary>
		/// Gives where the failure happened and its HRESULT, which the description methods below
		/// turn into text.
		/// </summary>
		void GetError(out BG_ERROR_CONTEXT pContext, [Out, MarshalAs(UnmanagedType.Error)] out int pCode);
		void GetFile([Out, MarshalAs(UnmanagedType.Interface)] out IBackgroundCopyFile pVal);
		void GetErrorDescription(
			uint LanguageId,
			[MarshalAs(UnmanagedType.LPWStr), Out] out string pErrorDescription);
		void GetErrorContextDescription(
			uint LanguageId,
			[MarshalAs(UnmanagedType.LPWStr), Out] out string pContextDescription);
		void GetProtocol(
			[MarshalAs(UnmanagedType.LPWStr), Out] out string pProtocol);

	}

	[ComImport, 
	Guid("01B7BD23-FB88-4A77-8490-5891D3E4653A"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IBackgroundCopyFile
	{
		void GetRemoteName([MarshalAs(UnmanagedType.LPWStr), Out] out string pVal);
		void GetLocalName([MarshalAs(UnmanagedType.LPWStr), Out] out string pVal);
		void GetProgress(out _BG_FILE_PROGRESS pVal);
	}
	
	[ComImport, 
	Guid("97EA99C7-0186-4AD4-8DF9-C5B4E0ED6B22"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IBackgroundCopyCallback
	{
		/// <summary>
		/// Implemented by the client, not called by it: the service invokes these methods on the
		/// registered object and passes the job that transferred, failed or changed.
		/// </summary>
		void JobTransferred([In, MarshalAs(UnmanagedType.Interface)] IBackgroundCopyJob pJob);
		void JobError([In, MarshalAs(UnmanagedType.Interface)] IBackgroundCopyJob pJob, [In, MarshalAs(UnmanagedType.Interface)] IBackgroundCopyError pError);
		void JobModification([In, MarshalAs(UnmanagedType.Interface)] IBackgroundCopyJob pJob, uint dwReserved);
	}
	#endregion
}
