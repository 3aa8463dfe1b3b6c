/*
 * Reads and writes machine-wide registry settings that locate a DITA toolkit folder and its
 * catalog file. Directory returns the configured folder, or falls back to the folder under the
 * install location. CatalogFile builds on Directory, and each property opens and closes its own
 * registry key on every access.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace C1.Util.Xml.Dita
{
   //------------------------------------------------------------------------
   internal class Dita
   {
      /// <summary>
      /// Stored text values for the UseInternalKey flag.
      /// </summary>
      private const string No = "No";
      private const string Yes = "Yes";
      
		/// <summary>
		/// Registry value names under the Utilities key.
		/// </summary>
		private const string DirectoryKey 	= "DitaDirectory";
      private const string UseInternalKey = "UseD2HDita";

		/// <summary>
		/// The bundled toolkit folder is this name under the install directory, and CatalogName is
		/// the file inside it.
		/// </summary>
		internal const string DirectoryName 	= "ditaot";
      internal const string CatalogName 	= "catalog-dita.xml";

      //------------------------------------------------------------------
      internal static string InternalDirectory
      {
         get
			{
				RegistryKey root = null;
				try
				{
					// The install directory is the default (unnamed) value of this key; a missing
					// key or an empty value gives an empty string.
					root = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Installation");
					if (root == null)
						return string.Empty;
					string installDir = (string)root.GetValue(string.Empty, string.Empty);
					if (installDir == string.Empty)
						return string.Empty;
					else
						return Path.Combine(installDir, DirectoryName);
				}
				finally
				{
					if (root != null)
						root.Close();
				}
			}
      }

      //------------------------------------------------------------------
      internal static bool UseInternalDirectory
      {
         get
         {
				RegistryKey root = null;
				try
				{
					root = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Utilities");
					if (root == null)
						return true;
					// A missing key or value counts as true; any stored text other than "Yes",
					// compared without regard to case, counts as false.
					string strKey = (string)root.GetValue(UseInternalKey, Yes);
					return (String.Compare(strKey, Yes, true) == 0);
				}
				finally
				{
					if (root != null)
						root.Close();
				}
			}
			set
			{
				RegistryKey root = null;
				try
				{
					// Opened writable, and created when absent, before the Yes or No text is
					// stored.
					root = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Utilities", true);
					if (root == null)
						root = Registry.LocalMachine.CreateSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Utilities");
					root.SetValue(UseInternalKey, value? Yes: No);
				}
				finally
				{
					if (root != null)
						root.Close();
				}
			}      
      }

		//------------------------------------------------------------------
		internal static string Directory
		{
			get
			{
				RegistryKey root = null;
				try
				{
					root = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Utilities");
					if (root == null)
						return InternalDirectory;
					// A missing key or an empty value falls back to InternalDirectory, which may
					// itself be empty.
					string strDirectoryDita = (string)root.GetValue(DirectoryKey, string.Empty);             
					if (strDirectoryDita == string.Empty) 
						strDirectoryDita = Dita.InternalDirectory;
					return strDirectoryDita;
				}
				finally
				{
					if (root != null)
						root.Close();
				}
			}
			set
			{
				RegistryKey root = null;
				try
				{
					root = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Utilities", true);
					if (root == null)
						root = Registry.LocalMachine.CreateSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Utilities");
					root.SetValue(DirectoryKey, value);
				}
				finally
				{
					if (root != null)
						root.Close();
				}
			}
		}

      //------------------------------------------------------------------
      internal static string CatalogFile
      {
         get
         {
            string directoryDita = Dita.Directory;
            
            // An empty directory stays empty instead of becoming a bare file name; otherwise, for
            // example, C:\X\ditaot gives C:\X\ditaot\catalog-dita.xml.
            if (directoryDita != string.Empty)
               directoryDita = Path.Combine(directoryDita, CatalogName);
            
            return directoryDita;
         }
      }
   }
   //------------------------------------------------------------------------
}
