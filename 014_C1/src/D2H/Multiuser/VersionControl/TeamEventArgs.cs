using System.ComponentModel;

namespace C1.D2H.Multiuser.VersionControl
{
	/*Custom eventhandler to support action on pre/post check-in/out*/
	public class TeamEventArgs : CancelEventArgs
	{
		bool _hasChanges = false;
		bool _needReload = false;
		string[] _files;
		TeamCommand _command;

        /// <summary>
        /// A single path is wrapped in a one-element array.
        /// </summary>
        public TeamEventArgs(string filePath, TeamCommand command)
            : this(new string[] { filePath }, command)
        {
        }

        /// <summary>
        /// Files stays null and Command keeps its default value, so users of this form must allow
        /// for null Files.
        /// </summary>
        public TeamEventArgs()
        {
            _files = null;
        }

		public TeamEventArgs(string[] files, TeamCommand command)
		{
			_files = files;
			_command = command;
		}
		//Specify what action we want. For example, to upgrade the project
		public TeamCommand Command
		{
			get
			{
				return _command;
			}
			set
			{
				_command = value;
			}
		}
		/// <summary>
		/// There is no setter, but the stored array itself is returned, so its elements can still
		/// be changed.
		/// </summary>
		public string[] Files
		{
			get
			{
				return _files;
			}
		}

		//Does the operation change local files ?
		public bool HasChanges
		{
			get
			{
				return _hasChanges;
			}
			set
			{
				_hasChanges = value;
			}
		}

		//Does the project have to be reloaded after this operation
		public bool NeedReload
		{
			get
			{
				return _needReload;
			}
			set
			{
				_needReload = value;
			}
		}
	}
}
