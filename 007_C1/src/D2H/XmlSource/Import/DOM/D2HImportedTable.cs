/*
 * Indexes one import's topics, keywords and groups by a composite key of runtime type, import
 * number and XML id. Fill rebuilds the index from a project, and Find and Contains then look
 * entries up by the same key.
 */
using System;
using System.Collections;					// IDictionary, IEnumerable, ArrayList, Hashtable
using System.Diagnostics;					// StackTrace, StackFrame
using System.Globalization;					// CompareInfo

namespace C1.D2H.XmlSource.Import.DOM
{
	#region D2HImportedTable
	public class D2HImportedTable
	{
		IDictionary _objectsByKey = new Hashtable();

		public D2HImportedTable()
			: base()
		{
		}

		private static string GetObjectKey(Type type, int import, string key)
		{
			// Type formats as its full name, so a type N.T with import 2 and key "a" gives
			// "N.T_2_a"; lookups must pass the exact runtime type, since a base type yields a
			// different key.
			return string.Format("{0}_{1}_{2}", type, import, key);
		}

		private static string GetObjectKey(ID2HImported d2hImported)
		{
			return GetObjectKey(d2hImported.GetType(), d2hImported.Imported, d2hImported.XmlId);
		}

		public void Fill(D2HProject project, int import)
		{
			// Clearing first means each Fill replaces the previous import's entries rather than
			// merging with them.
			_objectsByKey.Clear();

			foreach (ICollection collection in new ICollection[] {project.AllTopics, project.Keywords, project.Groups} )
			foreach (ID2HImported item in collection)
			{
				if (item.Imported != import)
					continue;

				string key = GetObjectKey(item);
				// Hashtable.Add throws ArgumentException if two items of the same type and import
				// share an XmlId.
				_objectsByKey.Add(key, item);
			}
		}

		public ID2HImported Find(Type type, int import, string key)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			
			if (import < 0)
				return null;

			if (key == null)
				return null;

			// The Hashtable indexer yields null for an absent key, so a miss returns null rather
			// than throwing.
			return _objectsByKey[GetObjectKey(type, import, key)] as ID2HImported;
		}

		public bool Contains(Type type, int import, string key)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			
			if (import < 0)
				return false;

			if (key == null)
				return false;

			return _objectsByKey.Contains(GetObjectKey(type, import, key));
		}
	}
	#endregion // D2HImportedTable

}
