using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static Native.Html.NativeMethods;

namespace DocToHelpUI
{
	/// <summary>
	/// The client site and UI handler given to a browser's document (start page, theme preview): it
	/// shows the browser's own context menu only when the browser allows one, and hands the page the
	/// browser's scripting object as its external object.
	/// </summary>
	[ComVisible(true)]
	internal class HTMLDocumentSite : IOleClientSite, IDocHostUIHandler
	{
		private const int S_OK = 0;
		private const int S_FALSE = 1;
		private const int E_NOTIMPL = unchecked((int)0x80004001);
		private readonly WebBrowser _browser;

		public HTMLDocumentSite(WebBrowser browser)
		{
			_browser = browser;
		}

		/// <summary>A site with no browser behind it (a document read for its content): the browser defaults hold.</summary>
		public HTMLDocumentSite()
		{
		}

		#region IOleClientSite
		public int SaveObject() { return S_OK; }
		public int GetMoniker(int dwAssign, int dwWhichMoniker, out object ppmk) { ppmk = null; return E_NOTIMPL; }
		public int GetContainer(out IOleContainer ppContainer) { ppContainer = null; return E_NOTIMPL; }
		public int ShowObject() { return S_OK; }
		public int OnShowWindow(int fShow) { return S_OK; }
		public int RequestNewObjectLayout() { return S_OK; }
		#endregion

		#region IDocHostUIHandler
		public int ShowContextMenu(int dwID, POINT pt, object pcmdtReserved, object pdispReserved)
		{
			// S_OK means shown by the host: nothing is shown when the browser's menu is off
			return _browser == null || _browser.IsWebBrowserContextMenuEnabled ? S_FALSE : S_OK;
		}
		public int GetHostInfo(DOCHOSTUIINFO info) { return S_OK; }
		public int ShowUI(int dwID, IOleInPlaceActiveObject activeObject, IOleCommandTarget commandTarget, IOleInPlaceFrame frame, IOleInPlaceUIWindow doc) { return S_OK; }
		public int HideUI() { return S_OK; }
		public int UpdateUI() { return S_OK; }
		public int EnableModeless(bool fEnable) { return S_OK; }
		public int OnDocWindowActivate(bool fActivate) { return E_NOTIMPL; }
		public int OnFrameWindowActivate(bool fActivate) { return E_NOTIMPL; }
		public int ResizeBorder(COMRECT rect, IOleInPlaceUIWindow doc, bool fFrameWindow) { return E_NOTIMPL; }
		public int TranslateAccelerator(COMMSG msg, ref Guid group, int nCmdID)
		{
			// S_OK swallows the key: browser shortcuts work only when the browser allows them
			return _browser == null || _browser.WebBrowserShortcutsEnabled ? S_FALSE : S_OK;
		}
		public int GetOptionKeyPath(out string pbstrKey, int dw) { pbstrKey = null; return S_OK; }
		public int GetDropTarget(IOleDropTarget pDropTarget, out IOleDropTarget ppDropTarget) { ppDropTarget = null; return E_NOTIMPL; }
		public int GetExternal(out object ppDispatch)
		{
			ppDispatch = _browser != null ? _browser.ObjectForScripting : null;
			return ppDispatch != null ? S_OK : E_NOTIMPL;
		}
		public int TranslateUrl(int dwTranslate, string strURLIn, out string pstrURLOut) { pstrURLOut = null; return S_FALSE; }
		public int FilterDataObject(IOleDataObject pDO, out IOleDataObject ppDORet) { ppDORet = null; return S_FALSE; }
		#endregion
	}
}
