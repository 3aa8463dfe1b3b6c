using System.Xml;
using System.Collections.Generic;			// List<>
using System.Collections.Specialized;		// StringDictionary
using System.Reflection;					// Assembly
using System.IO;							// Stream
using System.Diagnostics;					// StackFrame
using System.Text;							// StringBuilder

using C1.Util.IO;

namespace C1.D2H.XmlSource
{
	/// <summary>
	/// Specify arguments to modifying topics.
	/// </summary>
	public abstract class TopicModifyArg
	{
		#region Private fields
		/// <summary>
		/// Both values are set once by the internal constructor and are read-only afterwards.
		/// </summary>
		string _topicXmlId;
		string _topicUrl;
		#endregion

		#region Constructors
		internal TopicModifyArg(string topicXmlId, string topicUrl)
        {
			_topicXmlId = topicXmlId;
			_topicUrl = topicUrl;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets the topic Xml ID.
		/// </summary>
		public string TopicXmlId
		{
			get
			{
				return _topicXmlId;
			}
		}

		/// <summary>
		/// Gets the URL of the topic.
		/// </summary>
		public string TopicUrl
		{
			get
			{
				return _topicUrl;
			}
		}
		#endregion
	}
}
