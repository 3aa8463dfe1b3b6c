using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Native.Html;

namespace C1.DocToHelp.CHMConverter
{
#region HTMLDocument class
    /// <summary>
    /// Represents HTML document loaded into the hosting service.
    /// </summary>
    [ComVisible(true), Guid("95c3c818-bdcf-4ec9-a122-1ad51fd20675")]
    public class HTMLDocument : IDisposable, NativeMethods.IOleClientSite, NativeMethods.IDocHostUIHandler
    {
        #region private fields
        NativeMethods.IHTMLDocument2    _doc;
        bool                            _fileChanged;
        bool                            _hhCtrlPassivated;
        int                             _paramCount;
        /// <summary>
        /// Captures the text inside url(...), allowing optional single quotes, so a style value
        /// such as url('img/a.gif') yields the part between the brackets.
        /// </summary>
        Regex                           _urlInStyleRegex = new Regex("\\s*url\\s*\\(\\s*'*\\s*(?<url>.{1,}?)\\s*'*\\s*\\)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        private const int S_OK = 0;
        private const int S_FALSE = 1;
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        #endregion

        #region ** ambient properties
        /// <summary>
        /// Download control flags: no scripts, no Java, no ActiveX controls, download only.
        /// </summary>
        [DispId(-5512)]
        public uint AMBIENT_DLCONTROL
        {
            // 3968 is 0xF80, the sum of the download-control flags listed in the summary; the
            // engine queries it through the DispId.
            get {return 3968u;}
        }
        /// <summary>
        /// Reports that the document is not in user mode.
        /// </summary>
        [DispId(-709)]
        public bool AMBIENT_USERMODE
        {
            get {return false;}
        }
        #endregion

        #region ** IDisposable
        void IDisposable.Dispose()
        {
            // The document may be a managed object rather than a COM one.
            if(_doc != null && Marshal.IsComObject(_doc))
                Marshal.ReleaseComObject(_doc);
            _doc = null;
        }
        #endregion

        #region ** IOleClientSite
        int NativeMethods.IOleClientSite.SaveObject()
        {
            return S_OK;
        }
        int NativeMethods.IOleClientSite.GetMoniker(int dwAssign, int dwWhichMoniker, out object ppmk)
        {
            ppmk = null;
            return E_NOTIMPL;
        }
        int NativeMethods.IOleClientSite.GetContainer(out NativeMethods.IOleContainer ppContainer)
        {
            ppContainer = null;
            return E_NOTIMPL;
        }
        int NativeMethods.IOleClientSite.ShowObject()
        {
            return S_OK;
        }
        int NativeMethods.IOleClientSite.OnShowWindow(int fShow)
        {
            return S_OK;
        }
        int NativeMethods.IOleClientSite.RequestNewObjectLayout()
        {
            return S_OK;
        }
        #endregion

        #region ** IDocHostUIHandler
        int NativeMethods.IDocHostUIHandler.ShowContextMenu(int dwID, NativeMethods.POINT pt, object pcmdtReserved, object pdispReserved)
        {
            return S_OK;
        }
        int NativeMethods.IDocHostUIHandler.GetHostInfo(NativeMethods.DOCHOSTUIINFO info)
        {
            return S_OK;
        }
        int NativeMethods.IDocHostUIHandler.EnableModeless(bool fEnable)
        {
            return S_OK;
        }
        int NativeMethods.IDocHostUIHandler.ShowUI(int dwID, NativeMethods.IOleInPlaceActiveObject activeObject, NativeMethods.IOleCommandTarget commandTarget, NativeMethods.IOleInPlaceFrame frame, NativeMethods.IOleInPlaceUIWindow doc)
        {
            return S_OK;
        }
        int NativeMethods.IDocHostUIHandler.HideUI()
        {
            return S_OK;
        }
        int NativeMethods.IDocHostUIHandler.UpdateUI()
        {
            return S_OK;
        }
        int NativeMethods.IDocHostUIHandler.OnDocWindowActivate(bool fActivate)
        {
            return E_NOTIMPL;
        }
        int NativeMethods.IDocHostUIHandler.OnFrameWindowActivate(bool fActivate)
        {
            return E_NOTIMPL;
        }
        int NativeMethods.IDocHostUIHandler.ResizeBorder(NativeMethods.COMRECT rect, NativeMethods.IOleInPlaceUIWindow doc, bool fFrameWindow)
        {
            return E_NOTIMPL;
        }
        int NativeMethods.IDocHostUIHandler.GetOptionKeyPath(out string pbstrKey, int dw)
        {
            pbstrKey = null;
            return S_OK;
        }
        int NativeMethods.IDocHostUIHandler.GetDropTarget(NativeMethods.IOleDropTarget pDropTarget, out NativeMethods.IOleDropTarget ppDropTarget)
        {
            ppDropTarget = null;
            return E_NOTIMPL;
        }
        int NativeMethods.IDocHostUIHandler.GetExternal(out object ppDispatch)
        {
            ppDispatch = null;
            return E_NOTIMPL;
        }
        int NativeMethods.IDocHostUIHandler.TranslateAccelerator(NativeMethods.COMMSG msg, ref Guid group, int nCmdID)
        {
            return S_FALSE;
        }
        int NativeMethods.IDocHostUIHandler.TranslateUrl(int dwTranslate, string strURLIn, out string pstrURLOut)
        {
            pstrURLOut = null;
            return E_NOTIMPL;
        }
        int NativeMethods.IDocHostUIHandler.FilterDataObject(NativeMethods.IOleDataObject pDO, out NativeMethods.IOleDataObject ppDORet)
        {
            ppDORet = null;
            return E_NOTIMPL;
        }
        #endregion

        #region ** ctor
        /// <summary>
        /// Initializes an insance of the <see cref="HTMLDocument"/> class.
        /// </summary>
        /// <param name="fileName">Path to the HTML</param>
        /// <param name="suppressSitemap">If true all Site Map elements are removed</param>
        /// <param name="nonUniqueParams">If true all nonunique object parameters are 
        /// renamed to make them unique</param>
        /// <param name="passivateHHCtrl">I true, HTML Help ActiveX control and weird type attribute will be renamed
        /// to make them inactive in Visual Studio</param>
        /// <param name="changeFileInPlace">If true updates made in object, parameters and "HTML Help :' ActiveX control are made in original file, 
        /// not in temporary one.</param>
        public HTMLDocument(string fileName, 
                            bool suppressSitemap, 
                            bool nonUniqueParams, 
                            bool passivateHHCtrl,
                            bool changeFileInPlace)
        {
            try
            {
                if (!File.Exists(fileName))
                    return;
                string tmpFile = String.Empty;
                // A temporary or rewritten copy is only produced when one of the text rewrites is
                // requested; otherwise the original file is loaded as is.
                if(suppressSitemap || nonUniqueParams || passivateHHCtrl)
                {
                    //Read document in memory
                    if(changeFileInPlace)
                        tmpFile = fileName;
                    else
                        tmpFile = Path.GetTempFileName();

                    // The page is read with the system ANSI code page, and the cleaned text is
                    // written back with the same encoding unless sitemap suppression switched it
                    // to UTF-8.
                    StreamReader sr = new StreamReader(fileName, Encoding.Default);
                    string text;
                    try
                        {text = sr.ReadToEnd();}
                    finally
                        {sr.Close();}
                    if(suppressSitemap)
                    {
                        // Removing the type attribute stops the engine from treating sitemap
                        // objects as sitemap data, while leaving the rest of the tag in place.
                        text = Regex.Replace(text, "type\\s*=\\s*\"text/sitemap\"", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        text = Regex.Replace(text, "type\\s*=\\s*\"text/site properties\"", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    }
                    if(nonUniqueParams)
                    {
                        // Reset before the object pass; the evaluators set it whenever a
                        // replacement is made, so an in-place file is only rewritten when
                        // something changed.
                        _fileChanged = false;
                        MatchEvaluator me = new MatchEvaluator(MatchObjectEvaluator);
                        // Lazy matching pairs each opening object tag with the nearest closing
                        // tag, so every object block is processed separately.
                        Regex re = new Regex("<\\s*object.{1,}?>.{1,}?</\\s*object\\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        text = re.Replace(text, me);
                    }
                    if (passivateHHCtrl)
                    {
                        MatchEvaluator me;
                        Regex re;

                        // #3.1: All HTML Help 'ActiveX control definitions' have a <param> for this control 'hidden'
                        // in the 'classid' attribute: classid="clsid:ADB880A6-D8FF-11CF-9377-00AA003B7A11".
                        // We 'mark' this definition temporarily as inactive by renaming the 'classid' attribute to
                        // 'bogusclsid'.
                        re = new Regex("classid\\s*=\\s*\"clsid\\s*:", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        me = new MatchEvaluator(PassivateHHCtrlEvaluator);
                        text = re.Replace(text, me);

                        // #3.2: Another way that a control may be 'hidden' is inside a HTML Help 'Key-Value object':
                        // <param name="Item1" value="&lt;OBJECT classid='clsid:ADB880A6-D8FF-11CF-9377-00AA003B7A11' 
                        //    type=&quot;appli[...]&quot; width=500 height=320&gt;\r\n&lt;param name=width value=500&gt;\r\n&lt;param 
                        //    name=height value=320&gt;\r\n&lt;param name=Command value=ShortCut&gt;\r\n&lt;param 
                        //    name=Button value='Text:Hide Show'&gt;
                        // So we also 'disguise' these in another way by renaming the value of the 'type' parameter
                        // to "bogustype". It is searched case-insensitive, so it will also be converted when
                        // the 2nd parameter contains 'Type' instead of 'type' (as above).
                        re = new Regex("type\\s*=\\s*\"application/x-oleobject\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        me = new MatchEvaluator(PassivateTypeXOleObjectEvaluator);
                        text = re.Replace(text, me);
                    }

                    // Flush changes to the file only when changes were actually made
                    // to speed things up.
                    if (!changeFileInPlace || _fileChanged || suppressSitemap)
                    {
                        Stream stream = File.Open(tmpFile, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(stream, suppressSitemap ? Encoding.UTF8 : Encoding.Default);
                        try
                            {sw.Write(text);}
                        finally
                            {sw.Close();}
                    }

                }
                //Load document into mshtml.dll
                _doc = (NativeMethods.IHTMLDocument2)new NativeMethods.HTMLDocument();
                NativeMethods.IOleObject obj = (NativeMethods.IOleObject)_doc;
                // The client site must be set before loading so the engine reads the ambient
                // properties above and does not run scripts or controls.
                obj.SetClientSite(this);
                UCOMIPersistFile pf = (UCOMIPersistFile)_doc;
                pf.Load(tmpFile.Length > 0 ? tmpFile : fileName, 0);
                bool complete = true;
                int tick = 0;
                // Loading is asynchronous; this polls every 100 ms and gives up after about 200
                // ticks, roughly 20 seconds, leaving the document disposed.
                while(String.Compare(_doc.GetReadyState(), "complete", true) != 0)
                {
                    System.Threading.Thread.Sleep(100);
                    // DoEvents pumps messages, which the engine needs in order to finish loading
                    // on this thread.
                    Application.DoEvents();
                    if(tick++ > 200)
                    {
                        complete = false;
                        break;
                    }
                }
                // The temporary copy is only needed during loading; a file changed in place is
                // never deleted.
                if(tmpFile.Length > 0 && tmpFile != fileName)
                    File.Delete(tmpFile);
                //Clean in case of failure
                if(!complete)
                    ((IDisposable)this).Dispose();
            }
            catch{((IDisposable)this).Dispose();}
        }
        #endregion

        #region ** public
        /// <summary>
        /// Saves the current file to the specified path
        /// </summary>
        /// <param name="filePath">Path to save</param>
        public virtual void SaveFile(string filePath)
        {
            SaveFile(filePath, true);
        }
        /// <summary>
        /// Saves the current file to the specified path optionally ignoring exceptions
        /// </summary>
        /// <param name="filePath">Path to save</param>
        /// <param name="ignoreException">Flag whether ignore exceptions or not</param>
        protected void SaveFile(string filePath, bool ignoreException)
        {
            if (_doc == null)
                return;
            //Save html data in ansi
            UCOMIPersistFile pf = (UCOMIPersistFile)_doc;
            // The engine writes the file first; the text is then read back and post-processed on
            // disk.
            pf.Save(filePath, false);
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(filePath, Encoding.Default);
                string text = reader.ReadToEnd();
                reader.Close();
                reader = null;
                // The bogus names introduced before loading are turned back into the real
                // attribute names, so the saved page activates the help control again.
                if (_hhCtrlPassivated)
                {
                    // Restore HTML Help ActiveX control and 'type="application/x-oleobject"' attributes
                    // to make them active again in the resulting 'project.htm'.
                    text = Regex.Replace(text, "bogusclsid\\s*:", "clsid:", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    text = Regex.Replace(text, "bogustype\\s*=", "type=", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }

                // Any existing meta tag declaring a charset is replaced with one naming the system
                // ANSI code page, matching the encoding WriteFile uses.
                Regex re = new Regex("<META\\s*[^>]{1,}content\\s*=\\s*\"[^>]{1,}charset\\s*=[^;\"]{1,}[;\"][^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                Match m = re.Match(text);
                if(m.Success)
                {
                    //Replace charset with ansi
                    text = re.Replace(text, "<META http-equiv=\"Content-Type\" content=\"text/html; charset=" + 
                        Encoding.Default.WebName + "\">");
                }
                WriteFile(filePath, text);
            }
            catch(Exception ex){if(!ignoreException)throw new Exception(ex.Message);}
            finally
            {
                if(reader != null)
                    reader.Close();
            }
        }
        /// <summary>
        /// Writes HTML to the specified file optionally ignoring exceptions
        /// </summary>
        /// <param name="filePath">Path to write</param>
        /// <param name="htmlText">HTML to write</param>
        protected virtual void WriteFile(string filePath, string htmlText)
        {
            StreamWriter sw = null;
            try
            {
                // FileMode.Create truncates an existing file, so the whole text is always
                // rewritten.
                Stream stream = File.Open(filePath, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(stream, Encoding.Default);
                sw.Write(htmlText);
            }
            catch{}
            finally
            {
                if(sw != null)
                    sw.Close();
            }
        }
        #endregion

        #region ** internal
        /// <summary>
        /// Gets specified attribute in the element
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        internal object GetAttribute(NativeMethods.IHTMLElement elem, string attrName)
        {
            try
            {
                object[] val = new object[1];
                elem.GetAttribute(attrName, 0, val);
                object v = val[0];
                // A missing attribute can come back as DBNull, which is mapped to null so callers
                // need only one check.
                if(v is DBNull)
                    v = null;
                return v;
            }
            catch {return null;}
        }
        /// <summary>
        /// Removes an element from the document
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="deep"></param>
        internal void DeleteElement(NativeMethods.IHTMLElement elem, bool deep)
        {
            NativeMethods.IHTMLDOMNode node = elem as NativeMethods.IHTMLDOMNode;
            if(node != null)
                node.RemoveNode(deep);
        }
        /// <summary>
        /// Adds default "Content-Type" charset with ansi value if it's not specified already
        /// </summary>
        /// <returns></returns>
        internal bool AddDefaultCharset()
        {
            //Search all meta tags for Content-Type tag and look for charset
            bool found = false;
            NativeMethods.IHTMLElementCollection all = _doc.GetAll().Tags("meta") as NativeMethods.IHTMLElementCollection;
            if(all != null)
            {
                for(int i = 0; i < all.GetLength(); i ++)
                {
                    // Content-Type is matched case-insensitively, and any content containing
                    // "charset" counts as present.
                    NativeMethods.IHTMLMetaElement meta = (NativeMethods.IHTMLMetaElement)all.Item(i, i);
                    string metaEquiv = meta.GetHttpEquiv();
                    if(metaEquiv != null && string.Compare(metaEquiv, "Content-Type", true) == 0)
                    {
                        string content = meta.GetContent();
                        if(content != null)
                        {
                            content = content.ToLower();
                            if(content.IndexOf("charset") != -1)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                }
            }
            if(!found)
            {
                // Without a head element nothing is inserted and false is returned.
                NativeMethods.IHTMLElementCollection all2 = _doc.GetAll().Tags("head") as NativeMethods.IHTMLElementCollection;
                if(all2 != null && all2.GetLength() > 0)
                {
                    NativeMethods.IHTMLElement head = (NativeMethods.IHTMLElement)all2.Item(0, 0);
                    // Inserting at afterBegin puts the meta tag first in the head, before anything
                    // that depends on the encoding.
                    head.InsertAdjacentHTML("afterBegin", "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=" +
                        Encoding.Default.WebName + "\">");
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Adds default style sheet if it's not already added
        /// </summary>
        /// <param name="path"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        internal bool AddStyleSheet(string path, string title)
        {
            //Search style sheet
            NativeMethods.IHTMLStyleSheet sheet = FindStyleSheet(title);
            if(sheet != null)
            {
                //Modify path if necessary
                if(sheet.GetHref() != path)
                {
                    sheet.SetHref(path);
                    return true;
                }
                return false;
            }
            //Create one
            sheet = _doc.CreateStyleSheet(path, -1);
            sheet.SetTitle(title);
            return true;
        }
        /// <summary>
        /// Find style sheet with the specified title
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        internal NativeMethods.IHTMLStyleSheet FindStyleSheet(string title)
        {
            NativeMethods.IHTMLStyleSheetsCollection sheets = _doc.GetStyleSheets();
            for(int i = 0; i < sheets.GetLength(); i ++)
            {
                object idx = i;
                NativeMethods.IHTMLStyleSheet sheet = sheets.Item(ref idx) as NativeMethods.IHTMLStyleSheet;
                // The title is compared against a fixed name, not the argument passed in.
                if(sheet != null && String.Compare(sheet.GetTitle(), "_d2hDefaultCSS", true) == 0)
                    return sheet;
            }
            return null;
        }
        /// <summary>
        /// Makes all paths in the element relative start from the next sibling of the elem
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="fileDir"></param>
        internal void MakePathsRelativeAfterEnd(NativeMethods.IHTMLElement elem, string fileDir)
        {
            NativeMethods.IHTMLDOMNode node = elem as NativeMethods.IHTMLDOMNode;
            NativeMethods.IHTMLElement elem2 = node.GetNextSibling() as NativeMethods.IHTMLElement;
            if(elem2 != null)
                MakePathsRelative(elem2, fileDir);
        }
        /// <summary>
        /// Makes all paths in the element relative from the specified dir
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="fileDir"></param>
        internal void MakePathsRelative(NativeMethods.IHTMLElement elem, string fileDir)
        {
            MakePathsRelative(elem, fileDir, String.Empty);
        }
        /// <summary>
        /// Makes all paths in the element relative from the specified dir
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="fileDir"></param>
        /// <param name="originalDir"></param>
        internal void MakePathsRelative(NativeMethods.IHTMLElement elem, string fileDir, string originalDir)
        {
            // The prefix is the path of originalDir relative to fileDir; with an empty originalDir
            // the style attributes below are left alone.
            string origDir = CHMProject.GetRelativePath(originalDir, fileDir);
            NativeMethods.IHTMLElementCollection all = elem.GetAll() as NativeMethods.IHTMLElementCollection;
            if(all == null)
                return;
            for(int i = 0; i < all.GetLength(); i ++)
            {
                NativeMethods.IHTMLElement child = all.Item(i, i) as NativeMethods.IHTMLElement;
                if(child != null)
                {
                    // TagsWithUriAttribute is a two-column table: tag name in column 0, the
                    // attribute holding its URI in column 1; only the first matching row is used.
                    int l = Const.TagsWithUriAttribute.GetLength(0);
                    for(int j = 0; j < l; j ++)
                    {
                        if(String.Compare(child.GetTagName(), Const.TagsWithUriAttribute[j, 0], true) == 0)
                        {
                            MakePathRelative(child, Const.TagsWithUriAttribute[j, 1], fileDir, origDir);
                            break;
                        }
                    }
                    if(origDir.Length > 0) //We need to do it only if prefix is non empty
                    {
                        NativeMethods.IHTMLStyle elStyle = child.GetStyle();
                        if(elStyle != null)
                        {
                            for(int j = 0; j < Const.UriStyleAttributes.Length; j ++) //Try to find in each attribute
                                MakePathRelative(elStyle, Const.UriStyleAttributes[j], origDir);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Makes the path in the specified attribute in the specified element 
        /// relative from the specified dir
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="attrName"></param>
        /// <param name="fileDir"></param>
        /// <param name="prefixDir"></param>
        internal void MakePathRelative(NativeMethods.IHTMLElement elem, string attrName, string fileDir, string prefixDir)
        {
            try
            {
                string path = GetAttribute(elem, attrName) as string;
                if(path == null || path.Length == 0)
                    return;
                if(path.ToLower().IndexOf("file:///") != 0)
                    return;
                path = HttpUtility.UrlDecode(path, Encoding.Default);
                int idx;
                string ref1 = String.Empty;
                if((idx = path.IndexOf('#')) != -1)
                {
                    ref1 = path.Substring(idx);
                    path = path.Substring(0, idx);
                }
                path = path.Trim();
                string newPath = CHMProject.GetRelativePath(path, fileDir);
                if(newPath.Length == 0)
                    return;
                if(prefixDir.Length > 0)
                    newPath = Path.Combine(prefixDir, newPath);
                //Make sure the file path has no anchor yet and such file really exists
                if(File.Exists(Path.Combine(fileDir, newPath)))
                    elem.SetAttribute(attrName, newPath + ref1, 0);
            }
            catch{}
        }
        /// <summary>
        /// Makes the path in the specified style attribute relative from the specified dir
        /// </summary>
        /// <param name="style"></param>
        /// <param name="attrName"></param>
        /// <param name="prefixDir"></param>
        internal void MakePathRelative(NativeMethods.IHTMLStyle style, string attrName, string prefixDir)
        {
            try
            {
                string val = style.GetAttribute(attrName, 0) as string;
                if(val == null)
                    return;
                val = val.Trim();
                if(val.Length == 0)
                    return;
                Match mt = _urlInStyleRegex.Match(val);
                if(!mt.Success)
                    return;
                string url = mt.Groups["url"].Captures[0].Value;
                // The prefix is added to whatever url was captured, without checking whether the
                // url is already relative or absolute.
                style.SetAttribute(attrName, "url(" + Path.Combine(prefixDir, url) + ")", 0);
            }
            catch{}
        }
        internal NativeMethods.IHTMLDocument2 Doc {get {return _doc;}}
        internal NativeMethods.IHtmlBodyElement Body {get {return (NativeMethods.IHtmlBodyElement)_doc.GetBody();}}
        #endregion

        #region ** key-value callbacks
        /// <summary>
        /// Callback specifying that all closed object tags will be evaluated by <see cref="MatchParamEvaluator"/>
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        private string MatchObjectEvaluator(Match match)
        {
            string s = match.Value;
            for(int i = 0; i < Const.NonuniqueParamNames.Length; i ++)
            {
                // Numbering restarts for each parameter name within each object block, so the
                // duplicate names get 0, 1, 2 and so on.
                _paramCount = 0;
                Regex re = new Regex("name\\s*=\\s*\"" + Const.NonuniqueParamNames[i], RegexOptions.IgnoreCase | RegexOptions.Singleline);
                MatchEvaluator me = new MatchEvaluator(MatchParamEvaluator);
                s = re.Replace(s, me);
            }
            return s;
        }
        /// <summary>
        /// On each name attribute tries to convert it to unique one
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        private string MatchParamEvaluator(Match match)
        {
            string s = match.Value;
            // Names that already end in a digit are taken as numbered and left alone; an empty
            // match is returned unchanged.
            if(s.Length == 0 || Char.IsDigit(s[s.Length - 1]))
                return s;
            _fileChanged = true;
            // The suffix follows the matched name prefix, e.g. name="Item becomes name="Item0 and
            // then name="Item1.
            return (s + (_paramCount ++).ToString());
        }
        /// <summary>
        /// Converts all <obj> tags with "clsid:" to "bogusclsid:" making the HTML Help control appearing as an error control.
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        private string PassivateHHCtrlEvaluator(Match match)
        {
            _fileChanged = true;
            _hhCtrlPassivated = true;
            // Setting _hhCtrlPassivated makes SaveFile reverse this rename when writing the
            // output.
            return ("classid=\"bogusclsid:");
        }
        /// <summary>
        /// Converts the type attribute of a 'hidden' HTML Key/Value object to "bogustype" to make the
        /// HTML Help control inside appear as an error control.
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        private string PassivateTypeXOleObjectEvaluator(Match match)
        {
            _fileChanged = true;
            _hhCtrlPassivated = true;
            return ("bogustype=\"application/x-oleobject\"");
        }
        #endregion
    }
    #endregion
}
