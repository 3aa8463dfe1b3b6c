/*
 * Shared vocabulary and native helpers for the UI. Const holds separator characters,
 * control-character marks and lower-case keyword strings for property lists and content text.
 * IpcConst builds the names of IPC remoting endpoints. WinAPI wraps user32 calls for focus,
 * positioning, redraw locking, scrolling, clipboard-viewer chaining and window enumeration.
 * WindowEnumerator keeps its target process, visibility filter and result list in instance fields
 * that the EnumWindows callback fills, so one instance serves one enumeration at a time.
 */
using System;using System.Collections.Generic;using System.Text;using System.Windows.Forms;using System.IO;using Microsoft.Win32;using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;using System.Runtime.Remoting.Channels.Ipc;using System.Reflection;using System.Runtime.InteropServices;using DocToHelpXet=DocToHelpUI;using System.Diagnostics;
using System.Globalization;using System.Collections;using System.Threading;using System.Runtime.Remoting.Messaging;
namespace C1.Util {
	internal class Const {
	    #region file name parts
	    internal const char Space= ' ';
	    internal const char Point = '.';
	    internal const char Escape = '\\';
	    #endregion
	    #region Content.Text marks
	    /// <summary>
	    /// Control characters marking embedded objects and breaks inside content text; Paragraph
	    /// and WordParagraph share the value 0xD, so a switch cannot use both as separate case
	    /// labels.
	    /// </summary>
	    internal const char Picture = (char)0x1;
	    internal const char Reference = (char)0x5;
	    internal const char Paragraph = (char)0xD;                         	
	    internal const char LineBreak = (char)0xA;                         	
	    internal const char ColumnBreak = (char)0xE;                      	
	    internal const char WordLineBreak = (char)0xB;                     	
	    internal const char WordParagraph = (char)0xD;       
	    #endregion
	    #region lists
	    internal const char InfoSeparator = '|';
	    internal const char ListSeparator = '+';                           	
	    internal const char LevelSeparator = ',';                          	
	    internal const char ValueSeparator = '=';	
	    internal const char PropertySeparator = ';';
	    internal const char AttributeSeparator = ':';
	    internal const char HashSeparator = '#';
	    internal const char QuerySeparator = '?';
	    internal const string TrueValue = "true";
	    internal const string FalseValue = "false";
	    internal const string TextBreak = "\r\n";

	    /// <summary>
	    /// EscapedChars groups five of the separators; ListEscapedChars is the same set without
	    /// ListSeparator and LevelSeparator.
	    /// </summary>
	    internal static char[] EscapedChars = new char[]{InfoSeparator, ListSeparator, LevelSeparator, PropertySeparator, AttributeSeparator};
	    internal static char[] ListEscapedChars = new char[]{InfoSeparator, PropertySeparator, AttributeSeparator};
	    internal static char[] ValueSeparators = new char[]{ValueSeparator};
	    internal static char[] BadFileNameChars = new char[]{'<', '>', ':', '"', '?', '*', '|', '^'};
	    internal static char [] WildCardsChars = new char[] { '?', '*' };   
	    /// <summary>
	    /// Reserved Windows device names, all written in lower case, 23 entries in total.
	    /// </summary>
	    internal static string[] SystemDevices =new string[] {"com1","com2","com3","com4","com5","com6","com7","com8","com9","lpt1","lpt2","lpt3","lpt4", "lpt5","lpt6","lpt7","lpt8","lpt9","con", "prn","aux","clock$","nul"};
	    internal static char[] PathSeparators = new char[] { '\\', '/' };
	    #endregion
	    #region goodies
	    internal class Return {
	        internal const string Delete = "delete";
	        internal const string DeleteTopic = "deletetopic";
	        internal const string IncludeTopic = "includetopic";
	        internal const string Passthrough = "passthrough";
	        internal const string Advanced = "advanced";
	        internal const int Success = 0;
	    }
	    #endregion
	    #region DisplayIn string constants
	    internal class DisplayIn {
	        internal const string Default = "default";
	        internal const string Dialog = "dialog";
	        internal const string Menu = "menu"; 
	    }
	    #endregion
	    #region Properties string constants
	    internal class Property {
	        internal const string Tag = "tag";
	        internal const string Topic = "topic";
	        internal const string Url = "url";
	        internal const string Group = "group";
	        internal const string Window = "window";
	        internal const string Bookmark = "bookmark";
	        internal const string Document = "document";
	        internal const string Target = "target";
	        internal const string Keyword = "keyword";
	        internal const string Default = "default";
	        internal const string LinkTag = "linktag";
	        internal const string Comments = "comments";
	        internal const string Platform = "platform";
	        internal const string Attribute = "attribute";
	        internal const string ContextId = "contextid";
	        internal const string AsciiName = "asciiname";
	        internal const string DiaplayIn = "displayin";
	        internal const string ButtonLabel = "buttonlabel";
	        internal const string Passthrough = "passthrough";
	        internal const string RelatedJumps = "relatedjumps";
	        internal const string WinHelpMacro = "winhelpmacro";
	        internal const string DisplayTitle = "displaytitle";
	        internal const string ContentsTitle = "contentstitle";
	        internal const string SearchEnabled = "searchenabled";
	        internal const string DisplayAsButton = "displayasbutton";
	        internal const string Variable = "variable";
	    }
	    #endregion
	    #region GlossaryTerm Tag Prefix
	    internal class GlossaryTerms {
	        internal const string TagPrefix = "gloss_";
	    }
	    #endregion
	    internal class Platform {
	        internal const string Manual = "manual";
	        internal const string Online = "online";
	        internal const string HTMLAny = "htmlany";
	        internal const string HTML = "nethelp";
	        internal const string HTMLHelp = "htmlhelp";
	        internal const string MSHelp = "mshelp";
	        internal const string JavaHelp = "javahelp";
	        internal const string OracleHelp = "oraclehelp";
	        internal const string WinHelp = "winhelp";
	        internal const string Help3 = "mhs";
	    }
	    /// <summary>
	    /// Short and long spellings of the same five choices, paired by position: n/none,
	    /// a/automatic, c/custom, and a&amp;c, c&amp;a for the two orders of the combined choice.
	    /// </summary>
	    internal class RelatedJumps {
	        internal const string NoneShort = "n";
	        internal const string AutoShort = "a";
	        internal const string CustomShort = "c";
	        internal const string AutoCustomShort = "a&c";
	        internal const string CustomAutoShort = "c&a";
	        internal const string None = "none";
	        internal const string Auto = "automatic";
	        internal const string Custom = "custom";
	        internal const string AutoCustom = "automatic&custom";
	        internal const string CustomAuto = "custom&automatic";
	    }
	    /// <summary>
	    /// Separate bits, so both can be set together as 0x3.
	    /// </summary>
	    internal class GlossaryFlags {
	        internal const long Auto = 0x1;
	        internal const long Manual = 0x2;
	    }
	    internal class DocToHelpSpecial {
	        internal const string TopBookmarkPrefix = "_d2hTop";
	        internal const string D2HMLDefaultValue = "d2hmlDefault";
	    }
	    internal class Remoting {
	        internal const string ObjectName = "DialogsStarter";
	    }
	}
	internal class IpcConst {
		internal enum IpcRegisterServerType {OpenProject, NewProject, MainServer}
		#region for EntryPoint and MdiDocument.
		/// <summary>
		/// {0} is left open for the server name, for example a value of IpcRegisterServerType.
		/// </summary>
		internal const string IpcServerNameMask = "C1D2H_{0}";

		internal const string IpcObjectName = "C1D2HProxy";
		internal static readonly string IpcUriMask = String.Format("ipc://{0}/{1}", IpcServerNameMask, IpcObjectName);
		#endregion
		#region for MdiContainer
		/// <summary>
		/// Enum ToString returns the member name, so this is the string MainServer.
		/// </summary>
		internal static readonly string IpcMainServerName = IpcRegisterServerType.MainServer.ToString();
		#endregion
	}
	internal class WinAPI {
		/// <summary>
		/// Vertical and horizontal commands share numeric values (SB_LINEUP and SB_LINELEFT are
		/// both 0), as in Win32; the orientation comes from the message, WM_VSCROLL or WM_HSCROLL,
		/// not from the value.
		/// </summary>
		internal enum ScrollBarCommands { SB_LINEUP = 0, SB_LINELEFT = 0, SB_LINEDOWN = 1, SB_LINERIGHT = 1, SB_PAGEUP = 2, SB_PAGELEFT = 2, SB_PAGEDOWN = 3, SB_PAGERIGHT = 3, SB_THUMBPOSITION = 4, SB_THUMBTRACK = 5, SB_TOP = 6, SB_LEFT = 6, SB_BOTTOM = 7, SB_RIGHT = 7, SB_ENDSCROLL = 8 }
		internal enum ScrollBarDirection { SB_HORZ, SB_VERT, SB_CTL, SB_BOTH }

		/// <summary>
		/// Special insert-after values for SetWindowPos, kept as int to match its hWndInsertAfter
		/// parameter; SWP flags combine with |, e.g. SWP_NOSIZE | SWP_NOMOVE = 0x3 leaves size and
		/// position unchanged.
		/// </summary>
		internal const int HWND_TOP = 0; 
		internal const int HWND_BOTTOM = 1; 
		internal const int HWND_TOPMOST = -1; 
		internal const int HWND_NOTOPMOST = -2; 
		internal const uint SWP_NOSIZE = 0x0001; 
		internal const uint SWP_NOMOVE = 0x0002; 
		internal const uint SWP_SHOWWINDOW = 0x0040; 
		[DllImport("user32.dll", SetLastError = true)]
		private static extern int LockWindowUpdate(IntPtr hWndLock);
		[DllImport("user32.dll")]
		internal static extern bool SetForegroundWindow(IntPtr hWnd);                                        
		[DllImport("user32.dll")]
		internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);  
		[DllImport("user32.dll")]
		internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);      
		[DllImport("user32.dll")]                                                      
		internal static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags); 

		/// <summary>
		/// LockWindowUpdate allows only one locked window at a time, so each LockWindow needs a
		/// matching UnlockWindow before another window can be locked; the native result is ignored.
		/// </summary>
		public static void LockWindow(IntPtr handle) {
			LockWindowUpdate(handle);
		}

		public static void UnlockWindow() {
			// A zero handle releases whichever window is currently locked.
			LockWindowUpdate(IntPtr.Zero);
		}

		internal const int WM_VSCROLL = 0x0115;
		internal const int WM_HSCROLL = 0x0114;
		internal const int WM_DRAWCLIPBOARD = 0x308;
		internal const int WM_CHANGECBCHAIN = 0x30d;
		internal const int SW_RESTORE = 9;
		internal const int WM_USER = 0x400;
		/// <summary>
		/// Private message number in the WM_USER range: 0x400 + 1 = 0x401.
		/// </summary>
		internal const int WM_REFRESHRECENT = WM_USER + 1;

		#region Clipboard Viewer functions
		/// <summary>
		/// SetClipboardViewer returns the next window in the viewer chain; the caller must keep
		/// that handle to forward WM_DRAWCLIPBOARD and to pass to ChangeClipboardChain when leaving
		/// the chain.
		/// </summary>
		[DllImport("user32")]
		internal static extern IntPtr SetClipboardViewer(IntPtr hWnd);
		[DllImport("user32")]
		internal static extern int ChangeClipboardChain(IntPtr hWnd, IntPtr hWndNext);
		[DllImport("user32",CharSet=CharSet.Auto)]
		internal static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
		#endregion              
		#region Scroll functions
		[DllImport("user32.dll")]
		internal static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
		[DllImport("user32.dll",CharSet=CharSet.Auto)]
		internal static extern int GetScrollPos(IntPtr hWnd, int nBar);
		#endregion
		#region Window functions
		private delegate bool EnumWindowsCallBack(int hWnd, int lParam);

		[DllImport("user32", EntryPoint="EnumWindows")] 
		private static extern int EnumWindows(EnumWindowsCallBack cb, int lParam);
		
		[DllImport("user32", EntryPoint="GetWindowThreadProcessId")] 
		private static extern int GetWindowThreadProcessId(int hWnd, out int lpdwProcessId);

		[DllImport("user32", EntryPoint="GetWindowText")] 
		private static extern int GetWindowText(int hWnd, System.Text.StringBuilder text, int count);

		[DllImport("user32", EntryPoint="IsWindowVisible")]
		private static extern bool IsWindowVisible(int hWnd);

		/// <summary>
		/// The buffer count includes the terminating null, so at most 254 title characters come
		/// back and longer titles are cut; a window without a title yields an empty string.
		/// </summary>
		public static string GetWindowText(int hWnd) {
			System.Text.StringBuilder text = new System.Text.StringBuilder(255);
			GetWindowText(hWnd, text, 255);
			return text.ToString();
		}
		#endregion
		#region Window Enumerator
		internal class WindowEnumerator {
			List<int> _list;
			int _processId;
			bool _visibleOnly;

			/// <summary>
			/// Resolves the process that owns the given window, then collects every top-level
			/// window of that same process.
			/// </summary>
			public int[] GetWindowsByProcessId(IntPtr hWnd, bool visibleOnly) {
				int id = 0;
				GetWindowThreadProcessId(hWnd.ToInt32(), out id);
				return GetWindowsByProcessId(id, visibleOnly);
			}
			public int[] GetWindowsByProcessId(int id, bool visibleOnly) {
				// The fields are reset before each run because the callback has no other way to
				// reach the target id and result list; lParam is passed as 0 and not used.
				_processId = id;
				_list = new List<int>();
				_visibleOnly = visibleOnly;
				// EnumWindows runs synchronously and calls the callback once per top-level window,
				// so the inline delegate only has to live for this call and _list is complete when
				// it returns.
				EnumWindows(new EnumWindowsCallBack(GetWindowByProcessId), 0);
				return _list.ToArray();
			}
			/// <summary>
			/// The out value gives the process owning hWnd; a matching window is added, and
			/// IsWindowVisible filters it only when _visibleOnly is set.
			/// </summary>
			private bool GetWindowByProcessId(int hWnd, int lParam) {
				int id = 1;
				GetWindowThreadProcessId(hWnd, out id);
				if (id == _processId)
					if (_visibleOnly ? IsWindowVisible(hWnd) : true)
						_list.Add(hWnd);
				// Returning true continues the enumeration, so every top-level window is examined.
				return true;
			}
		}
		#endregion
	}
}
