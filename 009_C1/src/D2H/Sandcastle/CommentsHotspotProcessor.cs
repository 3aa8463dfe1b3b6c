/*
 * Collects the styled span elements found in each assembly's XML comment file as hotspot records,
 * and later replaces each span with the compiled HTML held in its record. The public GetHotspots
 * must run first: it stores the assemblies and builds the hotspot array in file order, then in
 * document order within each file. OnHotspotsCompiled then walks the same files in the same order.
 * It matches each span to its record purely by position, using a running offset shared across
 * files, so the files must not change between the two calls. Rewritten files are saved beside the
 * originals under another extension, and the assembly entry is pointed at the new path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Collections;
using C1.D2H.XmlSource;

namespace C1.D2H.Sandcastle
{
    internal class CommentsHotspotProcessor
    {
        private const string CompiledCommentsExtension = ".xmlc";
        private const string SpanTagXPath = ".//span";
        /// <summary>
        /// Set by the public GetHotspots and reused by OnHotspotsCompiled, which also rewrites each
        /// entry's CommentFile.
        /// </summary>
        private Generation.AssemblyEntry[] _assemblies;
        private HotspotInfo[] _hotspots;
        /// <summary>
        /// Index into _hotspots of the first record for the next comment file; reset to zero at the
        /// start of OnHotspotsCompiled.
        /// </summary>
        private int _hotspotOffset;
        public CommentsHotspotProcessor()
		{
		}
        private void GetHotspots(string commentFile, List<HotspotInfo> hotspots, Dictionary<string, string> xmlIdByTocId)
        {
            if (string.IsNullOrEmpty(commentFile) || (!File.Exists(commentFile)))
                return;
            XmlDocument commentsXmlFile = new XmlDocument();
            commentsXmlFile.Load(commentFile);
            foreach (XmlElement member in commentsXmlFile.SelectNodes("//member"))
            {
                string memberName = member.GetAttribute("name");
                string tocId = memberName;
                // A member whose name is a key of the inverted map gets the mapped id; any other
                // member keeps its own name as the id.
                if (tocId != null && xmlIdByTocId.ContainsKey(tocId))
                    tocId = xmlIdByTocId[tocId];
                foreach (XmlElement hotSpot in member.SelectNodes(SpanTagXPath))
                {
                    HotspotInfo spot = new HotspotInfo(tocId, memberName, hotSpot.GetAttribute("style"), hotSpot.InnerText);
                    hotspots.Add(spot);
                }
            }
        }

        private void ModifyCommentFile(ref string commentFile)
        {
            if (string.IsNullOrEmpty(commentFile) || (!File.Exists(commentFile)))
                return;
            if (_hotspots == null || _hotspots.Length == 0)
                return;

            XmlDocument commentsXmlFile = new XmlDocument();
            commentsXmlFile.Load(commentFile);
            // Records for this file start where the previous file's records ended, because spans
            // are matched to records only by position.
            int hotSpotCounter = _hotspotOffset;
            bool xmlChanged = false;
            foreach (XmlElement member in commentsXmlFile.SelectNodes("//member"))
            {
                foreach (XmlElement hotSpot in member.SelectNodes(SpanTagXPath))
                {
                    HotspotInfo spot = _hotspots[hotSpotCounter];
                    XmlNode node = null;
                    string htmlCode = spot.HtmlCode;
                    if (!string.IsNullOrEmpty(htmlCode))
                    {
                        try
                        {
                            XmlTextReader xmlSpot = new XmlTextReader(new StringReader(htmlCode));
                            xmlSpot.Read();
                            string nodeName = xmlSpot.Name;
                            // An opening tag such as <b style="x"> gets a closing tag named after
                            // the first element read, giving <b style="x"></b>, so ReadNode can
                            // parse a whole element; a self-closing tag is left as it is.
                            if (!htmlCode.EndsWith("/>"))
                                htmlCode += "</" + nodeName + ">";
                            xmlSpot = new XmlTextReader(new StringReader(htmlCode));
                            node = commentsXmlFile.ReadNode(xmlSpot);
                            node.InnerText = spot.Text;
                            xmlSpot.Close();
                        }
                        catch (Exception) { }
                    }
                    if (node != null)
                    {
                        // The replacement is inserted before the span is removed, since
                        // hotSpot.ParentNode is needed for both calls.
                        hotSpot.ParentNode.InsertAfter(node, hotSpot);
                        hotSpot.ParentNode.RemoveChild(hotSpot);
                        xmlChanged = true;
                    }
                    hotSpotCounter++;
                    if (_hotspots.Length < hotSpotCounter)
                        break;
                }
            }
            _hotspotOffset = hotSpotCounter;

            if (xmlChanged)
            {
                // Only changed files are saved, to the same path with the .xmlc extension; the ref
                // parameter hands the new path back to the caller.
                commentFile = Path.ChangeExtension(commentFile, CompiledCommentsExtension);
                commentsXmlFile.Save(commentFile);
            }
        }

        public HotspotInfo[] GetHotspots(
            Generation.AssemblyEntry[] assemblies, 
            Hashtable tocIdByXmlId)
        {

            // Stored before the checks, so OnHotspotsCompiled sees whatever array was passed in.
            this._assemblies = assemblies;
            if (assemblies == null || assemblies.Length == 0)
                return null;
            if (tocIdByXmlId == null)
                return null;
            // Inverts the hashtable so each string value maps to its key; non-string values are
            // skipped, and when several keys share a value, the one enumerated first wins.
            Dictionary<string, string> xmlIdByTocId = new Dictionary<string, string>(tocIdByXmlId.Count);
            foreach (DictionaryEntry de in tocIdByXmlId)
            {
                string key = de.Key as string;
                string value = de.Value as string;
                if ((value != null) && (!xmlIdByTocId.ContainsKey(value)))
                    xmlIdByTocId.Add(value, key);
            }

            List<HotspotInfo> hotspots = new List<HotspotInfo>();
            for (int i = 0; i < _assemblies.Length; i++)
            {
                GetHotspots(assemblies[i].CommentFile, hotspots, xmlIdByTocId);
            }
            _hotspots = hotspots.ToArray();
            return _hotspots;
        
        }

        /// <summary>
        /// Must follow the public GetHotspots; without stored hotspots, every file is left
        /// unchanged.
        /// </summary>
        public void OnHotspotsCompiled()
        {
            if (_assemblies == null || _assemblies.Length == 0)
                return;
            _hotspotOffset = 0;
            for (int i = 0; i < _assemblies.Length; i++)
            {
                string commentFile = _assemblies[i].CommentFile;
                ModifyCommentFile(ref commentFile);
                _assemblies[i].CommentFile = commentFile;
            }
        }
        public HotspotInfo[] HotSpots
        {
            get
            {
                return _hotspots;
            }
        }
    }
}
