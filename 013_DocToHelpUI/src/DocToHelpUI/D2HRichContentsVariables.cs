/*
 * Collects variable names from a project's documents that are marked as variable sources. Each
 * name is the first cell of a row in a top-level table of an HTML file. Word sources are first
 * saved as a cached HTML copy in the active target's temp folder. The Word instance is passed by
 * reference so one instance can be reused across documents. An empty list is returned when a
 * document is not a variable source, Word is not installed, the file appears in the running object
 * table, or conversion fails.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using C1.DocToHelp;
using C1.DocToHelp.Utils;
using C1.D2H.NetHelp.Search;
using System.IO;

namespace DocToHelpUI
{
    public class D2HRichContentsVariables
    {
        /// <summary>
        /// Concatenates the names of each document returned by GetVariables(true) in that order,
        /// keeping any duplicates.
        /// </summary>
        public static ArrayList GetVariableNames(D2HProject project, ref MSWordUtils word)
        {
            ArrayList variableNames = new ArrayList();
            foreach (D2HDocument doc in project.Documents.GetVariables(true))
            {
                variableNames.AddRange(GetVariableNames(doc, ref word));
            }
            return variableNames;
        }
        /// <summary>
        /// Documents that are not marked Variable, and sources that are neither HTML, XHTML nor
        /// Word, give an empty list, never null.
        /// </summary>
        public static ArrayList GetVariableNames(D2HDocument document, ref MSWordUtils word)
        {
            if (document.Variable)
            {
                if (document.IsHTMLSource() || document.IsXHTMLSource())
                {
                    return GetHTMLVariableNames(document.FileName);
                }
                else if (document.IsWordSource())
                {
                    return GetWordVariableNames(document.FileName, document.Project, ref word);
                }
            }
            return new ArrayList();
        }
        private static ArrayList GetWordVariableNames(string fileName, D2HProject project, ref MSWordUtils word)
        {
            string tempPath = project.TempPath;
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            string tempFolder = Path.Combine(tempPath, project.ActiveTarget.TempFolder);
            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }
            // The cache name is the source name plus "-tb-var.htm", so "Vars.docx" becomes
            // "Vars-tb-var.htm". The cache is regenerated only when it is missing or older than
            // the source's last write time.
            string tempFile = Path.Combine(tempFolder, Path.GetFileNameWithoutExtension(fileName) + "-tb-var.htm");
            if (!File.Exists(tempFile) || File.GetLastWriteTime(fileName) > File.GetLastWriteTime(tempFile))
            {
                if (!MSWordUtils.Installed)
                {
                    return new ArrayList();
                }
                // check if ROT contains the object
                if (ROT.GetActiveObjects().Contains(fileName))
                {
                    return new ArrayList();
                }
                // A new instance is created only when the caller has none or the previous one
                // stopped. The ref parameter hands it back so the next document reuses it.
                if (word == null || !word.IsRunning())
                {
                    word = MSWordUtils.Create(null, true, false);
                }
                if (!word.SaveAsHTML(fileName, tempFile))
                {
                    return new ArrayList();
                }
            }
            // Also reached directly when the cache is current, in which case Word is never needed.
            return GetHTMLVariableNames(tempFile);
        }

        private static ArrayList GetHTMLVariableNames(string fileName)
        {
            ArrayList variableNames = new ArrayList();
            HTMLDocument htmlThis = new HTMLDocument();
            htmlThis.LoadFromFile(fileName);
            Native.Html.NativeMethods.IHTMLDocument2 doc = htmlThis.Doc;
            // Rows for which GetParent finds a thead or tfoot ancestor (searching with tbody or
            // table as the bound) are skipped. Rows inside nested tables are skipped too.
            foreach (Native.Html.NativeMethods.IHTMLElement trElem in ((IEnumerable)doc.GetAll().Tags("tr")))
            {
                if (htmlThis.GetParent(trElem, new string[] { "thead",
                                                                      "tfoot" },
                                                      new string[] { "tbody",
                                                                       "table" }) == null
                    && !IsWithinNestedTable(htmlThis, trElem))
                {
                    // Only the first td of each row counts, because both branches break. A row
                    // whose first cell is blank therefore contributes nothing, even if later cells
                    // hold text.
                    foreach (Native.Html.NativeMethods.IHTMLElement tdElem in ((IEnumerable)((Native.Html.NativeMethods.IHTMLElementCollection)trElem.GetAll()).Tags("td")))
                    {
                        string txt = Util.ClearText(tdElem.GetInnerText() == null ? "" : tdElem.GetInnerText()).Trim();
                        if (string.IsNullOrEmpty(txt))
                        {
                            break;
                        }
                        variableNames.Add(txt);
                        break;
                    }
                }
            }
            htmlThis.Dispose();
            return variableNames;
        }

        /// <summary>
        /// True when the element's nearest table ancestor below body itself has a table ancestor.
        /// For example, a tr in a table placed inside another table's cell gives true, while a tr
        /// in a top-level table gives false.
        /// </summary>
        private static bool IsWithinNestedTable(HTMLDocument document, Native.Html.NativeMethods.IHTMLElement element)
        {
            Native.Html.NativeMethods.IHTMLElement firstLevelParent = document.GetParent(element, new string[] { "table" },
                                                                                              new string[] { "body" });
            if (firstLevelParent != null)
            {
                if (document.GetParent(firstLevelParent, new string[] { "table" },
                                                         new string[] { "body" }) != null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
