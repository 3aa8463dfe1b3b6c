// Stand-in for the documentation tools' BuildAssembler.exe, written from the API-reference plug-in's build script
// and configuration: "BuildAssembler.exe /config:"file" manifest.xml". The components of the configuration that name
// an assembly (the plug-in's own) are created; for each topic of the manifest a document holding the topic's api
// element from reflection.xml (in the current folder) is run through them. The tools' own components aren't
// rebuilt: their transform step (D2HTag Transform) makes a plain page of the topic instead (its title the api's name
// and kind, its text the summary from the comments files the configuration names), and their save step (D2HTag Save)
// writes the page to the file its path expression names in its base folder. Errors are written as "Error: ..." lines,
// with exit code 1.
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;

[assembly: AssemblyVersion("2.4.10520.1")]

namespace Microsoft.Ddue.Tools
{
	public static class BuildAssemblerProgram
	{
		public static int Main(string[] args)
		{
			try
			{
				string configFile = null;
				string manifestFile = null;
				foreach (string arg in args)
				{
					if (arg.StartsWith("/config:"))
						configFile = arg.Substring(8).Trim('"');
					else
						manifestFile = arg.Trim('"');
				}
				if (configFile == null || manifestFile == null)
					throw new ArgumentException("Usage: BuildAssembler /config:file manifest");

				BuildAssembler assembler = new BuildAssembler();
				XPathDocument config = new XPathDocument(configFile);
				foreach (XPathNavigator component in config.CreateNavigator().Select("//components/component[@assembly]"))
				{
					string tag = component.GetAttribute("D2HTag", string.Empty);
					if (tag == "Transform")
						assembler.BuildComponents.Add(new PageComponent(assembler, config.CreateNavigator()));
					else if (tag == "Save")
						assembler.BuildComponents.Add(new SaveComponent(assembler, component.SelectSingleNode("save")));
					// The tools' own components (BuildComponents.dll, SyntaxComponents.dll) aren't here.
					else if (File.Exists(Environment.ExpandEnvironmentVariables(component.GetAttribute("assembly", string.Empty))))
						assembler.LoadComponent(component);
				}

				XmlDocument reflection = new XmlDocument();
				if (File.Exists("reflection.xml"))
					reflection.Load("reflection.xml");
				XmlDocument manifest = new XmlDocument();
				manifest.Load(manifestFile);
				foreach (XmlElement topic in manifest.SelectNodes("//topic"))
				{
					string key = topic.GetAttribute("id");
					XmlDocument document = new XmlDocument();
					XmlElement reference = (XmlElement)document.AppendChild(document.CreateElement("document")).AppendChild(document.CreateElement("reference"));
					reference.SetAttribute("api", key);
					foreach (XmlNode api in reflection.SelectNodes("/reflection/apis/api"))
						if (((XmlElement)api).GetAttribute("id") == key)
							reference.InnerXml = api.InnerXml;
					assembler.Apply(document, key);
				}
				return 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error: " + ex.Message);
				return 1;
			}
		}
	}

	/// <summary>
	/// The topic document made a plain page: title and heading the api's name and kind ("Widget Class"), text its
	/// summary, meta guid its file name.
	/// </summary>
	class PageComponent : BuildComponent
	{
		private readonly XmlDocument _comments = new XmlDocument();

		public PageComponent(BuildAssembler assembler, XPathNavigator config) : base(assembler, config)
		{
			_comments.AppendChild(_comments.CreateElement("members"));
			foreach (XPathNavigator data in config.Select("//component[@D2HTag='Comments']/index/data/@files"))
				if (File.Exists(data.Value))
				{
					XmlDocument file = new XmlDocument();
					file.Load(data.Value);
					foreach (XmlNode member in file.SelectNodes("/doc/members/member"))
						_comments.DocumentElement.AppendChild(_comments.ImportNode(member, true));
				}
		}

		public override void Apply(XmlDocument document, string key)
		{
			XmlElement api = (XmlElement)document.SelectSingleNode("/document/reference/apidata");
			XmlElement file = (XmlElement)document.SelectSingleNode("/document/reference/file");
			string kind = api == null ? string.Empty : api.GetAttribute("subgroup").Length > 0 ? api.GetAttribute("subgroup") : api.GetAttribute("group");
			string title = (api == null ? key.Substring(key.IndexOf(':') + 1) : api.GetAttribute("name")) +
				(kind.Length > 0 ? " " + char.ToUpperInvariant(kind[0]) + kind.Substring(1) : string.Empty);
			XmlNode summary = _comments.SelectSingleNode("/members/member[@name=\"" + key.Replace("\"", string.Empty) + "\"]/summary");
			document.LoadXml("<html><head><title /><meta name=\"guid\" /></head><body><h1 /><p /></body></html>");
			document.SelectSingleNode("/html/head/title").InnerText = title;
			((XmlElement)document.SelectSingleNode("/html/head/meta")).SetAttribute("content", file == null ? key.Replace(':', '_') : file.GetAttribute("name"));
			document.SelectSingleNode("/html/body/h1").InnerText = title;
			document.SelectSingleNode("/html/body/p").InnerText = summary == null ? string.Empty : summary.InnerText.Trim();
		}
	}

	/// <summary>
	/// Writes the topic's page to the file its path expression gives, in the base folder.
	/// </summary>
	class SaveComponent : BuildComponent
	{
		private readonly string _folder;
		private readonly string _path;

		public SaveComponent(BuildAssembler assembler, XPathNavigator save) : base(assembler, save)
		{
			_folder = save.GetAttribute("base", string.Empty).Replace('\\', '/');
			_path = save.GetAttribute("path", string.Empty);
		}

		public override void Apply(XmlDocument document, string key)
		{
			Directory.CreateDirectory(_folder);
			document.Save(Path.Combine(_folder, (string)document.CreateNavigator().Evaluate(_path)));
		}
	}
}
