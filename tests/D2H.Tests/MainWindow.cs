extern alias main;

using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using C1.D2H.Multiuser.VersionControl;
using Microsoft.Win32;
using ApplicationWrapper = main::DocToHelpUI.ApplicationWrapper;
using D2HMainForm = main::DocToHelpUI.D2HMainForm;
using Resources = main::DocToHelpUI.Properties.Resources;
using Settings = main::DocToHelpUI.Properties.Settings;

namespace D2H.Tests
{
	/// <summary>
	/// The main window (013, D2HMainForm) started behind the licence check: it does what Program.Main and
	/// ApplicationWrapper.Run do, with the check (D2HMainForm.CheckStatus) left out: Main's settings, the
	/// registry check, new ApplicationWrapper(), Startup() and Application.Run(MainForm), on a UI thread of its
	/// own, with the command line "DocToHelp.exe [project]". The installation is bin/Release (its registry key),
	/// the user's home and settings a folder of the test process. Use:
	/// <code>
	/// using (MainWindow w = MainWindow.Start())            // Start(path): as "DocToHelp.exe path"
	/// {
	///     w.Close("GettingStartedWizForm");                   // the startup wizard the window opens with
	///     w.Click(Resources.sNewProject);                     // a ribbon item by ID ("AddExistingDoc"), app menu items by Name
	///     Form f = w.WaitForm("D2HNewProjectForm");           // an open form by type name
	///     w.Accept("DialogForm");                             // presses its accept button (a file dialog's Save)
	///     string text = w.Message();                          // the text of a message box, which it closes
	///     w.Run(m => m.OpenProject(path));                    // any code on the UI thread
	/// }                                                       // closes the window, waits for its thread
	/// </code>
	/// Click and Post return at once (what they start may show a modal dialog: WaitForm finds it); Run waits.
	/// </summary>
	public sealed class MainWindow : IDisposable
	{
		/// <summary>The folder of the user's home, documents and settings for this test process.</summary>
		public static readonly string Home = Path.Combine(Path.GetTempPath(), "d2h-home-" + System.Diagnostics.Process.GetCurrentProcess().Id);

		[DllImport("__Internal")]
		static extern int mono_runtime_set_main_args(int argc, string[] argv);

		readonly Thread _thread;
		readonly ManualResetEvent _shown = new ManualResetEvent(false);
		Exception _error;
		ApplicationWrapper _app;

		public D2HMainForm Form { get; private set; }

		MainWindow(string project)
		{
			string bin = Path.GetDirectoryName(typeof(D2HMainForm).Assembly.Location);
			Directory.CreateDirectory(Home);
			Environment.SetEnvironmentVariable("HOME", Home);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, ".local/share")); // the user's settings
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Installation"))
				key.SetValue("", bin);
			// The word processor's stand-in registered as the README says, with the word processor's start-up folder.
			const string clsid = "{000209FF-0000-0000-C000-000000000046}";
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"Word.Application\CLSID"))
				key.SetValue("", clsid);
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"Word.Application\CurVer"))
				key.SetValue("", "Word.Application.12");
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid + @"\LocalServer32"))
				key.SetValue("", Path.Combine(bin, "Microsoft.Office.Interop.Word.dll"));
			Directory.CreateDirectory(Path.Combine(Home, ".config", "Microsoft", "Word", "STARTUP"));
			// The program reads its command line itself (Environment.GetCommandLineArgs): give it its own.
			string[] args = project == null ? new[] { Path.Combine(bin, "DocToHelp.exe") } : new[] { Path.Combine(bin, "DocToHelp.exe"), project };
			mono_runtime_set_main_args(args.Length, args);
			_thread = new Thread(Main) { IsBackground = true };
			_thread.SetApartmentState(ApartmentState.STA);
			_thread.Start();
			if (!_shown.WaitOne(120000) || _error != null)
				throw new InvalidOperationException("The main window did not open", _error);
		}

		public static MainWindow Start(string project = null) { return new MainWindow(project); }

		void Main()
		{
			try
			{
				// Program.Main before ApplicationWrapper.Run
				Workaround.sApplicationName = Resources.sApplicationName;
				Workaround.sFeatureInProOnly = Resources.sFeatureInProOnly;
				Workaround.sProjectAlreadyShared = Resources.sProjectAlreadyShared;
				Workaround.sEnableVersionControl = Workaround.sServerProject = Workaround.sTeamBroken = Resources.sEnableVersionControl;
				Workaround.sRestoreProjectFromRepository = Resources.sRestoreProjectFromRepository;
				Workaround.sTeamCannotDisable = Resources.sTeamCannotDisable;
				Workaround.sTeamDisable = Resources.sTeamDisable;
				Type program = typeof(D2HMainForm).Assembly.GetType("DocToHelpUI.Program");
				Workaround.ConvertProjectToXml = (Workaround.ConvertProjectToXmlDelegate)Delegate.CreateDelegate(typeof(Workaround.ConvertProjectToXmlDelegate), program, "ConvertProjectToXml");
				Workaround.ConvertXmlToProject = (Workaround.ConvertXmlToProjectDelegate)Delegate.CreateDelegate(typeof(Workaround.ConvertXmlToProjectDelegate), program, "ConvertXmlToProject");
				Workaround.WordDocsCompare = main::DocToHelpUI.MSWordUtils.WordDocsCompare;
				Workaround.Folders.MyDocToHelpProjects = main::DocToHelpUI.Util.GetDefaultProjectsFolder(null);
				Workaround.DefaultLockLevel = Settings.Default.TeamDefaultLock;
				Application.EnableVisualStyles();
				// ApplicationWrapper.Run and RunCurrentInstance, but for the licence check
				if (!C1.D2H.RegistryPermissions.CheckForMinimumRegistryAccess())
					throw new InvalidOperationException("No access to the registry");
				BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
				ApplicationWrapper app = _app = (ApplicationWrapper)typeof(ApplicationWrapper).GetConstructor(flags, null, Type.EmptyTypes, null).Invoke(null);
				if (!(bool)typeof(ApplicationWrapper).GetMethod("Startup", flags).Invoke(app, null))
					throw new InvalidOperationException("Startup refused");
				Form = app.MainForm;
				Form.Shown += delegate { _shown.Set(); };
				Application.Run(Form);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("The main window's thread ended: " + e);
				_error = e;
				_shown.Set();
			}
		}

		/// <summary>Runs code on the UI thread and waits for it.</summary>
		public T Run<T>(Func<D2HMainForm, T> f) { return (T)Alive().Invoke(f, Form); }

		public void Run(Action<D2HMainForm> a) { Alive().Invoke(a, Form); }

		/// <summary>Starts code on the UI thread and returns at once; what it throws is written to the error output.</summary>
		public void Post(Action<D2HMainForm> a)
		{
			Alive().BeginInvoke((MethodInvoker)delegate
			{
				try
				{
					a(Form);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("On the main window's thread: " + e);
				}
			});
		}

		D2HMainForm Alive()
		{
			if (!_thread.IsAlive)
				throw new InvalidOperationException("The main window's thread has ended", _error);
			return Form;
		}

		/// <summary>Clicks a ribbon item: found by ID (or Name) in the tabs, groups, menus and the application menu.</summary>
		public void Click(string id)
		{
			Post(m =>
			{
				C1.Win.C1Ribbon.RibbonItem item = Find(Ribbon(m).ApplicationMenu, id);
				foreach (C1.Win.C1Ribbon.RibbonTab tab in Ribbon(m).Tabs)
					item = item ?? Find(tab, id);
				if (item == null)
					throw new ArgumentException("No ribbon item " + id);
				if (!item.Enabled)
					throw new InvalidOperationException("The ribbon item " + id + " is disabled");
				PerformClick(item);
			});
		}

		/// <summary>Clicks a ribbon item as a user does (its Click handlers), on the UI thread.</summary>
		public static void PerformClick(C1.Win.C1Ribbon.RibbonItem item)
		{
			typeof(C1.Win.C1Ribbon.RibbonItem).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { EventArgs.Empty });
		}

		public static C1.Win.C1Ribbon.C1Ribbon Ribbon(D2HMainForm m)
		{
			return (C1.Win.C1Ribbon.C1Ribbon)typeof(D2HMainForm).GetField("_ribbon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m);
		}

		internal static C1.Win.C1Ribbon.RibbonItem Find(C1.Win.C1Ribbon.RibbonItem item, string id)
		{
			if (item.ID == id || item.Name == id)
				return item;
			foreach (C1.Win.C1Ribbon.RibbonItem child in (System.Collections.Generic.IEnumerable<C1.Win.C1Ribbon.RibbonItem>)typeof(C1.Win.C1Ribbon.RibbonItem)
				.GetProperty("Children", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item))
			{
				C1.Win.C1Ribbon.RibbonItem found = Find(child, id);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Waits for an open form of that type name (the main form's dialogs and message boxes too).</summary>
		public Form WaitForm(string typeName, int seconds = 30)
		{
			for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
			{
				Form found = Run(m =>
				{
					foreach (Form f in Application.OpenForms)
						if (f.GetType().Name == typeName && f.Visible)
							return f;
					return null;
				});
				if (found != null)
					return found;
			}
			throw new TimeoutException("No form " + typeName);
		}

		/// <summary>Presses the accept button (OK, Save, Open...) of an open form of that type name (Mono's file dialogs: "DialogForm").</summary>
		public void Accept(string typeName)
		{
			Form f = WaitForm(typeName);
			Post(m => ((Button)f.AcceptButton).PerformClick());
		}

		/// <summary>The controls inside a control, at every depth.</summary>
		public static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
		{
			foreach (Control c in control.Controls)
			{
				yield return c;
				foreach (Control d in Descendants(c))
					yield return d;
			}
		}

		/// <summary>Waits for a message box, closes it and returns its text.</summary>
		public string Message()
		{
			Form f = WaitForm("MessageBoxForm");
			string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
			Run(m => f.Close());
			return text;
		}

		/// <summary>Closes an open form of that type name.</summary>
		public void Close(string typeName)
		{
			Form f = WaitForm(typeName);
			Run(m => f.Close());
		}

		/// <summary>Whether the main window has closed and its thread ended.</summary>
		public bool Closed { get { return !_thread.IsAlive; } }

		/// <summary>Closes the main window, the open dialogs first, and waits for its thread to end.</summary>
		public void Dispose()
		{
			for (int i = 0; i < 20 && _thread.IsAlive; i++)
			{
				try
				{
					Post(m =>
					{
						Form top = m;
						foreach (Form f in Application.OpenForms)
							if (f.Modal && f.Visible)
								top = f;
						top.Close();
					});
				}
				catch (InvalidOperationException)
				{
					break; // it has just ended
				}
				_thread.Join(3000);
			}
			// The process ends here with the program: a next window of this test process needs its IPC names and object.
			if (_app != null)
			{
				_app.Dispose();
				System.Runtime.Remoting.RemotingServices.Disconnect((MarshalByRefObject)typeof(ApplicationWrapper).GetField("_ipcServerObject", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_app));
			}
		}
	}
}
