/*
 * Checks a theme's include file path against a source folder and reports its state. GetState runs
 * the checks in a fixed order: empty text, then existence through isExistFile, then extension
 * through GetFileType. GetStateString turns the resulting state into a localized message, so
 * callers pass GetState's result on to it.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel.Design;
using C1.Util.Localization;


namespace C1.D2H.Gui.Themes
{
	internal class CustomDocumentVerifier
	{
		/// <summary>
		/// Localized message templates used by GetStateString; {0} is the file and, for the
		/// location message, {1} is the folder.
		/// </summary>
		private static readonly string IncorrectLocationOfIncludeFile = C1Localizer.GetString( "File \"{0}\" is not found in the Doc-To-Help folder {1}.");
		private static readonly string UnSupportedTypeOfIncludeFile = C1Localizer.GetString( "File \"{0}\" has unsupported type. Only HTML and image files can be included in a theme.");
		private static readonly string IncorrectFileName = C1Localizer.GetString( "Invalid file name: \"{0}\"");
		/// <summary>
		/// return true if file exists in the source document folder
		/// </summary>
		public static bool isExistFile( string initialFolder, string strFile )
		{
			bool isFound = true;
			string strPath;

            // A path already under initialFolder (compared case-insensitively) is checked as
            // given. Path.Combine returns its second argument unchanged when that is rooted, so
            // "D:\x.png" against "C:\Doc" is reported as not found without touching the disk.
            if (strFile.ToLower().StartsWith(initialFolder.ToLower()))
            {
                strPath = strFile;
            }
            else
            {
                strPath = Path.Combine(initialFolder, strFile);
                if (strPath.Equals(strFile))
                    isFound = false;
            }

			if (isFound)
				isFound = File.Exists(strPath);

			return isFound;
		}

		public static bool isSupportedType( string strFile )
		{
			return GetFileType( strFile ) != IncludeFileType.Unknown;
		}

		private static readonly string[] _arrSupportedType = new string[]
			{									
				 ".htm;.html"
				, ".gif;.jpg;.jpeg;.png;.bmp;.wmf"
			};

		public static IncludeFileType GetFileType( string strFile )
		{
			string ext = Path.GetExtension( strFile );
			ext = ext.ToLower();
			if (string.IsNullOrEmpty( ext ) )
				return IncludeFileType.Unknown;

			// Each array index is cast to IncludeFileType, so entry order must match the enum's
			// numeric values. For example, "Pic.JPG" gives ".jpg", which is found in entry 1 and
			// returns (IncludeFileType)1; a name with no extension returns Unknown.
			for( int i = 0; i < _arrSupportedType.Length; i++ )
			{
				string [] arr = _arrSupportedType[ i ].Split( new char[] { ';' } );
				int nPos = Array.IndexOf( arr, ext );
				if (nPos > -1)
					return (IncludeFileType)i;
			}

			return IncludeFileType.Unknown;
		}


		/// <summary>
		/// Convert File Path to the logical state.
		/// </summary>
		public static IncludeFileState GetState( string initialFolder, string strFile )
		{
			// Checks stop at the first failure; any exception they throw, including one from a
			// null file name, becomes IncorrectFileName.
			try 
			{
				if( strFile.Equals( String.Empty ) )
					return IncludeFileState.Empty;

				if( !isExistFile( initialFolder, strFile ) )
					return IncludeFileState.FileNotFound;

				if( !isSupportedType( strFile ) )
					return IncludeFileState.UnsupportedFileType;
			}
			catch
			{
				return IncludeFileState.IncorrectFileName;
			}

  			return IncludeFileState.Good;
		}

		/// <summary>
		/// Get the state string for the selected state
		/// </summary>
		public static string GetStateString( IncludeFileState unitState, string strFile, string strRelFolder )
		{
			string strState = String.Empty;
			
			if( unitState == IncludeFileState.IncorrectFileName )
			{
				strState = string.Format( IncorrectFileName,strFile );
				return strState;
			} 

			// Other messages show only the file name; Good and Empty fall through to an empty
			// string.
			strFile = Path.GetFileName( strFile );

			//state is not good
			if( unitState == IncludeFileState.FileNotFound )
			{
				strState = string.Format( IncorrectLocationOfIncludeFile, strFile, strRelFolder );
			}
			else if( unitState == IncludeFileState.UnsupportedFileType )
			{
				strState = string.Format( UnSupportedTypeOfIncludeFile, strFile );
			}

			return strState;
		}
	}
}
