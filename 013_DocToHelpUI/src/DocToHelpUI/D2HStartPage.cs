using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.D2H;
using C1.Util;
using DocToHelpUI.Properties;
using static Native.Html.NativeMethods;
using System.IO;
using System.Runtime.InteropServices;

namespace DocToHelpUI
{
	/// <summary>
	/// The start page for the intelligent documentation.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HStartPage : DragTabPage
	{
		#region Members
		private WebBrowser _browser;
		private IOleObject _oleObject;
		private D2HProject _project;
		#endregion

		#region Object model
		/// <summary>
		/// Gets D2HMainForm window.
		/// </summary>
		public D2HMainForm MainForm
		{
			get
			{
				return this.TopLevelControl as D2HMainForm;
			}
		}
		#endregion

		#region Ctor
		/// <summary>
		/// Initialization of a new instance of the <see cref="D2HStartPage"/> class.
		/// </summary>
		public D2HStartPage()
		{
			Logger.WriteLog("Create WebBrowser");
			_browser = new WebBrowser();
			_browser.Dock = DockStyle.Fill;
			Logger.WriteLog("Add WebBrowser");
			Controls.Add(_browser);

			_browser.AllowWebBrowserDrop = false;
			_browser.IsWebBrowserContextMenuEnabled = false;
			_browser.WebBrowserShortcutsEnabled = false;

			Logger.WriteLog("Create StartPageManager");
			_browser.ObjectForScripting = new StartPageManager(this);
			_browser.ScriptErrorsSuppressed = true;
			try
			{
				_oleObject = _browser.ActiveXInstance as IOleObject;
			}
			catch (NotSupportedException)
			{
				// a browser that is no ActiveX control has no client site to set
			}
			
			Logger.WriteLog("SetClientSite");
			// The custom client site is attached right after the browser is created, before
			// anything is loaded.
			if (_oleObject != null)
				_oleObject.SetClientSite(new HTMLDocumentSite(_browser));			

			Text = Resources.sStartPage;
			Image = Resources.StartPageIcon;

			Margin = new Padding(0, 0, 0, 0);
			Padding = new Padding(0, 0, 0, 0);

			Name = "D2HStartPage";
		}
		#endregion

		/// <summary>
		/// Inits the start page.
		/// </summary>
		public void Init()
		{
			Logger.WriteLog("Init(StartPage) - begin");
			
			string path = Path.GetDirectoryName(Application.ExecutablePath);
			string startpage = Resources.sStartPageFile;
			startpage = Path.Combine(path, startpage);

			Logger.WriteLog(String.Format("Init(StartPage) - Navigate: {0}", startpage));
			try
			{
				_browser.Navigate(startpage);
			}
			catch(Exception e)
			{
				Logger.WriteLog("Exception = " + e.GetType());
				Logger.WriteLog("Message = " + e.Message);
				Logger.WriteLog("FullText = " + e.ToString());
			}

			Logger.WriteLog("Init(StartPage) - end");
		}

		/// <summary>
		/// Refreshes the content of the start page.
		/// </summary>
		public void UpdateContent()
		{
			_browser.Refresh(WebBrowserRefreshOption.Completely);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			Logger.WriteLog("OnParentChanged - begin");
			// Runs on every parent change, so the page is navigated again and the handler moves to the
			// project of the main form the page's parent chain now ends in, if any.
			Init();

			if (_project != null)
				_project.FileNameChanged -= new EventHandler(Project_FileNameChanged);
			_project = MainForm != null ? MainForm.Project : null;
			if (_project != null)
				_project.FileNameChanged += new EventHandler(Project_FileNameChanged);
			base.OnParentChanged(e);
			Logger.WriteLog("OnParentChanged - end");
		}
		/// <summary>
		/// Release resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (_project != null)
			{
				_project.FileNameChanged -= new EventHandler(Project_FileNameChanged);
				_project = null;
			}
			if (_browser != null)
			{
				_browser.Dispose();
				_browser = null;
			}
			base.Dispose(disposing);
			// Called after base disposal; the COM reference obtained in the constructor is
			// released, whatever the disposing flag, when the browser gave one.
			if (_oleObject != null)
				Marshal.ReleaseComObject(_oleObject); 
		}

		private void Project_FileNameChanged(object sender, EventArgs e)
		{
			UpdateContent();
		}
	}
}
