using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace C1.D2H.XmlSource
{
	/// <summary>
	/// The pluggable document types found under the Plugins folder, keyed by lower-cased id. Each
	/// type is a subfolder (its name is the id) holding a manifest.info descriptor: a description
	/// and a descriptor with the assembly (attribute fromGAC) and the type name, as the scripts'
	/// manifests have.
	/// </summary>
	internal class DocumentTypes : IEnumerable
	{
		private Hashtable _typesById = new Hashtable();

		/// <summary>
		/// Null for an unknown id.
		/// </summary>
		public DocumentType this[string id]
		{
			get { return id == null ? null : _typesById[id] as DocumentType; }
		}

		public int Count
		{
			get { return _typesById.Count; }
		}

		/// <summary>
		/// A missing Plugins folder gives no types; folders without a manifest are skipped.
		/// </summary>
		public void Load(string pluginsRoot)
		{
			_typesById.Clear();
			DirectoryInfo root = new DirectoryInfo(pluginsRoot);
			if (!root.Exists)
				return;

			foreach (DirectoryInfo typeFolder in root.GetDirectories())
			{
				string id = typeFolder.Name.ToLower();
				string manifest = Path.Combine(typeFolder.FullName, Const.D2H.ManifestInfo);
				if (_typesById.ContainsKey(id) || !File.Exists(manifest))
					continue;

				XmlDocument doc = new XmlDocument();
				doc.Load(manifest);
				XmlElement rootElement = doc.DocumentElement;
				XmlElement descr = rootElement[Const.XML.Description];
				XmlElement gen = rootElement[Const.XML.Descriptor];
				XmlElement asm = gen == null ? null : gen[Const.XML.Assembly];
				XmlElement type = gen == null ? null : gen[Const.XML.Type];
				if (asm == null || type == null)
					continue;

				bool fromGAC = false;
				string attr = asm.GetAttribute(Const.XML.FromGAC);
				if (!string.IsNullOrEmpty(attr))
					fromGAC = bool.Parse(attr);
				string assemblyName = asm.InnerText;
				// Local assemblies are named relative to their plug-in folder.
				if (!fromGAC && !Path.IsPathRooted(assemblyName))
					assemblyName = Path.GetFullPath(Path.Combine(typeFolder.FullName, assemblyName));

				_typesById.Add(id, new DocumentType(id, assemblyName, fromGAC, type.InnerText, descr == null ? id : descr.InnerText));
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _typesById.Values.GetEnumerator();
		}
	}
}
