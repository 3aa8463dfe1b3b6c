/*
 * Holds two data records, one for hotspots and one for topic footers. HotspotInfo is built from a
 * topic XML id, a genuine XML id, a style name and text. Its numeric topic and style ids start at
 * -1, and code outside the assembly can only read them, because they change only through the
 * internal SetTopicId and SetStyleId. TopicFooter pairs a topic id with footer HTML and gets its
 * XML id later through an internal setter.
 */
namespace C1.D2H.XmlSource
{
	public class HotspotInfo
	{
		private string		_topicXmlId;
        private string      _topicGenuineXmlId;
        private int         _topicId = -1;
        private string	    _styleName;
		private int			_styleId = -1;
		private string		_text;
		/// <summary>
		/// Stays null until a caller assigns the HtmlCode property.
		/// </summary>
		private string      _htmlCode = null;
		private int         _link = -1; //-1 - no link, >=0 is valid link/pin

		public HotspotInfo(string topicXmlId, string topicGenuineXmlId, string styleName, string text)
		{
			_topicXmlId		    = topicXmlId;
            _topicGenuineXmlId  = topicGenuineXmlId;
            _styleName		    = styleName;
			_text			    = text;
        }

        public string StyleName 
		{
			get	{ return _styleName; }
		}

		public int StyleId
		{
			get	{ return _styleId; }
		}

		public string TopicXmlId
		{
			get	{ return _topicXmlId; }
		}

        public string TopicGenuineXmlId
        {
            get { return _topicGenuineXmlId; }
        }

        public int TopicId
		{
			get	{ return _topicId; }
		}

		public string Text
		{
			get	{ return this._text; }
			set	{ this._text = value; }
		}

		public string HtmlCode
		{
			get	{ return this._htmlCode; }
			set	{ this._htmlCode = value; }
		}

		public int Link
		{
			get	{ return this._link; }
			set	{ this._link = value; }
		}

		internal void SetTopicId(int topicId)
		{
			_topicId = topicId;
		}

		internal void SetStyleId(int styleId)
		{
			_styleId = styleId;
		}
	}

    public struct TopicFooter
    {
        private int _topicId;
        private string _topicXmlid;
        
        private string _footerHtml;

        public TopicFooter(int topicId, string footerHtml)
        {
            _topicId = topicId;
            _footerHtml = footerHtml;
            // Starts as empty rather than null, so TopicXmlid returns a string even before the
            // setter runs. A default(TopicFooter) still holds null here and 0 as the id.
            _topicXmlid = string.Empty;
        }

        public string TopicXmlid 
        { 
            get { return _topicXmlid; }
            internal set 
            { 
                _topicXmlid = value;
            }
        
        }
        public int TopicId { get { return _topicId; } }
        public string FooterHtml { get { return _footerHtml; } }
    }


}
