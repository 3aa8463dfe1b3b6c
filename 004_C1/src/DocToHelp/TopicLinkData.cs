/*
 * Carries a topic link's topic, window, document and bookmark strings, set through properties or
 * unpacked by position from an array passed as object.
 */
using System;

namespace DocToHelp
{
	[System.Runtime.InteropServices.ComVisible(false)]  
	public class TopicLinkData
	{
		private string _topic;
		private string _window;
		private string _document;
		private string _bookmark;
		

		/// <summary>
		/// Leaves every field null, not empty.
		/// </summary>
		public TopicLinkData() {}

		public TopicLinkData(object data)
		{
			Array arr = data as Array;

			int count = arr.GetLength(0);

			// Each field is read only if its position exists, so a two-element array sets topic
			// and window and leaves document and bookmark null.
			if (count > 0)
				_topic = (string)arr.GetValue(0);
			
			if (count > 1)
				_window = (string)arr.GetValue(1);

			if (count > 2)
				_document = (string)arr.GetValue(2);

			if (count > 3)
				_bookmark = (string)arr.GetValue(3);
		}

		#region Properties
		public string Topic
		{
			get {return _topic;}
			set {_topic = value;}
		}

		public string Window
		{
			get {return _window;}
			set {_window = value;}
		}

		public string Document
		{
			get {return _document;}
			set {_document = value;}
		}

		public string Bookmark
		{
			get {return _bookmark;}
			set {_bookmark = value;}
		}
		#endregion
	} //end class TopicLinkData
	
} //end namespace DocToHelp
