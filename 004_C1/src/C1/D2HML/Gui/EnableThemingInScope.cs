using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// While it lives, controls created on this thread get visual styles (common controls 6) even
	/// when the host process has not enabled them. Only Windows with themes has such a context;
	/// elsewhere the scope does nothing.
	/// </summary>
	internal class EnableThemingInScope : IDisposable
	{
		private const string Manifest = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
			+ "<assembly xmlns=\"urn:schemas-microsoft-com:asm.v1\" manifestVersion=\"1.0\"><dependency><dependentAssembly>"
			+ "<assemblyIdentity type=\"win32\" name=\"Microsoft.Windows.Common-Controls\" version=\"6.0.0.0\" processorArchitecture=\"*\" publicKeyToken=\"6595b64144ccf1df\" language=\"*\"/>"
			+ "</dependentAssembly></dependency></assembly>";
		private static IntPtr _context = IntPtr.Zero;
		private static bool _contextTried;
		private IntPtr _cookie = IntPtr.Zero;

		public EnableThemingInScope(bool enable)
		{
			if (!enable || Environment.OSVersion.Platform != PlatformID.Win32NT || !OSFeature.Feature.IsPresent(OSFeature.Themes))
				return;
			if (CreateContext() && !ActivateActCtx(_context, out _cookie))
				_cookie = IntPtr.Zero;
		}

		public void Dispose()
		{
			if (_cookie != IntPtr.Zero)
			{
				DeactivateActCtx(0, _cookie);
				_cookie = IntPtr.Zero;
			}
		}

		private static bool CreateContext()
		{
			// The context is made once per process, from a manifest written to the temp folder.
			if (!_contextTried)
			{
				_contextTried = true;
				string path = Path.Combine(Path.GetTempPath(), "C1D2HMLGui.manifest");
				File.WriteAllText(path, Manifest);
				ACTCTX context = new ACTCTX();
				context.cbSize = Marshal.SizeOf(typeof(ACTCTX));
				context.lpSource = path;
				IntPtr handle = CreateActCtx(ref context);
				if (handle != new IntPtr(-1))
					_context = handle;
			}
			return _context != IntPtr.Zero;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct ACTCTX
		{
			public int cbSize;
			public uint dwFlags;
			public string lpSource;
			public ushort wProcessorArchitecture;
			public ushort wLangId;
			public string lpAssemblyDirectory;
			public string lpResourceName;
			public string lpApplicationName;
			public IntPtr hModule;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr CreateActCtx(ref ACTCTX context);
		[DllImport("kernel32.dll")]
		private static extern bool ActivateActCtx(IntPtr context, out IntPtr cookie);
		[DllImport("kernel32.dll")]
		private static extern bool DeactivateActCtx(int flags, IntPtr cookie);
	}
}
