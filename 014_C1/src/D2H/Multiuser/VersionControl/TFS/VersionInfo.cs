/*
 * Each AddChange call appends one record to a list, and every query (GetChangesInfo, ChangeType,
 * GetLock, IsLocked, IsCheckedOutBy) works by scanning that list, with user and workspace names
 * matched case-insensitively. Clear resets every field to its default. CopyTo and CompareTo let a
 * caller keep a snapshot of the state and later check whether it has changed.
 */
using System;
using System.Collections.Generic;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// The team server state of one local item: its versions, this workspace's change and lock,
	/// and the pending changes of every workspace (AddChange), filled by Refresh.
	/// </summary>
	internal class VersionInfo
	{
		/// <summary>
		/// One workspace's pending change on the item.
		/// </summary>
		internal class ChangesInfo
		{
			public string _User;
			public string _Workspace;
			public ChangeType _ChangeType = ChangeType.None;
			public LockLevel _LockLevel = LockLevel.None;
		}

		/// <summary>
		/// Records stay in the order they were added, and duplicates are kept; CompareTo matches
		/// records by position, so the same changes in a different order count as a different
		/// state.
		/// </summary>
		private List<ChangesInfo> _changes = new List<ChangesInfo>();

		public bool IsLatest;
		public bool IsFolder;
		public int VersionLocal;
		public int VersionLatest;
		public bool IsInMyWorkspace;
		public ChangeType MyChange = ChangeType.None;
		public LockLevel MyLock = LockLevel.None;
		public DateTime CheckinDate = DateTime.MinValue;

		public void AddChange(string workspace, string user, PendingChange change)
		{
			ChangesInfo info = new ChangesInfo();
			info._User = user;
			info._Workspace = workspace;
			info._ChangeType = change.ChangeType;
			info._LockLevel = change.LockLevel;
			_changes.Add(info);
		}

		/// <summary>
		/// The change of the given user's workspace; an empty one when it has none.
		/// </summary>
		public ChangesInfo GetChangesInfo(string user, string workspace)
		{
			foreach (ChangesInfo info in _changes)
				if (string.Compare(info._User, user, true) == 0 && string.Compare(info._Workspace, workspace, true) == 0)
					return info;
			// This record for a workspace with no change is not added to the list, so writing to
			// it leaves the state unchanged; its change and lock stay None.
			ChangesInfo none = new ChangesInfo();
			none._User = user;
			none._Workspace = workspace;
			return none;
		}

		public ChangesInfo[] GetChangesInfo()
		{
			return _changes.ToArray();
		}

		/// <summary>
		/// The changes of every workspace together.
		/// </summary>
		public ChangeType ChangeType
		{
			get
			{
				// The change types of all workspaces are ORed together: an Edit in one workspace
				// and a Lock in another give Edit | Lock.
				ChangeType type = ChangeType.None;
				foreach (ChangesInfo info in _changes)
					type |= info._ChangeType;
				return type;
			}
		}

		/// <summary>
		/// The strongest lock on the item and who holds it.
		/// </summary>
		public void GetLock(out LockLevel lockLevel, out string user)
		{
			lockLevel = LockLevel.None;
			user = null;
			// A Checkout lock always replaces what was found before, while a CheckIn lock is taken
			// only while nothing has been found yet. So [CheckIn by A, Checkout by B] gives
			// Checkout by B, and [Checkout by A, CheckIn by B] gives Checkout by A.
			foreach (ChangesInfo info in _changes)
				if (info._LockLevel == LockLevel.Checkout || (info._LockLevel == LockLevel.CheckIn && lockLevel == LockLevel.None))
				{
					lockLevel = info._LockLevel;
					user = info._User;
				}
		}

		public bool IsLocked(LockLevel lockLevel)
		{
			foreach (ChangesInfo info in _changes)
				if (info._LockLevel == lockLevel)
					return true;
			return false;
		}

		public bool IsLocked(string user, string workspace)
		{
			return GetChangesInfo(user, workspace)._LockLevel != LockLevel.None;
		}

		public bool IsCheckedOutBy(string user, string workspace)
		{
			// The Lock flag is masked out, so a workspace that holds only a lock does not count as
			// having the item checked out.
			return (GetChangesInfo(user, workspace)._ChangeType & ~ChangeType.Lock) != ChangeType.None;
		}

		public void Clear()
		{
			_changes.Clear();
			IsLatest = IsFolder = IsInMyWorkspace = false;
			VersionLocal = VersionLatest = 0;
			MyChange = ChangeType.None;
			MyLock = LockLevel.None;
			CheckinDate = DateTime.MinValue;
		}

		public void CopyTo(VersionInfo info)
		{
			// Clearing the target first keeps its earlier records from mixing with the copied
			// ones.
			info.Clear();
			foreach (ChangesInfo c in _changes)
			{
				ChangesInfo copy = new ChangesInfo();
				copy._User = c._User;
				copy._Workspace = c._Workspace;
				copy._ChangeType = c._ChangeType;
				copy._LockLevel = c._LockLevel;
				info._changes.Add(copy);
			}
			info.IsLatest = IsLatest;
			info.IsFolder = IsFolder;
			info.VersionLocal = VersionLocal;
			info.VersionLatest = VersionLatest;
			info.IsInMyWorkspace = IsInMyWorkspace;
			info.MyChange = MyChange;
			info.MyLock = MyLock;
			info.CheckinDate = CheckinDate;
		}

		/// <summary>
		/// True when both describe the same state.
		/// </summary>
		public bool CompareTo(VersionInfo info)
		{
			// A null argument, or a different number of records, makes the states different before
			// any field is compared.
			if (info == null || info._changes.Count != _changes.Count)
				return false;
			for (int n = 0; n < _changes.Count; n++)
				if (string.Compare(_changes[n]._User, info._changes[n]._User, true) != 0 || string.Compare(_changes[n]._Workspace, info._changes[n]._Workspace, true) != 0
					|| _changes[n]._ChangeType != info._changes[n]._ChangeType || _changes[n]._LockLevel != info._changes[n]._LockLevel)
					return false;
			return IsLatest == info.IsLatest && IsFolder == info.IsFolder && VersionLocal == info.VersionLocal && VersionLatest == info.VersionLatest
				&& IsInMyWorkspace == info.IsInMyWorkspace && MyChange == info.MyChange && MyLock == info.MyLock && CheckinDate == info.CheckinDate;
		}
	}
}
