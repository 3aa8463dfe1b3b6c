// Stand-in for the build engine's part for the scripts it hosts (007 C1.D2H.Scripts.ScriptsManager with the script
// types installed under <installation>/Scripts, such as 009's API-reference links): in a build, each element of a
// page whose class is the name of a character style that has a script of the project is a link run through its
// scripts (the project's ActiveLink and ActiveTopic while they run); it is written as a link with the text the
// scripts leave, to the topic of the link tag they leave ([jumps]; else the tag as it is). Also the Link object.
using System;
using System.Collections.Generic;
using System.Data;
using C1.D2H.Scripts;
using HtmlAgilityPack;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		ScriptsManager _scripts;

		/// <summary>
		/// The link the scripts are run on (null between links).
		/// </summary>
		public Link ActiveLink { get; private set; }

		/// <summary>
		/// The topic whose links the scripts are run on.
		/// </summary>
		public Topic ActiveTopic { get; private set; }

		void RunScripts(Page page)
		{
			Dictionary<string, Style> styles = new Dictionary<string, Style>(StringComparer.OrdinalIgnoreCase);
			foreach (DataRow row in Query("SELECT * FROM [styles] WHERE [script] > 0").Rows)
				styles[Text(row["name"])] = new Style(this, row);
			if (styles.Count == 0)
				return;
			if (_scripts == null)
			{
				C1.D2H.Scripts.TrueHelpInterfaces interfaces = new C1.D2H.Scripts.TrueHelpInterfaces();
				interfaces.AddScriptMethod = delegate(IntPtr doc, ScriptEntry entry) { return AddAssemblyScript(entry.ScriptName, entry.TypeId); };
				interfaces.CreateStylesMethod = delegate(IntPtr doc, int id, string[] names)
				{
					foreach (string name in names)
						Execute("INSERT INTO [styles] ([name], [level], [behavior], [script]) VALUES (?, -1, 3, ?)", name, id);
				};
				interfaces.GetStyleNamesMethod = delegate(IntPtr doc, int id)
				{
					List<string> names = new List<string>();
					foreach (DataRow row in Query("SELECT [name] FROM [styles] WHERE [script]=?", id).Rows)
						names.Add(Text(row["name"]));
					return names.ToArray();
				};
				_scripts = new ScriptsManager(interfaces);
				_scripts.LoadSriptTypes();
				_scripts.SetProject(C1.Util.Dispatch.Wrap(this));
				foreach (DataRow row in Query("SELECT [id], [name], [folder] FROM [scripts] WHERE [type]=1").Rows)
					_scripts.AddScriptEntry(Int(row["id"]), Text(row["name"]), Text(row["folder"]));
			}
			ActiveTopic = page.Topic;
			foreach (HtmlNode node in page.Nodes)
				foreach (HtmlNode element in new List<HtmlNode>(node.DescendantsAndSelf()))
				{
					Style style;
					if (element.NodeType != HtmlNodeType.Element || !styles.TryGetValue(element.GetAttributeValue("class", string.Empty), out style))
						continue;
					string text = HtmlEntity.DeEntitize(element.InnerText);
					ActiveLink = new Link(text, element.GetAttributeValue("href", text), style);
					try
					{
						_scripts.ProcessActiveLink();
					}
					catch (Exception e)
					{
						Report(Error, "A script failed on the link " + text + ": " + e.Message, page.Document, page.Topic);
					}
					object url = Scalar("SELECT t.[url] FROM [jumps] j INNER JOIN [topics] t ON j.[topic]=t.[id] WHERE j.[name]=?", ActiveLink.Tag);
					HtmlNode link = HtmlNode.CreateNode("<a></a>");
					link.SetAttributeValue("href", url is string ? (string)url : ActiveLink.Tag);
					link.InnerHtml = HtmlEntity.Entitize(ActiveLink.Text);
					element.ParentNode.ReplaceChild(link, element);
				}
			ActiveLink = null;
			ActiveTopic = null;
			_scripts.EndProcessing();
		}
	}

	/// <summary>
	/// A link of a topic while the scripts run on it (015 DocToHelp.Link).
	/// </summary>
	public partial class Link : MarshalByRefObject
	{
		internal Link(string text, string tag, Style style)
		{
			Text = text;
			Tag = tag;
			Style = style;
		}

		public string Text { get; set; }

		/// <summary>
		/// The link tag of the topic the link goes to.
		/// </summary>
		public string Tag { get; set; }

		public Style Style { get; private set; }
	}
}
