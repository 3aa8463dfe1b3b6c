using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;

namespace C1.Util
{
	/// <summary>
	/// An utility class for Help2 to Help3 migration.
	/// </summary>
	/// <remarks>
	/// It corrects document file structure
	/// </remarks>
	internal class Help3Util
	{
		private const string FileFilter = "*.htm";
		private const string TableFile = "_d2hFileTable.tmp";
		/* the following xpath finds all the attributes with a
		 * value that refers to another document:
		 * { src, href, codebase, cite, action,
		 *   longdesc, archive, classid, data, background, relpart }
		 */
		private const string UriXPath = 
			"//@src | //@href | //@codebase | //@cite | //@action " + 
			"| //@longdesc | //@archive | //@classid " + 
			"| //@data | //@background | //@relpart" ;

		#region Properties

		/// <summary>
		/// Maps each original page path to its flattened path. Keys are compared case-insensitively
		/// to match Windows paths.
		/// </summary>
		private Hashtable _table = CollectionsUtil.CreateCaseInsensitiveHashtable();
		/// <summary>
		/// Reverse map of flattened path to original path, used to detect clashes while names are
		/// being assigned.
		/// </summary>
		private Hashtable _hash = CollectionsUtil.CreateCaseInsensitiveHashtable();

		#endregion

		#region Document file structure correction
		/// <summary>
		/// Corrects a document file structure to be in Help3 format
		/// that flattens the document structure into a single level
		/// and saves the relative paths between documents
		/// so the table of contents can link to correct documents.
		/// </summary>
		/// <param name="directory">Directory containing the document files.</param>
		public void CorrectFileStructure(string directory)
		{
			// Both maps must be cleared first, because LoadFile uses Add and would throw on paths
			// left over from an earlier call.
			Reset();
			LoadDirectory(directory);
			// Every page must be loaded before any is rewritten, because links in one page are
			// resolved against the renames of all the others.
			CorrectDocuments();
			// Runs after the pages are moved, so the subfolders are empty and can be removed.
			CleanDirectory(directory);

			// Each line of the table file is written as "originalPath|newPath".
			SaveTable(Path.Combine(directory, TableFile));
		}

		/// <summary>
		/// Corrects a document file to reflect the changed directory structure
		/// </summary>
		/// <param name="doc">XML document to update the links in.</param>
		/// <param name="filePath">Path to the XML document file.</param>
		/// <param name="basePath">
		///		The path that the XML document will end up at after the structure modification.
		/// </param>
		public void CorrectDocument(XmlDocument doc, string filePath, string basePath)
		{
			Uri fileUri = new Uri(filePath);
			Uri baseUri = new Uri(Path.Combine(basePath, Path.GetFileName(filePath)));
			CorrectDocument(doc, fileUri, baseUri);
		}
		#endregion

		#region Help document link correction

		public void CorrectDocuments(string directory)
		{

			XmlDocument doc;
			XmlNamespaceManager nameSpaces;
			XmlNode genNode;
			XmlAttribute contentAttribute;
			Uri fileUri, baseUri;
			// Unlike the parameterless overload, this one keeps files where they are and only
			// rewrites links as though each file already sat directly in the given folder.
			foreach (string @file in Directory.GetFiles(directory, FileFilter, SearchOption.AllDirectories))
			{
				doc = new XmlDocument();
				try { doc.Load(@file); }
				catch 
				{
					//Some files could be not XML files - that's OK
					continue;
				}
				
				nameSpaces = new XmlNamespaceManager(doc.NameTable);
				nameSpaces.AddNamespace("xhtml", doc.DocumentElement.NamespaceURI);

				//Check if this is Doc-To-Help generated xml help file (check if generator Doc-To-Help)
				genNode = doc.SelectSingleNode("//xhtml:meta[@name='Generator']", nameSpaces);
				contentAttribute = (genNode == null ? null : genNode.Attributes["content"]);
				if (
					contentAttribute != null && 
					!string.IsNullOrEmpty(contentAttribute.Value) &&
					contentAttribute.Value.Contains("Doc-To-Help")
					)
				{
					//Get old document's path
					fileUri = new Uri(doc.BaseURI);
					//Get document's path after correcting document's structure
					baseUri = new Uri(Path.Combine(directory, Path.GetFileName(@file)));
					CorrectDocument(doc, fileUri, baseUri);
					doc.Save(@file);
				}
			}
		}
		#endregion

		#region Implementation

		public Help3Util()
		{
		}

		private void Reset()
		{
			_table.Clear();
			_hash.Clear();
		}

		private void LoadDirectory(string directory)
		{
			foreach (string @file in Directory.GetFiles(directory, FileFilter, SearchOption.AllDirectories))
			{
				LoadFile(@file, directory);
			}
		}

		private void LoadFile(string @file, string directory)
		{
			string newPath = GetNewPath(@file, directory);
			_table.Add(@file, newPath);
			_hash.Add(newPath, @file);
		}

		private string GetNewPath(string @file, string directory)
		{
			// Index 0 keeps the original name, so a page is renamed only when an earlier page
			// already claimed the same flattened path.
			int n = 0;
			string newPath = CreateFileName(@file, directory, n);
			while (_hash.Contains(newPath))
			{
				newPath = CreateFileName(@file, directory, n += 1);
			}
			return newPath;
		}

		private string CreateFileName(string @file, string directory, int index)
		{
			string name = Path.GetFileNameWithoutExtension(@file);

			// add index to the name if > 0
			if (index != 0)
			{
				// append index to the name, strip some of the name if neccessary
				string suffix = index.ToString();
				// The index replaces trailing characters instead of lengthening the name, so
				// "intro" with index 12 becomes "int12" and the name keeps its length; if the
				// index is as long as the name, the name becomes just the index.
				if (suffix.Length >= name.Length)
					name = suffix;
				else
					name = name.Remove(name.Length - suffix.Length) + suffix;
			}

			return Path.Combine(directory, name + Path.GetExtension(@file));
		}

		private void CorrectDocuments()
		{
			Uri newPath;
			foreach (string oldPath in _table.Keys)
			{
				newPath = new Uri( (string)_table[oldPath] );
				// The rewritten page is saved before the old file is deleted. When a page already
				// sits at its flattened path, the old and new paths are the same file, so the
				// old file is kept.
				CorrectDocument(oldPath, newPath).Save(newPath.LocalPath);
				if (!string.Equals(oldPath, newPath.LocalPath, StringComparison.OrdinalIgnoreCase))
					File.Delete(oldPath);
			}
		}

		private XmlDocument CorrectDocument(string path, Uri baseUri)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			Uri fileUri = new Uri(doc.BaseURI);
			CorrectDocument(doc, fileUri, baseUri);
			return doc;
		}

		/// <summary>
		/// Corrects a document in memory to match a new structure.
		/// </summary>
		/// <param name="doc">Document to process.</param>
		/// <param name="fileUri">Original document's path.</param>
		/// <param name="baseUri">Updated document's path.</param>
		private void CorrectDocument(XmlDocument doc, Uri fileUri, Uri baseUri)
		{
			foreach (XmlAttribute attr in doc.SelectNodes(UriXPath))
			{
				CorrectPath(attr, fileUri, baseUri);
			}
		}

		private void CorrectPath(XmlAttribute att, Uri baseUri, Uri newBaseUri)
		{
			att.Value = GetNewPath(att.Value, baseUri, newBaseUri);
		}

		/// <summary>
		/// Makes a path reference the file in a new location.
		/// </summary>
		/// <param name="path">Path to adjust.</param>
		/// <param name="baseUri">Old path base.</param>
		/// <param name="newBaseUri">New path base.</param>
		/// <returns></returns>
		private string GetNewPath(string path, Uri baseUri, Uri newBaseUri)
		{
			Uri uri;
			// Absolute URIs fail the relative check and are returned unchanged.
			if (!Uri.TryCreate(path, UriKind.Relative, out uri)) return path;
			//if it's a local hash - leave as is
			if (uri.OriginalString.Trim().StartsWith("#")) return path;
			
			XmlUrlResolver res = new XmlUrlResolver();
			//resolves paths relative to format file
			uri = res.ResolveUri(baseUri, path);
			//if the file was moved, change path
			if (uri.IsFile && _table.ContainsKey(uri.LocalPath))
			{
				uri = new Uri(new Uri((string)_table[uri.LocalPath]).AbsoluteUri + uri.Query + uri.Fragment);
			}
			//resolves relative to where the file was moved
			Uri newPath = newBaseUri.MakeRelativeUri(uri);
			return newPath.ToString();
		}

		private void CleanDirectory(string directory)
		{
			//clean child directories
			foreach (string child in Directory.GetDirectories(directory))
			{
				CleanDirectory(child);
			}

			//if this directory is now empty, delete it
			if (Directory.GetDirectories(directory).Length == 0 &&
				Directory.GetFiles(directory).Length == 0)
			{
				Directory.Delete(directory);
			}
		}

		private void SaveTable(string path)
		{
			using (StreamWriter w = File.CreateText(path))
			{
				foreach (DictionaryEntry de in _table)
					w.WriteLine(de.Key.ToString() + "|" + de.Value.ToString());
				w.Close();
			}
		}
		#endregion
	}
}
