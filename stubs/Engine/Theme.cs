// Stand-in for the build engine's part for 006's runtime target (C1.D2H.RunTime.Target, ProgID floRuntimeV2.Target),
// which the engine binds to the project it builds (Bind) and asks for the target's theme properties: each page the
// build writes is made as they say (its jump links titled with the theme's jump title). Also the theme object
// (015 DocToHelp.Theme: the theme's folder under <installation>/Themes/<kind of target>).
using System;
using System.IO;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		C1.D2H.RunTime.Target _runtimeTarget;

		/// <summary>
		/// What the hosted parts do to a page before it is written: the scripts on its links, the theme's properties.
		/// </summary>
		void HostPage(Page page)
		{
			RunScripts(page);
			if (_runtimeTarget == null)
			{
				_runtimeTarget = (C1.D2H.RunTime.Target)Activator.CreateInstance(C1.Util.ComActivation.GetTypeFromProgID("floRuntimeV2.Target").UnderlyingSystemType);
				_runtimeTarget.Bind(C1.Util.Dispatch.Wrap(this));
			}
			string jumpTitle = _runtimeTarget.ThemeProperties.JumpTitle;
			if (jumpTitle.Length == 0)
				return;
			foreach (HtmlNode node in page.Nodes)
				foreach (HtmlNode link in node.DescendantsAndSelf())
				{
					string href = link.Name == "a" ? link.GetAttributeValue("href", null) : null;
					if (href != null && !href.StartsWith("#") && !Regex.IsMatch(href, "^[a-zA-Z][a-zA-Z0-9+.-]*:") && link.GetAttributeValue("title", null) == null)
						link.SetAttributeValue("title", jumpTitle);
				}
		}
	}

	public partial class HelpTarget
	{
		/// <summary>
		/// The target's theme (its "theme" setting; a NetHelp target without one has the default theme), null when it
		/// has none. Themes are installed beside the engine.
		/// </summary>
		public Theme Theme
		{
			get
			{
				string name = Text("theme");
				if ((name.Length == 0 || name.StartsWith("(")) && Platform == NetHelp)
					name = "Default";
				return name.Length == 0 ? null : new Theme(this, name, Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Themes"), ThemeFolder), name));
			}
		}

		/// <summary>
		/// The folder of the themes of this kind of target, as the main program names it.
		/// </summary>
		string ThemeFolder
		{
			get
			{
				switch (Platform)
				{
					case NetHelp: return "NetHelp";
					case HtmlHelp: return "CHM";
					case Help20: return "HxS";
					case JavaHelp: return "Java";
					case OracleHelp: return "Oracle";
					case Help3: return "MHS";
					default: return string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// The target's theme: the files of its folder, with the target's values put in.
	/// </summary>
	public partial class Theme : MarshalByRefObject
	{
		readonly HelpTarget _target;
		readonly string _path;

		internal Theme(HelpTarget target, string name, string path)
		{
			_target = target;
			Name = name;
			_path = path;
		}

		public string Name { get; private set; }

		/// <summary>
		/// The theme's folder.
		/// </summary>
		public string Path
		{
			get { return _path; }
		}

		public string GetFile(string fileName)
		{
			return File.ReadAllText(System.IO.Path.Combine(_path, fileName));
		}

		/// <summary>
		/// Puts the target's values into a page of the theme: %Title%, %BaseName%, %CharSet%.
		/// </summary>
		public void EvalBodyString(ref string content)
		{
			content = content.Replace("%Title%", _target.Project.Name).Replace("%BaseName%", _target.BaseName)
				.Replace("%CharSet%", System.Text.Encoding.GetEncoding(_target.CodePage).WebName);
		}

		/// <summary>
		/// The start of the contents page, up to its entries.
		/// </summary>
		public string TocHeader
		{
			get
			{
				string header = GetFile("toc-header.inc");
				EvalBodyString(ref header);
				return header;
			}
		}
	}
}
