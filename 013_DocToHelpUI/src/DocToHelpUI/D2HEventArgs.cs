using System;

namespace DocToHelpUI
{
	/// <summary>
	/// A document an event is about, such as the new default or target style sheet.
	/// </summary>
	public class DocumentEventArgs : EventArgs
	{
		private D2HDocument _document;

		public DocumentEventArgs(D2HDocument document)
		{
			_document = document;
		}

		public D2HDocument Document
		{
			get { return _document; }
		}
	}

	/// <summary>
	/// The topics whose properties, index entries or relations changed.
	/// </summary>
	public class TopicEventArgs : EventArgs
	{
		private D2HTopic[] _topics;

		public TopicEventArgs(D2HTopic[] topics)
		{
			_topics = topics;
		}

		public D2HTopic[] Topics
		{
			get { return _topics; }
		}
	}

	/// <summary>
	/// The index groups or keywords that were added, renamed, deleted or given other topics.
	/// </summary>
	public class IndexEventArgs : EventArgs
	{
		private D2HGroup[] _groups;

		public IndexEventArgs(D2HGroup[] groups)
		{
			_groups = groups;
		}

		public D2HGroup[] Groups
		{
			get { return _groups; }
		}
	}

	/// <summary>
	/// The target an event is about, such as the one just built.
	/// </summary>
	public class TargetEventArgs : EventArgs
	{
		private D2HTarget _target;

		public TargetEventArgs(D2HTarget target)
		{
			_target = target;
		}

		public D2HTarget Target
		{
			get { return _target; }
		}
	}
}
