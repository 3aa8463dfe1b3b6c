// Stand-in for the browser control (the HTML engine's window that the NetHelp search index and the rich-content
// variables load topics into, HTMLDocument in 006). Mono's WebBrowser has no engine here: its Document stays null.
// This one loads the file it is sent to into the HTML document stand-in (NativeMethods.HTMLDocument), as the engine
// would: a query or fragment after an existing file's name is dropped, the load completes at once and is reported
// through DocumentCompleted.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Native.Html
{
	internal sealed partial class NativeMethods
	{
		internal class Browser : System.Windows.Forms.WebBrowser
		{
			HTMLDocument _dom;
			bool _made;

			internal Browser() { _made = true; }

			// Where Mono's control can't be made (no display) it has nothing to free.
			protected override void Dispose(bool disposing)
			{
				if (_made)
					base.Dispose(disposing);
			}

			/// <summary>The loaded document; its DomDocument is the HTML document stand-in.</summary>
			internal new Document Document { get { return _dom == null ? null : new Document(_dom); } }

			internal new WebBrowserReadyState ReadyState
			{
				get { return _dom == null ? WebBrowserReadyState.Uninitialized : WebBrowserReadyState.Complete; }
			}

			internal new string DocumentText
			{
				set
				{
					HTMLDocument dom = new HTMLDocument();
					dom.Write(value);
					Loaded(dom, new Uri("about:blank"));
				}
			}

			internal new void Navigate(string url)
			{
				HTMLDocument dom = new HTMLDocument();
				if (!url.StartsWith("about:"))
				{
					string file = url;
					int i = file.IndexOfAny(new char[] { '?', '#' });
					if (!File.Exists(file) && i > 0)
						file = file.Substring(0, i);
					((UCOMIPersistFile)dom).Load(file, 0);
				}
				Loaded(dom, url.StartsWith("about:") ? new Uri(url) : new Uri(Path.GetFullPath(url.Split('?', '#')[0])));
			}

			void Loaded(HTMLDocument dom, Uri url)
			{
				_dom = dom;
				// The control's own ready state, which callers holding it as a WebBrowser read.
				FieldInfo state = typeof(System.Windows.Forms.WebBrowser).GetField("readyState", BindingFlags.Instance | BindingFlags.NonPublic);
				if (state != null)
					state.SetValue(this, WebBrowserReadyState.Complete);
				OnDocumentCompleted(new WebBrowserDocumentCompletedEventArgs(url));
			}
		}

		/// <summary>The control's document: hands out the DOM document.</summary>
		internal class Document
		{
			HTMLDocument _dom;

			internal Document(HTMLDocument dom) { _dom = dom; }

			public object DomDocument { get { return _dom; } }
		}
	}
}
