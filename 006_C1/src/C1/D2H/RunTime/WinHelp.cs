/*
 * Changes the default font declared in an RTF file's header so that it names an Arial font entry
 * of a given character set. A first pass reads the file into a growing buffer, takes the \deff
 * number from the opening group, and walks the font table looking for Arial with the wanted
 * \fcharset, falling back to one with charset 0. If that font number differs from the default, a
 * second pass copies the file line by line into a temporary file, replacing only the \deff digits,
 * and the copy then replaces the original.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;


namespace C1.D2H.RunTime
{
    public class WinHelp
    {
        #region static methods


        private const string ArialFontName = "Arial";
        private const string RtfExtension = ".rtf";
        private static Regex _fontTableStart = new Regex(@"\{\s*\\fonttbl\{", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        private static Regex _fontTableEnd = new Regex(@"\}\s*\}", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Matches only at the start of the text, inside the first group before any nested brace,
        /// and captures the digits after \deff. The trailing backslash requires another control
        /// word to follow the number.
        /// </summary>
        private static Regex _defaultFontRegex = new Regex(@"^\s*\{[^\{\}]*?\\deff(?<fontid>[0-9]{1,})\\", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// For an entry such as {\f12\fswiss\fcharset0\fprq2 Arial;} this captures fontid 12,
        /// charset 0, endWithFontname "fprq2 Arial", and the closing brace, whose position marks
        /// where the next search resumes.
        /// </summary>
        private static Regex _fontRegex = new Regex(@"\{\s*\\f(?<fontid>[0-9]{1,})\\.{1,}?\\fcharset(?<charset>[0-9]{1,})\\(?<endWithFontname>.{1,}?);(?<end>\})", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        public static void FixForDefaultFontWordBug(string rtfFileName, int charset)
        {
            FileInfo fileInfo = new FileInfo(rtfFileName);

            // The comparison ignores case, so .RTF also qualifies. Any other extension returns
            // without opening the file.
            if (string.Compare(fileInfo.Extension, RtfExtension, true) != 0)
                return;

            bool found = false;
            int defaultFontID = -1, exactFontID = -1, zeroFontID = -1;

            StreamReader stream = new StreamReader(rtfFileName, System.Text.ASCIIEncoding.Default);

            try
            {

                string buf = string.Empty;
                bool fontTableStarted = false;
                int startIndex = 0;

                // ReadLine strips line breaks, so lines are appended without them and the header
                // or an entry may span lines. The counter i tracks the appended characters, and
                // the scan stops once about a million have been read.
                for (int i = 0; i < 1000000; )
                {
                    string s = stream.ReadLine();

                    if (s == null)
                        break;

                    buf += s;
                    i += s.Length;

                    if (!found)
                    {
                        Match match = _defaultFontRegex.Match(buf);

                        if (match.Success)
                        {
                            Capture capture = match.Groups["fontid"].Captures[0];

                            found = true;

                            // If the digits overflow an int, found is still set and defaultFontID
                            // stays -1, so no rewrite can happen.
                            try
                            {
                                defaultFontID = int.Parse(capture.Value);
                            }
                            catch
                            {
                                continue;
                            }
                        }
                    }

                    if (startIndex > buf.Length)
                        break;

                    if (!fontTableStarted)
                    {
                        Match match = _fontTableStart.Match(buf, startIndex);

                        if (match.Success)
                            fontTableStarted = true;
                        else
                            continue;
                    }

                    // Each search resumes at startIndex, which skips entries already examined. An
                    // entry cut off at the end of the buffer fails to match here and is matched
                    // again once the next line is appended.
                    while (true)
                    {
                        Match match = _fontRegex.Match(buf, startIndex);

                        if (!match.Success)
                            break;

                        Capture endWithFontnameCapture = match.Groups["endWithFontname"].Captures[0];
                        Capture endCapture = match.Groups["end"].Captures[0];

                        startIndex = endCapture.Index + endCapture.Length;

                        if (endWithFontnameCapture.Value.EndsWith(ArialFontName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            int curCharset = -1, curFontID = -1;

                            try
                            {
                                curFontID = int.Parse(match.Groups["fontid"].Captures[0].Value);
                                curCharset = int.Parse(match.Groups["charset"].Captures[0].Value);
                            }
                            catch
                            {
                                continue;
                            }

                            // An exact charset match ends the search at once. For charset 0, the
                            // last such Arial entry seen is kept as the fallback.
                            if (curCharset == charset)
                            {
                                exactFontID = curFontID;
                                break;
                            }
                            else if (curCharset == 0)
                                zeroFontID = curFontID;
                        }
                    }

                    // The first "}" followed by "}" after the last parsed entry is taken as the
                    // end of the table.
                    if (exactFontID != -1 || _fontTableEnd.Match(buf, startIndex).Success)
                        break;
                }
            }
            catch
            {
                return;
            }
            finally
            {
                stream.Close();
            }

            //fix {\rtf\ansi\ansicpg936\deff30\deftab720...
            if (exactFontID == -1)
                exactFontID = zeroFontID;

            // Example: with charset 134, a header \deff0, and Arial entries \f12 (charset 0) and
            // \f40 (charset 134), the header becomes \deff40. With only \f12 it becomes \deff12.
            // Nothing is written when the header already names the chosen font.
            if (found && defaultFontID != -1 && exactFontID != -1 && defaultFontID != exactFontID)
            {
                try
                {
                    // GetTempFileName creates an empty file, which FileMode.Create truncates and
                    // reopens for writing. The writer uses the reader's encoding.
                    string tmpFileName = Path.GetTempFileName();
                    Stream tmpStream = File.Open(tmpFileName, FileMode.Create, FileAccess.Write);
                    StreamWriter tmpWriter = new StreamWriter(tmpStream, System.Text.ASCIIEncoding.Default);

                    try
                    {
                        stream = new StreamReader(rtfFileName, System.Text.ASCIIEncoding.Default);

                        try
                        {
                            found = false;

                            while (true)
                            {
                                string s = stream.ReadLine();

                                if (s == null)
                                    break;

                                if (!found)
                                {
                                    // The regex runs on each line alone here, so ^ anchors at that
                                    // line's start. Only the first match is edited, and only its
                                    // digits change.
                                    Match match = _defaultFontRegex.Match(s);

                                    if (match.Success)
                                    {
                                        found = true;

                                        Capture capture = match.Groups["fontid"].Captures[0];
                                        int index = capture.Index;
                                        int length = capture.Length;
                                        string newS = s.Substring(0, index) + exactFontID.ToString() + s.Substring(index + length);

                                        tmpWriter.WriteLine(newS);
                                        continue;
                                    }
                                }

                                tmpWriter.WriteLine(s);
                            }
                        }
                        finally
                        {
                            // Closing the writer also flushes and closes tmpStream, which must
                            // happen before the temporary file is moved over the original.
                            tmpWriter.Close();
                        }
                    }
                    finally
                    {
                        stream.Close();
                    }

                    // The original is deleted first because File.Move throws when the destination
                    // exists.
                    File.Delete(rtfFileName);
                    File.Move(tmpFileName, rtfFileName);
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}
