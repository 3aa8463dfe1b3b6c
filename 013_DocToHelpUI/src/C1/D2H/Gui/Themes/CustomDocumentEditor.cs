using System;
using System.IO;
using C1.Util;

namespace C1.D2H.Gui.Themes
{
	internal class CustomDocumentEditor : DocumentEditor
	{
		private Theme _theme;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CustomDocumentEditor() 
		{
			_theme = null;
		}

		public CustomDocumentEditor(Theme theme) 
		{
			_theme = theme;
		}

		public CustomDocumentEditor(string strFileName, Theme theme) : base(strFileName)
		{
			_theme = theme;
		}

		public override string GetHtmlSource()
		{
			string content = string.Empty;
			// Whitespace and '>' end a reference that has no quotes around it.
			char[] delimiters = new char[] {' ', '>', '\r', '\n' };
			
			if (_nDocType != IncludeFileType.Unknown && _htmlDoc != null)
			{
				try
				{
					content = _htmlDoc.ReadToEnd();
					string strContentLow = content.ToLower();
					int nIndexCustomize = -1;
					int nLenCustomize = "Customize".Length;

					string strCustomizeLow = "Customize".ToLower();

					// Matches run on a lowercase copy so that "Customize" is found in any case.
					// The copy is kept the same length as content so that indexes found in it also
					// apply to content.
					while ((nIndexCustomize = strContentLow.IndexOf(strCustomizeLow, nIndexCustomize + 1)) > -1)
					{
						int nIndexQuote = -1, nIndexDQuote = -1, nIndexSep = -1, nIndexWhiteSep = -1, nIndexEq = -1;
						if (strContentLow[nIndexCustomize + nLenCustomize] == '\\' || strContentLow[nIndexCustomize + nLenCustomize] == '/')
						{
							// The nearest '=' and quotes before the match show whether it sits
							// inside an attribute value, and where that value starts.
							nIndexDQuote = strContentLow.LastIndexOf('\"', nIndexCustomize);
							nIndexQuote = strContentLow.LastIndexOf('\'', nIndexCustomize);
							nIndexEq = strContentLow.LastIndexOf('=', nIndexCustomize);
							string sign = null;
							// First I look for = sign then quotes (if any) in order to be sure it is a real reference
							if (nIndexEq > -1 && nIndexDQuote > -1 && nIndexEq < nIndexDQuote
								&& (nIndexQuote < 0 || nIndexEq > nIndexQuote || nIndexQuote > nIndexDQuote))
							{
								sign = "\"";
								nIndexEq = nIndexDQuote + 1;
							}
							else if (nIndexEq > -1 && nIndexQuote > -1 && nIndexEq < nIndexQuote
								&& (nIndexDQuote < 0 || nIndexEq > nIndexDQuote || nIndexDQuote > nIndexQuote))
							{
								sign = "'";
								nIndexEq = nIndexQuote + 1;
							}
							else if (nIndexEq > -1)
								nIndexEq++;
							
							// If the reference has quotes, I can search for the next quote after the pos
							if (nIndexEq > 0)
							{
								// If we are here we have the = then the sign, we can look for the next sign after the pos to find
								// the full reference
								if (sign != null)
									nIndexSep = strContentLow.IndexOf(sign, nIndexCustomize + nLenCustomize);
								else
									nIndexWhiteSep = strContentLow.IndexOfAny(delimiters, nIndexCustomize + nLenCustomize);

								// If no closing quote is found, the whitespace delimiter position
								// is used instead.
								nIndexSep = (nIndexSep > -1) ? nIndexSep : nIndexWhiteSep;
								if (nIndexSep > -1)
								{
									string strRef = strContentLow.Substring(nIndexEq, nIndexSep - nIndexEq);
									strRef = strRef.Replace("\r\n", "");
									strRef = strRef.Trim();
									try 
									{
										// The reference is resolved against the theme folder. Only
										// files that exist are rewritten.
										string strFilePath = Path.Combine(_theme != null ? _theme.Folder : "", strRef);
										if (File.Exists(strFilePath)) 
										{
											string replace = "%REL_DELTADIR%";
											// The placeholder goes in front of the match, so
											// src="Customize/a.css" becomes
											// src="%REL_DELTADIR%Customize/a.css". It is inserted
											// into both strings to keep their indexes aligned.
											content = content.Insert(nIndexCustomize, replace);
											strContentLow = strContentLow.Insert(nIndexCustomize, replace);
											// Skips past the inserted text so the same match is
											// not found again.
											nIndexCustomize += replace.Length;
										}
									} 
									catch 
									{
									}
								}
							}
						}
						nIndexCustomize += nLenCustomize;
					}
				}
				catch
                {	}
			}
			return content; 
		}
	}
}
