/*
 * Project targets kept in the "targets" table. Lookups by name, type and folder are filter strings
 * run through the base Find. Folder names are kept unique both when a target is created and when
 * one is imported.
 */
using System;
using System.Xml;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	[D2HExportClass("targets", CollectionFlag = ExportImportCollections.Targets)]
	public class D2HTargetCollection : D2HCollection<D2HTarget>
	{
		public D2HTargetCollection(D2HProject project)
			: base(project, "targets")
		{
		}

		public D2HTarget Add(string name, TargetType type)
		{
			string folderName = GetUniqueFolder(name);
			SmartDataRow dr = NewRow();
			D2HTarget item = new D2HTarget(dr);
			item.Name = name;
			item.Type = type;
			item.Folder = folderName;
			item.FixBaseName();
			base.Add(item);
			return item;
		}

		/// <summary>
		/// Always deletes with withExtender set to true.
		/// </summary>
		public override bool Delete(D2HTarget item)
		{
			return Delete(item, true);
		}

		public void Clear()
		{
			// Walks backwards because each Delete shifts the later indices.
			for (int i = Count - 1; i >= 0; i--)
				Delete(this[i]);
		}

		public bool Contains(string name)
		{
			return Find("[name]='{0}'", name) != null;
		}

		public override D2HTarget FindByName(string name)
		{
			return Find("[name]='{0}'", name);
		}

		public D2HTarget FindTargetByType(TargetType type)
		{
			// The enum is cast to short for the filter text, and the first match is returned.
			return Find("[type]={0}", (short)type);
		}

		public D2HTarget FindTargetByFolder(string folder)
		{
			return Find("[dir]='{0}'", folder);
		}

		/// <summary>
		/// Appends an increasing counter until no target uses the folder: if "Web" and "Web1"
		/// exist, the result is "Web2".
		/// </summary>
		public string GetUniqueFolder(string folderName)
		{
			int i = 0;
			string result = folderName;
			while (FindTargetByFolder(result) != null)
				result = string.Format("{0}{1}", folderName, (++i).ToString());
			return result;
		}

		public override D2HTarget FromXmlProcessCollectionItem(D2HImporter importer, XmlNode subNode)
		{
			D2HTarget target = base.FromXmlProcessCollectionItem(importer, subNode);
			if (target != null)
			{
				XmlAttribute att = subNode.Attributes[D2HExporter.CreatePropertyName(typeof(D2HTarget), ExportSpecialName.Theme)];
				if (att != null)
					target.Theme.Value = att.Value;

				// The folder is cleared first so the imported target's own row does not count as a
				// clash in GetUniqueFolder. An empty folder falls back to the target's name.
				string folder = target.Folder;
				target.Folder = string.Empty;
				target.Folder = GetUniqueFolder(!string.IsNullOrEmpty(folder) ? folder : target.Name);
			}
			return target;
		}
	}
}
