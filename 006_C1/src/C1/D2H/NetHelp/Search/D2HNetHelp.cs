using System;

namespace C1.D2H.NetHelp.Search
{
    /// <summary>
    /// Describes a topic
    /// </summary>
    public class TopicDescriptor
    {
        /// <summary>
        /// Topic ID
        /// </summary>
        public int    Id;

        /// <summary>
        /// Topic URL
        /// </summary>
        public string Url;
        /// <summary>
        /// Topic title
        /// </summary>
        public string Title;

        /// <summary>
        /// Id -1 and empty strings mark a descriptor that has not been filled in yet. Url and Title
        /// never start as null.
        /// </summary>
        public TopicDescriptor()
        {
            Id    = -1;
            Url   = String.Empty;
            Title  = String.Empty;
        }

        /// <summary>
        /// Overridden Object.ToString() method. Required
        /// for Ecma iteroperation.
        /// </summary>
        public override string ToString()
        {
            // Writes a two-element array literal, e.g. Url a.htm and Title Intro give
            // ["a.htm","Intro"]. Id is not included.
            return String.Format("[\"{0}\",\"{1}\"]", Escape(Url), Escape(Title));
        }

        private static string Escape(string s)
        {
            return s == null ? s : s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }

    /// <summary>
    /// Semi-internal HME Topic wrapper class to match HME-API 5.0
    /// </summary>
    public class Topic
    {

        private TopicDescriptor _td;

        public C1.D2H.RunTime.NetHelp Platform;

        public TopicDescriptor TopicDescriptor
        {
            get
            {
                // Created on first read, so this getter never returns null.
                if (_td == null)
                {
                    _td = new TopicDescriptor();
                }
                return _td;
            }
        }
        public string Words = String.Empty;
    }
}
