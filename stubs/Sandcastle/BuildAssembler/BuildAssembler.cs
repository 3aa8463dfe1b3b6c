// Stand-in for the documentation tools' BuildAssembler.exe, written from the API-reference plug-in's build script
// and configuration: "BuildAssembler.exe /config:"file" manifest.xml". The components of the configuration that name
// an assembly (the plug-in's own) are created; for each topic of the manifest a document holding the topic's api
// element from reflection.xml (in the current folder) is run through them. The tools' own rendering components
// aren't rebuilt. Errors are written as "Error: ..." lines, with exit code 1.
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
					// The tools' own components (BuildComponents.dll, SyntaxComponents.dll) aren't here.
					if (File.Exists(Environment.ExpandEnvironmentVariables(component.GetAttribute("assembly", string.Empty))))
						assembler.LoadComponent(component);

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
}
