// Stand-in for the documentation tools' build components (Microsoft.Ddue.Tools), written from the plug-in's
// components: BuildAssembler hosts components made from their configuration and applies them to each topic
// document in turn; ResolveReferenceLinksComponent2 turns referenceLink elements into plain links.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace Microsoft.Ddue.Tools
{
	/// <summary>
	/// One step of the topic build: Apply changes the topic document of the given key.
	/// </summary>
	public abstract class BuildComponent
	{
		private readonly BuildAssembler _assembler;

		protected BuildComponent(BuildAssembler assembler, XPathNavigator configuration)
		{
			_assembler = assembler;
		}

		public BuildAssembler BuildAssembler
		{
			get { return _assembler; }
		}

		public abstract void Apply(XmlDocument document, string key);
	}

	/// <summary>
	/// Runs its components, in order, over each topic document.
	/// </summary>
	public class BuildAssembler
	{
		private readonly List<BuildComponent> _components = new List<BuildComponent>();

		public IList<BuildComponent> BuildComponents
		{
			get { return _components; }
		}

		/// <summary>
		/// Creates the component of a configuration's component element (attributes type and assembly).
		/// </summary>
		public BuildComponent LoadComponent(XPathNavigator configuration)
		{
			string typeName = configuration.GetAttribute("type", string.Empty);
			string assemblyPath = configuration.GetAttribute("assembly", string.Empty);
			Type type = string.IsNullOrEmpty(assemblyPath) ? Type.GetType(typeName, true)
				: System.Reflection.Assembly.LoadFrom(Environment.ExpandEnvironmentVariables(assemblyPath)).GetType(typeName, true);
			BuildComponent component = (BuildComponent)Activator.CreateInstance(type, this, configuration);
			_components.Add(component);
			return component;
		}

		public void Apply(XmlDocument document, string key)
		{
			foreach (BuildComponent component in _components)
				component.Apply(document, key);
		}
	}

	/// <summary>
	/// Replaces each referenceLink element (attribute target: an API id) with a link to the target's topic file.
	/// </summary>
	public class ResolveReferenceLinksComponent2 : BuildComponent
	{
		public ResolveReferenceLinksComponent2(BuildAssembler assembler, XPathNavigator configuration)
			: base(assembler, configuration)
		{
		}

		public override void Apply(XmlDocument document, string key)
		{
			foreach (XmlElement link in document.SelectNodes("//referenceLink"))
			{
				string target = link.GetAttribute("target");
				XmlElement anchor = document.CreateElement("a");
				anchor.SetAttribute("href", target.Replace(':', '_').Replace('.', '_') + ".htm");
				anchor.InnerXml = link.InnerXml.Length > 0 ? link.InnerXml : target.Substring(target.IndexOf(':') + 1);
				link.ParentNode.ReplaceChild(anchor, link);
			}
		}
	}
}
