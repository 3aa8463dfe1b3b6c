using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.IO;

namespace C1.DocToHelp.Utils 
{
	/// <summary>
	/// Helper methods for the running object table and running processes.
	/// </summary>
	internal class ROT
	{
		[DllImport("ole32.dll")]
		private static extern int GetRunningObjectTable(int reserved, out UCOMIRunningObjectTable rot);

		[DllImport("ole32.dll")]
		private static	extern int CreateBindCtx(int reserved, out UCOMIBindCtx ctx);

		internal static Hashtable GetActiveObjects()
		{
			// Display names are compared case insensitively, so a later moniker replaces an
			// earlier one whose name differs only in case.
			Hashtable table = CollectionsUtil.CreateCaseInsensitiveHashtable();

			// Get the ROT
			UCOMIRunningObjectTable	rTable;
			GetRunningObjectTable(0, out rTable);
			UCOMIEnumMoniker		enumMoniker;
			rTable.EnumRunning(out enumMoniker);

			// Create a bind context needed to get the display name
			UCOMIBindCtx		bindCtx;
			CreateBindCtx(0, out bindCtx);

			int cFetched;
			UCOMIMoniker[]	names = new UCOMIMoniker[1];

			// Iterate the monikers (UCOMIMoniker)
			while(enumMoniker.Next(1, names, out cFetched) == 0 && cFetched == 1)
			{
				// A moniker that fails to give a name or object is skipped and does not stop the
				// scan.
				try
				{
					// Get the moniker's display name
					string	displayName;
					names[0].GetDisplayName(bindCtx, null, out displayName);

					// Get the active object for the moniker
					object	objref;
					rTable.GetObject(names[0], out objref);

					// Remember the object/name pair
					table[displayName] = objref;
				}
				catch
				{
					// Nothing
				}
			}

			return table;
		}

		/// <summary>
		/// Gets the active object with the specified key.
		/// </summary>
		/// <param name="key">The key name.</param>
		/// <returns>The active object registed as the key.</returns>
		internal static object GetActiveObject(string key)
		{
			Hashtable table = GetActiveObjects();

			if(table.ContainsKey(key))
				return table[key];

			return null;
		}

		/// <summary>
		/// Gets the names of running D2H documents.
		/// </summary>
		/// <returns>The names of running D2H documents.</returns>
		internal static string[] GetRunningD2HMonikers()
		{
			ArrayList monikers = new ArrayList();

			try
			{
				Hashtable table = GetActiveObjects();
				
				foreach(DictionaryEntry entry in table)
				{
					try
					{	
						string	displayName = entry.Key as string;
						// Display names that are not URIs throw and are skipped; only existing
						// ".d2h" files are returned, matched case insensitively.
						Uri		uri = new Uri(displayName, true);

						// Is it a file moniker
						if(uri.IsFile)
						{
							FileInfo	info = new FileInfo(uri.LocalPath);

							// Is it a D2H file
							if(info.Exists && string.Compare(info.Extension, ".d2h", true) == 0)
								monikers.Add(uri.LocalPath);
						}
					}
					catch
					{
						// Nothing
					}

				}
			}
			catch
			{
				// Nothing
			}


			// Return results as a string array
			return (string[]) monikers.ToArray(typeof(string));
		}

		/// <summary>
		/// Determines if a process is running.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		internal static bool IsProcessRunning(string name)
		{
			try
			{
				// Process names have no ".exe" extension and are compared case insensitively; any
				// error gives false.
				Process[]		processes = Process.GetProcesses();

				// Iterate the local processes, get the name, compare 
				foreach(Process process in processes)
				{
					try
					{
						if(string.Compare(process.ProcessName, name, true) == 0)
							return true;
					}
					catch
					{
						// Nothing
					}
				}
			}
			catch
			{
				// Nothing
			}

			return false;
		}
	}
}
