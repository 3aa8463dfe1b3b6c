// Stand-in for the dynamic help control library (namespace C1.Win.C1DynamicHelp): a pane that shows the
// help topic mapped to the control the user works in. The topic map is XML:
//   <topicmap><item path="Form/panel/button1" url="topic.htm" type="Control" useDefaultTrigger="true" /></topicmap>
// where path is the chain of element names the resolver gives; a topic shows the text of the file it
// names beside the help source (tags taken out), or its name when there is no such file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace C1.Win.C1DynamicHelp
{
	public enum DisplayTarget { HelpPanel, PanelWindow }
	public enum HelpTab { Contents, Index, Search }
	public enum UIElementEvents { Activated, Deactivated }
	public enum MapItemType { Control, Form }
	public enum HelpTopicTrigger { Activated, MouseHover }

	/// <summary>A UI element with its name and the element holding it.</summary>
	public class UIElementInfo
	{
		public UIElementInfo(object element) { UIElement = element; Name = string.Empty; }
		public object UIElement { get; private set; }
		public string Name { get; set; }
		public object Parent { get; set; }
	}

	public class MapItem
	{
		public object UIElement { get; set; }
		public string Url { get; set; }
		public MapItemType ItemType { get; set; }
		public HelpTopicTrigger HelpTopicTrigger { get; set; }
		public bool UseDefaultTrigger { get; set; }
		internal string Path { get; set; }
	}

	/// <summary>Finds, names and watches UI elements; the dynamic help asks it about each element.</summary>
	public class UIElementResolver
	{
		internal C1DynamicHelp Owner { get; set; }

		/// <summary>Starts watching an element: its activation shows its topic.</summary>
		protected virtual bool ActivateUIElement(object UIElement)
		{
			Control c = UIElement as Control;
			if (c == null) return false;
			c.Enter += (s, e) => HandleUIElementEvent(s);
			c.Leave += (s, e) => HandleUIElementEvent(s, UIElementEvents.Deactivated);
			return true;
		}

		protected virtual object FindUIElement(object parent, string name)
		{
			Control c = parent as Control;
			if (c == null) return null;
			Control[] found = c.Controls.Find(name, false);
			return found.Length > 0 ? found[0] : null;
		}

		protected virtual object GetUIElementAtPoint(object parent, Point pt)
		{
			Control c = parent as Control;
			return c == null ? null : c.GetChildAtPoint(pt);
		}

		protected virtual UIElementInfo GetUIElementInfo(object UIElement)
		{
			Control c = UIElement as Control;
			if (c == null) return null;
			return new UIElementInfo(c) { Name = c.Name, Parent = c.Parent };
		}

		protected void HandleUIElementEvent(object UIElement) { HandleUIElementEvent(UIElement, UIElementEvents.Activated); }
		protected void HandleUIElementEvent(object UIElement, UIElementEvents events)
		{
			if (Owner != null) Owner.OnUIElementEvent(UIElement, events);
		}

		internal bool Activate(object element) { return ActivateUIElement(element); }
		internal object Find(object parent, string name) { return FindUIElement(parent, name); }
		internal object AtPoint(object parent, Point pt) { return GetUIElementAtPoint(parent, pt); }
		internal object ParentOf(object element) { UIElementInfo info = GetUIElementInfo(element); return info == null ? null : info.Parent; }

		/// <summary>The names from the top element down to this one, joined by '/'.</summary>
		internal string PathOf(object element)
		{
			List<string> names = new List<string>();
			for (object o = element; o != null && names.Count < 32;)
			{
				UIElementInfo info = GetUIElementInfo(o);
				if (info == null) break;
				names.Insert(0, info.Name);
				o = info.Parent;
			}
			return string.Join("/", names.ToArray());
		}
	}

	/// <summary>The map of UI elements to topics.</summary>
	public class TopicMap
	{
		private readonly C1DynamicHelp _owner;
		private readonly List<MapItem> _items = new List<MapItem>();
		private XmlDocument _xml;

		public event EventHandler TopicMapChanged;
		public event EventHandler TopicMapSaved;

		internal TopicMap(C1DynamicHelp owner) { _owner = owner; }

		public bool HasChanges { get; private set; }

		public XmlDocument XmlSource
		{
			get { return _xml; }
			set
			{
				_xml = value;
				_items.Clear();
				if (value != null)
					foreach (XmlElement e in value.SelectNodes("//item"))
					{
						MapItem item = new MapItem { Path = e.GetAttribute("path"), Url = e.GetAttribute("url"), UseDefaultTrigger = e.GetAttribute("useDefaultTrigger") != "false" };
						MapItemType type;
						if (Enum.TryParse(e.GetAttribute("type"), out type)) item.ItemType = type;
						HelpTopicTrigger trigger;
						if (Enum.TryParse(e.GetAttribute("trigger"), out trigger)) item.HelpTopicTrigger = trigger;
						_items.Add(item);
					}
				HasChanges = false;
				Refresh();
			}
		}

		/// <summary>Binds the mapped paths to the elements now on screen and starts watching them.</summary>
		public void Refresh()
		{
			if (_owner.Resolver == null) return;
			foreach (Form f in Application.OpenForms)
				foreach (MapItem item in _items)
					if (item.UIElement == null && !string.IsNullOrEmpty(item.Path))
					{
						object o = Resolve(f, item.Path);
						if (o != null) { item.UIElement = o; _owner.Resolver.Activate(o); }
					}
		}

		private object Resolve(Form form, string path)
		{
			string[] names = path.Split('/');
			if (names.Length == 0 || names[0] != form.Name) return null;
			object o = form;
			for (int i = 1; i < names.Length && o != null; i++) o = _owner.Resolver.Find(o, names[i]);
			return o;
		}

		public bool ContainsKey(object element) { return Find(element) != null; }

		public MapItem this[object element] { get { return Find(element); } }

		public void Add(object element, MapItem item)
		{
			item.UIElement = element;
			if (_owner.Resolver != null) { item.Path = _owner.Resolver.PathOf(element); _owner.Resolver.Activate(element); }
			_items.Add(item);
			HasChanges = true;
			if (TopicMapChanged != null) TopicMapChanged(this, EventArgs.Empty);
		}

		internal MapItem Find(object element)
		{
			foreach (MapItem item in _items) if (item.UIElement == element) return item;
			string path = _owner.Resolver == null ? null : _owner.Resolver.PathOf(element);
			if (!string.IsNullOrEmpty(path))
				foreach (MapItem item in _items) if (item.Path == path) { item.UIElement = element; return item; }
			return null;
		}

		/// <summary>Writes the map to the file beside the help source.</summary>
		public void Save()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("topicmap");
			doc.AppendChild(root);
			foreach (MapItem item in _items)
			{
				XmlElement e = doc.CreateElement("item");
				e.SetAttribute("path", item.Path ?? string.Empty);
				e.SetAttribute("url", item.Url ?? string.Empty);
				e.SetAttribute("type", item.ItemType.ToString());
				e.SetAttribute("trigger", item.HelpTopicTrigger.ToString());
				e.SetAttribute("useDefaultTrigger", item.UseDefaultTrigger ? "true" : "false");
				root.AppendChild(e);
			}
			if (!string.IsNullOrEmpty(_owner.HelpSource)) doc.Save(_owner.HelpSource + ".xml");
			_xml = doc;
			HasChanges = false;
			if (TopicMapSaved != null) TopicMapSaved(this, EventArgs.Empty);
		}
	}

	/// <summary>The help file and the outside viewer for it.</summary>
	public class HelpProvider
	{
		public string Source { get; internal set; }
		public void ShowExternalHelp(HelpTab tab) { ShowExternalHelp(tab, null); }
		internal void ShowExternalHelp(HelpTab tab, string topic)
		{
			HelpNavigator nav = tab == HelpTab.Index ? HelpNavigator.Index : tab == HelpTab.Search ? HelpNavigator.Find : HelpNavigator.TableOfContents;
			if (string.IsNullOrEmpty(topic)) Help.ShowHelp(null, Source, nav);
			else Help.ShowHelp(null, Source, HelpNavigator.Topic, topic);
		}
	}

	/// <summary>The topic view with its back and forward history.</summary>
	public class HelpBrowser : TextBox
	{
		private readonly List<string> _history = new List<string>();
		private int _index = -1;

		public event EventHandler CanGoBackChanged;
		public event EventHandler CanGoForwardChanged;

		internal HelpBrowser() { Multiline = true; ReadOnly = true; ScrollBars = ScrollBars.Vertical; Dock = DockStyle.Fill; }

		internal Func<string, string> Loader { get; set; }
		internal string Url { get { return _index >= 0 ? _history[_index] : null; } }
		public bool CanGoBack { get { return _index > 0; } }
		public bool CanGoForward { get { return _index < _history.Count - 1; } }

		internal void Navigate(string url)
		{
			if (url == Url) return;
			_history.RemoveRange(_index + 1, _history.Count - _index - 1);
			_history.Add(url);
			_index = _history.Count - 1;
			ShowCurrent();
		}

		public void GoBack() { if (CanGoBack) { _index--; ShowCurrent(); } }
		public void GoForward() { if (CanGoForward) { _index++; ShowCurrent(); } }

		private void ShowCurrent()
		{
			Text = Loader == null ? Url : Loader(Url);
			if (CanGoBackChanged != null) CanGoBackChanged(this, EventArgs.Empty);
			if (CanGoForwardChanged != null) CanGoForwardChanged(this, EventArgs.Empty);
		}
	}

	public class C1DynamicHelp : UserControl
	{
		private UIElementResolver _resolver;
		private Form _window;

		public C1DynamicHelp()
		{
			Provider = new HelpProvider();
			TopicMap = new TopicMap(this);
			Browser = new HelpBrowser { Loader = LoadTopic };
			Controls.Add(Browser);
			Resolver = new UIElementResolver();
			MouseHoverDelay = 500;
		}

		public TopicMap TopicMap { get; private set; }
		public HelpBrowser Browser { get; private set; }
		public HelpProvider Provider { get; private set; }
		public UIElementResolver Resolver { get { return _resolver; } set { _resolver = value ?? new UIElementResolver(); _resolver.Owner = this; } }
		public string HelpSource { get { return Provider.Source; } set { Provider.Source = value; } }
		public bool AuthoringMode { get; set; }
		public bool IsPinnedDown { get; set; }
		public int MouseHoverDelay { get; set; }

		/// <summary>The text of a topic file beside the help source, or the topic name.</summary>
		private string LoadTopic(string url)
		{
			if (string.IsNullOrEmpty(url)) return string.Empty;
			string dir = string.IsNullOrEmpty(HelpSource) ? string.Empty : Path.GetDirectoryName(Path.GetFullPath(HelpSource));
			string file = Path.Combine(dir, url.Split('#')[0]);
			if (!File.Exists(file)) return url;
			string text = File.ReadAllText(file);
			text = Regex.Replace(text, "<(script|style)[^>]*>.*?</\\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "<(br|p|div|h[1-6]|li|tr)\\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "<[^>]+>", string.Empty);
			return System.Net.WebUtility.HtmlDecode(text).Trim();
		}

		internal void OnUIElementEvent(object element, UIElementEvents events)
		{
			if (events != UIElementEvents.Activated || IsPinnedDown) return;
			ShowTopic(element);
		}

		/// <summary>Shows the topic of the element or of the nearest holder of it that is mapped (holders as the resolver gives them).</summary>
		private bool ShowTopic(object element)
		{
			for (object o = element; o != null;)
			{
				MapItem item = TopicMap.Find(o);
				if (item != null && !string.IsNullOrEmpty(item.Url)) { Browser.Navigate(item.Url); return true; }
				o = Resolver.ParentOf(o);
			}
			return false;
		}

		public void ShowTopicForActiveControl(DisplayTarget target)
		{
			Form form = Form.ActiveForm ?? FindForm();
			Control active = form == null ? null : form.ActiveControl;
			while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null) active = ((ContainerControl)active).ActiveControl;
			ShowTopic((object)active ?? form);
			if (target == DisplayTarget.PanelWindow)
			{
				if (_window == null || _window.IsDisposed)
				{
					_window = new Form { Text = Text, Size = new Size(400, 500), ShowInTaskbar = false };
					_window.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical });
				}
				_window.Controls[0].Text = Browser.Text;
				_window.Show();
			}
		}

		public void ShowExternalHelp(HelpTab tab, string topicUrl) { Provider.ShowExternalHelp(tab, topicUrl); }
	}
}
