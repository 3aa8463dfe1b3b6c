using System.Collections;
using System.IO;

namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// The source files of the [FILES] section in their order, each with the document it becomes.
	/// </summary>
	internal class RTFFiles : IEnumerable
	{
		private ArrayList _items = new ArrayList();
		private Hashtable _sources = new Hashtable();

		internal int Count
		{
			get { return _items.Count; }
		}

		/// <summary>
		/// Source paths compare case-insensitively, as the file system does.
		/// </summary>
		internal bool Contains(string source)
		{
			return _sources.Contains(source.ToLower());
		}

		internal RTFFile Add(string source, string destination)
		{
			RTFFile file = new RTFFile(source, destination, _items.Count + 1);
			_items.Add(file);
			_sources[source.ToLower()] = file;
			return file;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	/// <summary>
	/// A source file and the document it is copied to; Id is its row in the project's files table.
	/// </summary>
	internal class RTFFile
	{
		private string _source;
		private string _destination;
		private int _order;
		private int _id = -1;

		internal RTFFile(string source, string destination, int order)
		{
			_source = source;
			_destination = destination;
			_order = order;
		}

		/// <summary>
		/// Copies the source to the destination document, which the word processor then opens and
		/// saves in its own format, and returns the destination path.
		/// </summary>
		internal object Copy()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(_destination));
			File.Copy(_source, _destination, true);
			return _destination;
		}

		internal string Source
		{
			get { return _source; }
		}

		internal string Destination
		{
			get { return _destination; }
		}

		internal string BaseName
		{
			get { return Path.GetFileNameWithoutExtension(_destination); }
		}

		internal int Order
		{
			get { return _order; }
		}

		internal int Id
		{
			get { return _id; }
			set { _id = value; }
		}
	}
}
