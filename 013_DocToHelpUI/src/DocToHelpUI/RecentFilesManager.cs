using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace DocToHelpUI
{
	/// <summary>
	/// A project file in the recent files list; a pinned one stays when newer files push the
	/// others out.
	/// </summary>
	public class PinnableFile
	{
		private string _fileName;
		private bool _pinned;

		public PinnableFile(string fileName, bool pinned)
		{
			_fileName = fileName;
			_pinned = pinned;
		}

		public string FileName { get { return _fileName; } }

		public bool Pinned
		{
			get { return _pinned; }
			set { _pinned = value; }
		}
	}

	/// <summary>
	/// The recent project files, newest first, at most MaxCount of them; pinned ones are never dropped,
	/// so there are more only when more are pinned.
	/// The list is kept in the settings as one string: a line per file, "1|" or "0|" (pinned or
	/// not) before its path.
	/// </summary>
	public class RecentFilesManager : IEnumerable<PinnableFile>
	{
		private List<PinnableFile> _files = new List<PinnableFile>();
		private int _maxCount;

		/// <summary>
		/// Raised when a file is added or removed.
		/// </summary>
		public event EventHandler RecentFilesChanged;

		public RecentFilesManager(int maxCount)
		{
			_maxCount = maxCount;
		}

		public int Count { get { return _files.Count; } }

		public PinnableFile this[int index] { get { return _files[index]; } }

		/// <summary>
		/// Puts the file first (keeping its pin when it was listed already) and drops the oldest
		/// unpinned files beyond the maximum.
		/// </summary>
		public void AddFile(string fileName)
		{
			int index = IndexOf(fileName);
			bool pinned = index >= 0 && _files[index].Pinned;
			if (index >= 0)
				_files.RemoveAt(index);
			_files.Insert(0, new PinnableFile(fileName, pinned));
			for (int i = _files.Count - 1; i >= 0 && _files.Count > _maxCount; i--)
				if (!_files[i].Pinned)
					_files.RemoveAt(i);
			OnRecentFilesChanged();
		}

		public void RemoveFile(string fileName)
		{
			int index = IndexOf(fileName);
			if (index < 0)
				return;
			_files.RemoveAt(index);
			OnRecentFilesChanged();
		}

		public void RemoveFile(PinnableFile file)
		{
			if (_files.Remove(file))
				OnRecentFilesChanged();
		}

		public string SaveToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (PinnableFile file in _files)
				sb.Append(file.Pinned ? "1|" : "0|").Append(file.FileName).Append('\n');
			return sb.ToString();
		}

		/// <summary>
		/// Replaces the list with the one the string holds; raiseEvent tells whether
		/// RecentFilesChanged is raised.
		/// </summary>
		public void LoadFromString(string value, bool raiseEvent)
		{
			_files.Clear();
			foreach (string line in (value ?? string.Empty).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int bar = line.IndexOf('|');
				string fileName = bar == 1 ? line.Substring(2) : line;
				if (fileName.Length > 0 && IndexOf(fileName) < 0)
					_files.Add(new PinnableFile(fileName, bar == 1 && line[0] == '1'));
			}
			if (raiseEvent)
				OnRecentFilesChanged();
		}

		public IEnumerator<PinnableFile> GetEnumerator()
		{
			return _files.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _files.GetEnumerator();
		}

		private int IndexOf(string fileName)
		{
			return _files.FindIndex(delegate(PinnableFile file) { return string.Compare(file.FileName, fileName, true) == 0; });
		}

		private void OnRecentFilesChanged()
		{
			if (RecentFilesChanged != null)
				RecentFilesChanged(this, EventArgs.Empty);
		}
	}
}
