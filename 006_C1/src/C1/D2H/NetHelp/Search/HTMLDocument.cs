/*
 * Loads HTML topic files into a hidden WebBrowser and exposes its DOM document and body to search
 * code. The constructor first navigates to about:blank and then swaps the document's COM client
 * site. Open writes a copy of the file with its outermost object elements cut out to a temp file,
 * navigates to it, and pumps messages until DocumentCompleted sets the loaded flag or the wait
 * count runs out. LoadFromFile instead assigns the markup directly and waits on the ready states.
 * GetParent walks up from an element to an enclosing tag.
 */
namespace C1.D2H.NetHelp.Search
{
    using System.Windows.Forms;
    using System;
    using System.IO;
    using Native.Html;
    using DocToHelpUI;
    using System.ComponentModel.Design;
    using C1.Util;
    using System.Text;
    using System.Collections.Generic;
    using System.Drawing.Design;
    using System.Threading;

    public class HTMLDocument : IDisposable
    {
        /// <summary>
        /// The one browser behind every load; Dispose sets it to null.
        /// </summary>
        private NativeMethods.Browser _browser;
        /// <summary>
        /// Set by the DocumentCompleted handler and polled by the private Open(url), which clears
        /// it before each navigation so an earlier completion isn't counted.
        /// </summary>
        private bool _docLoaded;

        public HTMLDocument()
        {
            _browser = new NativeMethods.Browser();

            _browser.AllowWebBrowserDrop = false;
            _browser.ScriptErrorsSuppressed = true;
            this._browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(_browser_DocumentCompleted);
            // This resolves to the one-argument private Open, which waits for completion, so the
            // browser has a DOM document to reach on the next line.
            this.Open("about:blank");
            var doc = _browser.Document.DomDocument as NativeMethods.IHTMLDocument2;
            // clean up site created by navigation to about:blank,
            // otherwise when load the real file the site will be recreated.
            var oleObject = (NativeMethods.IOleObject)doc;
            oleObject.SetClientSite(null);

            // HTMLDocumentSite becomes the document's OLE client site for all later loads.
            oleObject.SetClientSite(new HTMLDocumentSite());
        }

        /// <summary>
        /// Blocks the calling thread until the control and then its DOM report complete. Returns
        /// false when the browser has no Document or anything throws. When the DOM can't be cast to
        /// IHTMLDocument2, the second wait is skipped and true is returned.
        /// </summary>
        public static bool IsHTMLDocumentLoaded(WebBrowser browser)
        {
            bool loaded = true;
            try
            {
                // DoEvents lets the browser process its load messages on this thread; without it
                // ReadyState would never reach Complete. A browser that can't load at all (no
                // engine, as under Mono) stays Uninitialized: there is nothing to wait for.
                while (browser.ReadyState != WebBrowserReadyState.Complete && browser.ReadyState != WebBrowserReadyState.Uninitialized)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1);
                }
                NativeMethods.IHTMLDocument2 document;

                if (browser.Document != null)
                {
                    document = browser.Document.DomDocument as NativeMethods.IHTMLDocument2;
                }
                else
                {
                    return false;
                }

                if (document != null)
                {
                    // A second wait, on the DOM's own readyState string, loops until that string
                    // is exactly "complete".
                    while (document.GetReadyState() != "complete")
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(1);
                    }
                }
            }
            catch
            {
                loaded = false;
            }
            return loaded;
        }


        /// <summary>
        /// Reads the file with the encoding XHTMLUtils picks and assigns it as DocumentText, so no
        /// object stripping is done and the browser isn't navigated to the path. The result is
        /// whatever IsHTMLDocumentLoaded reports. A missing file or any exception yields false.
        /// </summary>
        public bool LoadFromFile(string fileName)
        {

            if (File.Exists(fileName))
            {
                try
                {
                    using (StreamReader input = new StreamReader(fileName, XHTMLUtils.GetEncoding(fileName)))
                    {
                        _browser.DocumentText = input.ReadToEnd();
                    }
                    return IsHTMLDocumentLoaded(_browser);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads a topic file through a temporary copy with object elements removed. A non-empty
        /// query is appended to the path as given, so the caller supplies any separator. Returns
        /// false at once for a missing file.
        /// </summary>
        public bool Open(string fileName, string query)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }

            string tmpFileName = GetFileWithoutObjectTag(fileName);
            bool retValue = false;

            try
            {
                retValue = Open(tmpFileName + (String.IsNullOrEmpty(query) ? "" : query));
            }
            finally
            {
                // The temp copy is deleted even when navigation throws. When
                // GetFileWithoutObjectTag fell back to the original name, the equality test keeps
                // the caller's file from being deleted.
                if (tmpFileName.Length != 0 && !tmpFileName.Equals(fileName))
                {
                    File.Delete(tmpFileName);
                }
            }
            return retValue;
        }

        //Such a strange function is required because when we load a topic document which 
        //contain object tag (the ussual case for Chm because we use object to load the 
        //data for TOC and Index) the object is instantiated. This process slows down the
        //navigation process
        private string GetFileWithoutObjectTag(string fileName)
        {
            // Returns the path of a temp .htm copy with every outermost object element removed. It
            // returns fileName itself when there is nothing to remove, when the object nesting
            // goes below zero, or when any exception occurs.
            try
            {
                string text;
                Encoding encoding;
                // This StreamReader overload detects a byte order mark, so CurrentEncoding after
                // the read is the detected encoding and the copy is written back with it. Without
                // a BOM, Encoding.Default is used.
                using (StreamReader reader = new StreamReader(fileName, System.Text.Encoding.Default))
                {
                    text = reader.ReadToEnd();
                    encoding = reader.CurrentEncoding;
                }

                //get points list
                SortedDictionary<int, char> entryList = new SortedDictionary<int, char>();
                // Each marker occurrence is keyed by its start index and tagged with a one-letter
                // sign. The SortedDictionary makes the next loop visit them in text order.
                // Matching ignores case, so "<OBJECT" counts too.
                FillPatternEntry(text, "<object", 'b', entryList);
                FillPatternEntry(text, "</object>", 'e', entryList);
                FillPatternEntry(text, "<!--", 'c', entryList);
                FillPatternEntry(text, "-->", 't', entryList);

                //get the needed points' list
                int bigLevel = 0;
                bool isComment = false;
                List<int> posList = new List<int>();
                // bigLevel is the object nesting depth. Only the start of a depth-0 object and the
                // last character of its matching close are recorded, so nested objects go with
                // their outer one. Markers between "<!--" and "-->" are ignored. A close with no
                // open object drives the depth below zero, and the next marker returns the
                // original file.
                foreach (int pos in entryList.Keys)
                {
                    if (bigLevel < 0)
                    {
                        return fileName;
                    }
                    if (entryList[pos].Equals('c'))
                    {
                        isComment = true;
                    }
                    else if (entryList[pos].Equals('t'))
                    {
                        isComment = false;
                    }

                    if (!isComment)
                    {
                        if (entryList[pos].Equals('b'))
                        {
                            if (bigLevel == 0)
                            {
                                posList.Add(pos);
                            }
                            bigLevel++;
                        }
                        else if (entryList[pos].Equals('e'))
                        {
                            bigLevel--;
                            if (bigLevel == 0)
                            {
                                // This points at the closing '>' so each pair is an inclusive
                                // range. For "<p><object x></object></p>" the pair is 3 and
                                // 13+9-1=21; removing 21-3+1=19 chars leaves "<p></p>".
                                posList.Add(pos + "</object>".Length - 1);
                            }
                        }
                    }
                }
                if (posList.Count == 0)
                {
                    return fileName;
                }


                //remove object tags
                StringBuilder buffer = new StringBuilder(text);
                // Pairs are removed from the end so earlier indices stay valid. With an odd count,
                // starting at Count-1-Count%2 drops the last unclosed start: 5 entries give i=3,
                // then 1.
                for (int i = posList.Count - 1 - posList.Count % 2; i > 0; i -= 2)
                {
                    buffer.Remove(posList[i - 1], posList[i] - posList[i - 1] + 1);
                }

                //save to temporary file
                string tmpFileName = Path.GetTempFileName() + ".htm";
                using (FileStream fsOut = File.Open(tmpFileName, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter writer = new StreamWriter(fsOut, encoding))
                    {
                        writer.Write(buffer.ToString());
                    }
                }
                return tmpFileName;
            }
            catch
            {
            }
            return fileName;
        }

        /// <summary>
        /// Adds every index of pattern to entryList, searching again from one past each hit. The
        /// first search starts at index 1, and the loop ends when IndexOf returns -1.
        /// </summary>
        private void FillPatternEntry(string text, string pattern, char sign, SortedDictionary<int, char> entryList)
        {
            int pos = 0;
            while (pos >= 0)
            {
                pos = text.IndexOf(pattern, pos + 1, System.StringComparison.OrdinalIgnoreCase);
                if (pos >= 0)
                {
                    entryList.Add(pos, sign);
                }
            }
        }


        /// <summary>
        /// Navigates, then pumps messages until DocumentCompleted fires or 600 waits of 10 ms are
        /// counted. A page that never completes returns false after at least six seconds. Any
        /// exception disposes the browser and returns false.
        /// </summary>
        private bool Open(String url)
        {
            try
            {
                _docLoaded = false;
                _browser.Navigate(url);
                int count = 0;
                do
                {
                    Application.DoEvents();
                    if (!_docLoaded)
                    {
                        count++;
                        System.Threading.Thread.Sleep(10);
                    }
                } while (!_docLoaded && count < 600);
            }
            catch
            {
                this.Dispose();
            }
            return _docLoaded;
        }

        /// <summary>
        /// Runs during Application.DoEvents inside Open, and setting the flag is what ends that
        /// wait loop.
        /// </summary>
        private void _browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _docLoaded = true;
        }

        /// <summary>
        /// Null when the browser has no document or its DOM doesn't implement IHTMLDocument2.
        /// </summary>
        internal NativeMethods.IHTMLDocument2 Doc
        {
            get
            {
                // need co cast to the correct type, otherwise we get a RuntimeTypeError exception 
                if (_browser.Document != null)
                {
                    return _browser.Document.DomDocument as NativeMethods.IHTMLDocument2;
                }
                return null;
            }
        }

        /// <summary>
        /// Evaluates Doc again on each access; null when Doc is null or the body isn't an
        /// IHtmlBodyElement.
        /// </summary>
        internal NativeMethods.IHtmlBodyElement Body
        {
            get
            {
                if (Doc != null)
                {
                    // need co cast to the correct type, otherwise we get a RuntimeTypeError exception 
                    return Doc.GetBody() as NativeMethods.IHtmlBodyElement;
                }
                return null;
            }
        }

        //tagNames are case insensitive
        internal NativeMethods.IHTMLElement GetParent(NativeMethods.IHTMLElement element, string[] tagNames, string[] stopTagNames)
        {
            // Walks up one ancestor per recursive call. A null tagNames returns the direct parent.
            // Otherwise the first ancestor whose tag is in tagNames is returned, or null once the
            // root is passed or a stop tag comes first. A tag in both lists counts as a match.
            // Example: from text in a td, with tagNames {"table"} and stopTagNames {"body"}, the
            // td and tr ancestors are passed over and the table is returned.
            NativeMethods.IHTMLElement parentElement = element.GetParentElement();
            string tagName = parentElement != null ? parentElement.GetTagName() : "";
            if (tagNames == null || parentElement == null || FindInArray(tagNames, tagName))
            {
                return parentElement;
            }
            else if (stopTagNames != null && FindInArray(stopTagNames, tagName))
            {
                return null;
            }
            return GetParent(parentElement, tagNames, stopTagNames);
        }

        /// <summary>
        /// Compares ignoring case, using the current culture.
        /// </summary>
        private bool FindInArray(string[] array, string str)
        {
            foreach (string i in array)
            {
                if (String.Compare(i, str, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        #region IDisposable members

        /// <summary>
        /// The browser is disposed once; later calls skip it because the field is null.
        /// </summary>
        public void Dispose()
        {
            _docLoaded = false;
            if (_browser != null)
            {
                _browser.Dispose();
                _browser = null;
            }
        }

        #endregion
    }
}
