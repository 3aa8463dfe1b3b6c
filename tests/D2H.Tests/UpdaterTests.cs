/*
 * Tests the updater against a local HttpListener whose background thread answers the redirector,
 * the update folder, the manifest, the readme and the setup file. XDG_CONFIG_HOME points at a
 * fresh temporary folder, which holds a config file whose UpdatesRedirector setting names that
 * server. An AppDomain is created with that config file, and UpdaterRun is built inside it through
 * a proxy. UpdaterRun calls Updater.Execute repeatedly while a WinForms timer answers the dialogs
 * it opens. Dispose unloads the domain, closes the listener, restores the variable and deletes the
 * folder.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using C1.D2H.Updater;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The updater (003) against an update server on 127.0.0.1: the redirector sends it on to the
	/// folder of the update files, it fetches the manifest through BITS (stubs/Bits), compares the
	/// build numbers and downloads the newer build.
	/// </summary>
	public class UpdaterTests : IDisposable
	{
		const string Prefix = "D2HTest";
		const string Manifest = "200\r\n2.0 (2027-01-15)\r\nD2HTestSetup.exe\r\n40\r\nA newer build.\r\n";
		/// <summary>
		/// Shared by every instance; each constructor refills it with the same seed, so its content
		/// never changes between tests.
		/// </summary>
		static readonly byte[] Setup = new byte[40 * 1024];

		HttpListener _server = new HttpListener();
		/// <summary>
		/// A new GUID per test instance keeps parallel or repeated runs from sharing an update
		/// folder.
		/// </summary>
		string _appData = Path.Combine(Path.GetTempPath(), "UpdaterTests" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Kept so Dispose can restore the variable for later tests in the process.
		/// </summary>
		string _oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
		AppDomain _domain;
		UpdaterRun _updater;

		public UpdaterTests()
		{
			new Random(3).NextBytes(Setup);
			int port = 0;
			// Tries 18400, 18401, … until Start succeeds; a port in use throws
			// HttpListenerException and the loop moves on with a fresh listener.
			for (int p = 18400; port == 0; p++)
				try
				{
					_server = new HttpListener();
					_server.Prefixes.Add("http://127.0.0.1:" + p + "/");
					_server.Start();
					port = p;
				}
				catch (HttpListenerException) {}
			// A background thread cannot keep the test process alive if Dispose is never reached.
			new Thread(Serve) { IsBackground = true }.Start();
			// the update folder lies in the application data folder
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
			// the updater runs in a domain of its own, with its setting pointing at this server
			Directory.CreateDirectory(_appData);
			string config = Path.Combine(_appData, "C1D2HUpdater.exe.config");
			File.WriteAllText(config, "<configuration><appSettings><add key=\"UpdatesRedirector\" value=\"http://127.0.0.1:" +
				port + "/redirector\" /></appSettings></configuration>");
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = Path.GetDirectoryName(typeof(UpdaterRun).Assembly.Location);
			setup.ConfigurationFile = config;
			_domain = AppDomain.CreateDomain("Updater", null, setup);
			// UpdaterRun derives from MarshalByRefObject, so this returns a proxy, and Execute
			// runs in the new domain under its config file.
			_updater = (UpdaterRun)_domain.CreateInstanceAndUnwrap(typeof(UpdaterRun).Assembly.FullName, typeof(UpdaterRun).FullName);
		}

		public void Dispose()
		{
			// The domain goes first; closing the listener afterwards makes GetContext throw, which
			// ends Serve.
			AppDomain.Unload(_domain);
			_server.Close();
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldAppData);
			try { Directory.Delete(_appData, true); } catch {}
		}

		void Serve()
		{
			while (_server.IsListening)
			{
				HttpListenerContext context;
				// GetContext throws once the listener is closed, which stops the thread.
				try { context = _server.GetContext(); } catch { return; }
				string path = context.Request.Url.AbsolutePath;
				byte[] body = null;
				// The folder URL answers with an empty body; any path not matched here gets 404.
				if (path == "/redirector")
					context.Response.Redirect("/updates/");
				else if (path == "/updates/")
					body = new byte[0];
				else if (path == "/updates/" + Prefix + ".manifest")
					body = Encoding.ASCII.GetBytes(Manifest);
				else if (path == "/updates/" + Prefix + "_Readme.txt")
					body = Encoding.ASCII.GetBytes("Read me.");
				else if (path == "/updates/D2HTestSetup.exe")
					body = Setup;
				else
					context.Response.StatusCode = 404;
				if (body != null)
				{
					context.Response.ContentLength64 = body.Length;
					// A HEAD request gets the Content-Length without the body.
					if (context.Request.HttpMethod != "HEAD")
						context.Response.OutputStream.Write(body, 0, body.Length);
				}
				context.Response.Close();
			}
		}

		string UpdateDir
		{
			get { return Path.Combine(_appData, "VelteNor", "DocToHelp", "Updates"); }
		}

		[Fact]
		public void OlderBuildDownloadsTheNewerOne()
		{
			string shown;
			// Build 100 is below the manifest's 200, so an update is offered.
			string result = _updater.Execute(UpdateDir, 100, "1.0", false, out shown);

			// Each form type is named once, in the order the timer first saw it, followed by a
			// space.
			Assert.Equal("frmSuggestDownload frmStatus ", shown);
			Assert.Equal("DOWNLOAD", result);
			Assert.Equal(Setup, File.ReadAllBytes(Path.Combine(UpdateDir, "D2HTestSetup.exe")));
			Assert.Equal("Read me.", File.ReadAllText(Path.Combine(UpdateDir, Prefix + "_Readme.txt")));
			Assert.False(File.Exists(Path.Combine(UpdateDir, "D2HUpdateJob.job")));
		}

		[Fact]
		public void DownloadWithoutReadmeCanBeUpgraded()
		{
			string shown;
			// With withoutReadme set, the result is the path of the downloaded setup file.
			string result = _updater.Execute(UpdateDir, 100, "1.0", true, out shown);

			Assert.Equal(Setup, File.ReadAllBytes(result));
		}

		[Fact]
		public void NewestBuildInstalledHasNothingToDo()
		{
			string shown;
			string result = _updater.Execute(UpdateDir, 200, "2.0", false, out shown);

			// An equal build number gives an empty result and no dialogs, but the manifest is
			// still fetched.
			Assert.Equal(String.Empty, result);
			Assert.Equal(String.Empty, shown);
			Assert.True(File.Exists(Path.Combine(UpdateDir, Prefix + ".manifest")));
			Assert.False(File.Exists(Path.Combine(UpdateDir, "D2HUpdateJob.job")));
			Assert.False(File.Exists(Path.Combine(UpdateDir, "D2HTestSetup.exe")));
		}
	}

	/// <summary>
	/// Calls Updater.Execute, as the program does at each start, until it returns something or the
	/// manifest is in; agrees to the download and leaves the status dialog once the download is in
	/// (withoutReadme: deletes the readme then and presses Upgrade after the dialog's next poll).
	/// </summary>
	public class UpdaterRun : MarshalByRefObject
	{
		public string Execute(string updateDir, int buildNo, string version, bool withoutReadme, out string shown)
		{
			string forms = String.Empty;
			// MaxValue means the setup file has not yet been seen in withoutReadme mode.
			DateTime downloaded = DateTime.MaxValue;
			// A WinForms timer ticks on this thread's message loop, so it also fires while the
			// updater's modal dialogs run their own loops.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// a copy: a form that closes leaves the list
				foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
				{
					if (!forms.Contains(form.GetType().Name + " "))
						forms += form.GetType().Name + " ";
					if (form.GetType().Name == "frmSuggestDownload" ||
						(form is frmStatus && File.Exists(Path.Combine(updateDir, "D2HTestSetup.exe")) && !withoutReadme))
						form.DialogResult = DialogResult.OK;
					else if (form is frmStatus && File.Exists(Path.Combine(updateDir, "D2HTestSetup.exe")))
					{
						// The first tick that finds the setup file deletes the readme and records
						// the time; ticks at least 1.5 s later press buttonHide, or close the
						// dialog if the button is disabled.
						if (downloaded == DateTime.MaxValue)
						{
							File.Delete(Path.Combine(updateDir, "D2HTest_Readme.txt"));
							downloaded = DateTime.Now;
						}
						else if (DateTime.Now > downloaded.AddSeconds(1.5))
						{
							Button upgrade = (Button)form.Controls["buttonHide"];
							if (upgrade.Enabled)
								upgrade.PerformClick();
							else
								form.DialogResult = DialogResult.OK;
						}
					}
				}
			};
			timer.Start();
			try
			{
				Updater updater = new Updater();
				// Polls for at most 20 s, pausing 100 ms between calls.
				for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(100))
				{
					string result = updater.Execute(null, IntPtr.Zero, "D2HTest", buildNo, version);
					// Once the manifest job file is gone and the manifest exists, a second call in
					// the same pass gets to act on it.
					if (result.Length == 0 && File.Exists(Path.Combine(updateDir, "D2HTest.manifest")) &&
						!File.Exists(Path.Combine(updateDir, "D2HUpdateManifestJob.job")))
						result = updater.Execute(null, IntPtr.Zero, "D2HTest", buildNo, version);
					if (result.Length != 0 || File.Exists(Path.Combine(updateDir, "D2HTest.manifest")))
						return result;
				}
				// Null means 20 s passed without a result or a manifest.
				return null;
			}
			finally
			{
				// Runs in finally, so shown is set even when Execute throws or times out.
				timer.Dispose();
				shown = forms;
			}
		}
	}
}
