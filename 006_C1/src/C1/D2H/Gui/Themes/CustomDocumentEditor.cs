/*
 * Reads the opened document as text and puts the prefix "%REL_DELTADIR%" in front of each
 * "customize/" or "customize\" reference whose attribute value names a file that exists under the
 * theme folder. Matching runs on a lowercased copy of the text, so any casing is found. Every
 * insert is applied to both the copy and the result so that positions found in one stay valid in
 * the other. The base class must have opened the document first, since the scan reads _htmlDoc.
 */
using System;
using System.IO;

namespace C1.D2H.Gui.Themes
{
	internal class CustomDocumentEditor : DocumentEditor
	{
		/// <summary>
		/// May be null, in which case each path is combined with an empty folder and checked as
		/// given.
		/// </summary>
		private Theme _theme;

		public CustomDocumentEditor()
			:this(null)
		{}

		public CustomDocumentEditor(Theme theme)
		{
			_theme = theme;
		}

		public CustomDocumentEditor(string strFileName, Theme theme)
			:base(strFileName)
		{
			_theme = theme;
		}


		/// <summary>
		/// Returns an empty string when no document is open. Any exception while reading or
		/// scanning is swallowed, and the text as modified up to that point is returned.
		/// </summary>
		public override string GetHtmlSource()
		{
			string strResult = string.Empty;
			char[] charsToCut = new char[]{' ','>', '\r', '\n'};
            
            if (_nDocType != IncludeFileType.Unknown && _htmlDoc != null)
            {
                try
                {
                    strResult = _htmlDoc.ReadToEnd();
                    string strBuff = strResult.ToLower();

                    int nIndex = -1;
                    int nStep = "Customize".Length;
                    int nStart, nEnd, nPos1, nPos2, nPos3;

                    string strToken = "Customize".ToLower();
                    string strInternalFile;
                    // The search resumes one character past nIndex, and nIndex has already been
                    // moved past the token and any inserted prefix, so the same occurrence is
                    // never matched twice.
                    while ((nIndex = strBuff.IndexOf(strToken, nIndex + 1)) > -1)
                    {
                        nPos1 = nEnd = -1;
                        // Only a token followed directly by a path separator counts as a folder
                        // reference, so plain text such as "customize the menu" is left alone.
                        if (strBuff[nIndex + nStep] == '\\' || strBuff[nIndex + nStep] == '/')
                        {
                            // The nearest double quote, single quote and '=' before the token are
                            // used to find where the attribute value starts.
                            nPos2 = strBuff.LastIndexOf('\"', nIndex);
                            nPos3 = strBuff.LastIndexOf('\'', nIndex);
                            nStart = strBuff.LastIndexOf('=', nIndex);

                            string strQuote = null;
                            // A double quote is taken as the opening delimiter only if it follows
                            // the '='. Example: href="customize/a.css" has '=' at 4 and '"' at 5
                            // with no single quote, so the value starts at 6.
                            if (nStart > -1 && nPos2 > -1 && nStart < nPos2)
                            {
                                if (nPos3 < 0 || (nStart > nPos3 || nPos3 > nPos2))
                                {
                                    strQuote = "\"";
                                    nPos1 = nPos2 + 1;
                                }
                            }
                            // When both quote kinds follow the '=', the one farther from the token
                            // wins. In ="f('customize/x')" the double quote is chosen, and the two
                            // tests never both succeed.
                            if (nStart > -1 && nPos3 > -1 && nStart < nPos3)
                            {
                                if (nPos2 < 0 || (nStart > nPos2 || nPos2 > nPos3))
                                {
                                    strQuote = "'";
                                    nPos1 = nPos3 + 1;
                                }
                            }
                            // No qualifying quote: the value is treated as unquoted and starts
                            // right after '='.
                            if (nPos1 < 0 && nStart > -1)
                            {
                                nPos1 = nStart + 1;
                            }

                            if (nPos1 > 0)
                            {
                                // A quoted value ends at the next matching quote after the token.
                                // An unquoted one ends at the first space, '>', CR or LF.
                                if (strQuote != null)
                                    nEnd = strBuff.IndexOf(strQuote, nIndex + nStep);
                                else
                                    nEnd = strBuff.IndexOfAny(charsToCut, nIndex + nStep);
                                if (nEnd > -1)
                                {
                                    // The text is taken from the lowercased copy, so the path
                                    // checked against the disk is lowercase. Line breaks are
                                    // removed and surrounding spaces trimmed.
                                    strInternalFile = strBuff.Substring(nPos1, nEnd - nPos1);
                                    strInternalFile = strInternalFile.Replace("\r\n","");
                                    strInternalFile = strInternalFile.Trim();
                                    try
                                    {
                                        // Errors from Path.Combine or File.Exists, such as illegal
                                        // path characters, are caught here and leave this
                                        // occurrence unchanged.
                                        string strFilePath = Path.Combine(_theme != null ? _theme.Folder : "", strInternalFile);
                                        if (File.Exists(strFilePath))
                                        {
                                            // The prefix goes in front of the token, not the value
                                            // start, so "customize/a.css" becomes
                                            // "%REL_DELTADIR%customize/a.css". nIndex is then
                                            // moved past it.
                                            string strRelDir = "%REL_DELTADIR%";
                                            strResult = strResult.Insert(nIndex, strRelDir);
                                            strBuff = strBuff.Insert(nIndex, strRelDir);
                                            nIndex += strRelDir.Length;
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                        // Together with the +1 in the next IndexOf, this skips the rest of the
                        // matched token.
                        nIndex += nStep;
                    }
                }
                catch { }
            }

			return strResult;
		}
	}
}
