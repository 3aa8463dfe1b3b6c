// Stand-in for the team server version control client (Microsoft.TeamFoundation.VersionControl.Client):
// the called members, working against the server folder of ServerStore: workspaces with
// mappings, pending adds/edits/deletes/renames with locks, check-in into numbered changesets,
// get (latest or a given version) with conflicts, undo, history.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.StandIn;

namespace Microsoft.TeamFoundation.VersionControl.Client
{
	[Flags]
	public enum ChangeType
	{
		None = 0, Add = 2, Edit = 4, Encoding = 8, Rename = 16, Delete = 32, Undelete = 64, Branch = 128, Merge = 256, Lock = 512
	}

	public enum LockLevel
	{
		None = 0, CheckIn = 1, Checkout = 2, CheckOut = Checkout, Unchanged = 3
	}

	public enum RecursionType { None, OneLevel, Full }

	[Flags]
	public enum GetOptions { None = 0, Overwrite = 1, GetAll = 2 }

	public enum ItemType { Any, Folder, File }

	public enum DeletedState { NonDeleted, Deleted, Any }

	public enum SeverityType { Error, Warning }

	public enum Resolution { None, AcceptMerge, AcceptYours, AcceptTheirs }

	public abstract class VersionSpec
	{
		public static readonly VersionSpec Latest = new LatestVersionSpec();

		/// <summary>The changeset number this spec names on the given state.</summary>
		internal abstract int Resolve(StateRecord state);

		internal abstract string DisplayString { get; }

		/// <summary>The item name followed by the version, e.g. "Guide;C12".</summary>
		public string Format(string item)
		{
			return item + ";" + DisplayString;
		}
	}

	public sealed class LatestVersionSpec : VersionSpec
	{
		internal override int Resolve(StateRecord state) { return state.LastChangeset; }
		internal override string DisplayString { get { return "T"; } }
	}

	public sealed class ChangesetVersionSpec : VersionSpec
	{
		public ChangesetVersionSpec(int changeset) { ChangesetId = changeset; }
		public ChangesetVersionSpec(string changeset) : this(int.Parse(changeset.Trim().TrimStart('C', 'c'))) { }
		public int ChangesetId { get; private set; }
		internal override int Resolve(StateRecord state) { return ChangesetId; }
		internal override string DisplayString { get { return "C" + ChangesetId; } }
	}

	public sealed class DateVersionSpec : VersionSpec
	{
		public DateVersionSpec(DateTime date) { Date = date; }
		public DateTime Date { get; private set; }
		internal override string DisplayString { get { return "D" + Date.ToString("yyyy-MM-ddTHH:mm:ss"); } }
		internal override int Resolve(StateRecord state)
		{
			int id = 0;
			foreach (ChangesetRecord cs in state.Changesets)
				if (cs.Date <= Date && cs.Id > id)
					id = cs.Id;
			return id;
		}
	}

	public class ItemSpec
	{
		public ItemSpec(string item, RecursionType recursion)
		{
			Item = item;
			RecursionType = recursion;
		}

		public string Item { get; private set; }
		public RecursionType RecursionType { get; private set; }

		public static ItemSpec[] FromStrings(string[] items, RecursionType recursion)
		{
			return items.Select(i => new ItemSpec(i, recursion)).ToArray();
		}
	}

	public class GetRequest
	{
		public GetRequest(string item, RecursionType recursion, VersionSpec version)
		{
			ItemSpec = new ItemSpec(item, recursion);
			VersionSpec = version ?? VersionSpec.Latest;
		}

		public ItemSpec ItemSpec { get; private set; }
		public VersionSpec VersionSpec { get; private set; }

		public static GetRequest[] FromStrings(string[] items, RecursionType recursion, VersionSpec version)
		{
			return items.Select(i => new GetRequest(i, recursion, version)).ToArray();
		}
	}

	public class WorkingFolder
	{
		public WorkingFolder(string serverItem, string localItem)
		{
			ServerItem = serverItem;
			LocalItem = localItem;
		}

		public string ServerItem { get; private set; }
		public string LocalItem { get; private set; }
	}

	public class Failure
	{
		internal Failure(string message, string serverItem, SeverityType severity)
		{
			Message = message;
			ServerItem = serverItem;
			Severity = severity;
		}

		public string Message { get; private set; }
		public string ServerItem { get; private set; }
		public SeverityType Severity { get; private set; }
	}

	public class TeamFoundationServerUnauthorizedException : TeamFoundationServerException
	{
		public TeamFoundationServerUnauthorizedException(string message) : base(message) { }
	}

	/// <summary>Checks of server and local paths.</summary>
	public static class VersionControlPath
	{
		/// <summary>No path segment may begin with '$', which names server paths.</summary>
		public static void CheckForIllegalDollarInPath(string path)
		{
			foreach (string part in path.Split('/', '\\'))
				if (part.StartsWith("$") && part != "$")
					throw new VersionControlException(string.Format("The path {0} contains a $ at the beginning of a path component.", path));
		}
	}

	public class VersionControlException : TeamFoundationServerException
	{
		public VersionControlException(string message) : base(message) { }
	}

	/// <summary>Thrown by a check-in that another author's newer version or lock blocks.</summary>
	public class CheckinException : VersionControlException
	{
		internal CheckinException(string message, Failure[] conflicts) : base(message)
		{
			Conflicts = conflicts;
		}

		public Failure[] Conflicts { get; private set; }
	}

	public class GetStatus
	{
		internal int NumOperations { get; set; }
		public int NumConflicts { get; internal set; }
		internal int NumFailures { get; set; }
		public bool NoActionNeeded { get { return NumOperations == 0 && NumConflicts == 0 && NumFailures == 0; } }
		internal List<Failure> _failures = new List<Failure>();
	}

	public class Item
	{
		internal Item(ItemRecord rec)
		{
			ServerItem = rec.Path;
			ItemType = rec.IsFolder ? ItemType.Folder : ItemType.File;
			ChangesetId = rec.Version;
			CheckinDate = rec.CheckinDate;
			DeletionId = rec.Deleted ? rec.Version : 0;
		}

		public string ServerItem { get; private set; }
		public ItemType ItemType { get; private set; }
		public int ChangesetId { get; private set; }
		public DateTime CheckinDate { get; private set; }
		public int DeletionId { get; private set; }
	}

	public class ItemSet
	{
		internal ItemSet(Item[] items) { Items = items; }
		public Item[] Items { get; private set; }
	}

	public class Change
	{
		internal Change(Item item, ChangeType type)
		{
			Item = item;
			ChangeType = type;
		}

		public Item Item { get; private set; }
		public ChangeType ChangeType { get; private set; }
	}

	public class Changeset
	{
		internal VersionControlServer Server;
		public int ChangesetId { get; internal set; }
		public string Owner { get; internal set; }
		public DateTime CreationDate { get; internal set; }
		public string Comment { get; set; }
		public Change[] Changes { get; internal set; }

		/// <summary>Saves the changed comment on the server.</summary>
		public void Update()
		{
			Server.UpdateComment(ChangesetId, Comment);
		}
	}

	public class PendingChange
	{
		internal PendingChange(PendingRecord rec, string localItem)
		{
			ServerItem = rec.Path;
			SourceServerItem = rec.SourcePath ?? rec.Path;
			LocalItem = localItem;
			ChangeType = (ChangeType)rec.ChangeType;
			LockLevel = (LockLevel)rec.LockLevel;
			ItemType = rec.IsFolder ? ItemType.Folder : ItemType.File;
			CreationDate = rec.Date;
		}

		public string ServerItem { get; private set; }
		public string SourceServerItem { get; private set; }
		public string LocalItem { get; private set; }
		public string LocalOrServerItem { get { return LocalItem ?? ServerItem; } }
		public ChangeType ChangeType { get; private set; }
		public string ChangeTypeName { get { return ChangeType.ToString().ToLowerInvariant(); } }
		public LockLevel LockLevel { get; private set; }
		public ItemType ItemType { get; private set; }
		public DateTime CreationDate { get; private set; }

		public static string GetLocalizedStringForChangeType(ChangeType type, bool includeLock)
		{
			List<string> names = new List<string>();
			foreach (ChangeType flag in Enum.GetValues(typeof(ChangeType)))
				if (flag != ChangeType.None && (type & flag) == flag && (includeLock || flag != ChangeType.Lock))
					names.Add(flag.ToString().ToLowerInvariant());
			return string.Join(", ", names.ToArray());
		}

		public static string GetLocalizedStringForLockLevel(LockLevel level)
		{
			return level == LockLevel.Checkout ? "check-out" : level == LockLevel.CheckIn ? "check-in" : level.ToString().ToLowerInvariant();
		}
	}

	public class PendingSet
	{
		public string Name { get; internal set; }
		public string OwnerName { get; internal set; }
		public string Computer { get; internal set; }
		public PendingChange[] PendingChanges { get; internal set; }
	}

	public class ExtendedItem
	{
		public string LocalItem { get; internal set; }
		public string SourceServerItem { get; internal set; }
		public ChangeType ChangeType { get; internal set; }
		public LockLevel LockStatus { get; internal set; }
		public bool IsLatest { get { return VersionLocal == VersionLatest; } }
		public bool IsInWorkspace { get { return VersionLocal != 0 || ChangeType != ChangeType.None; } }
		public int VersionLocal { get; internal set; }
		public int VersionLatest { get; internal set; }
		public int DeletionId { get; internal set; }
		public ItemType ItemType { get; internal set; }
		public DateTime CheckinDate { get; internal set; }
	}

	public class Conflict
	{
		internal Conflict(ConflictRecord rec, string localItem)
		{
			ConflictId = rec.Id;
			ServerItem = rec.Path;
			SourceLocalItem = localItem;
			TargetLocalItem = localItem;
			TheirVersion = rec.TheirVersion;
			BaseVersion = rec.BaseVersion;
			Resolution = Resolution.None;
		}

		internal Workspace Workspace;
		public int ConflictId { get; private set; }
		public string ServerItem { get; private set; }
		public string SourceLocalItem { get; private set; }
		public string TargetLocalItem { get; private set; }
		internal int TheirVersion { get; private set; }
		internal int BaseVersion { get; private set; }
		public Resolution Resolution { get; set; }
		public ResolutionOptions ResolutionOptions { get; private set; } = new ResolutionOptions();
		public bool IsResolved { get; internal set; }
		/// <summary>
		/// This stub fixes these to false and true, while the TFS client reports both according to
		/// the kind of conflict.
		/// </summary>
		public bool IsNamespaceConflict { get { return false; } }
		public bool CanMergeContent { get { return true; } }
		/// <summary>With AcceptMerge, the file whose content becomes the new local version.</summary>
		public string MergedFileName { get; set; }

		public void DownloadTheirFile(string path)
		{
			Workspace.VersionControlServer.DownloadFile(ServerItem, 0, new ChangesetVersionSpec(TheirVersion), path);
		}

		public string GetBriefMessage()
		{
			return string.Format("{0}: the server holds a newer version ({1}) than the one this change started from ({2}).", ServerItem, TheirVersion, BaseVersion);
		}
	}

	public class ResolutionOptions
	{
		/// <summary>With AcceptMerge and no merged file: merge when only one side changed the file.</summary>
		public bool UseInternalEngine { get; set; }
	}

	public class ExceptionEventArgs : EventArgs
	{
		internal ExceptionEventArgs(Failure failure, Exception exception)
		{
			Failure = failure;
			Exception = exception;
		}

		public Failure Failure { get; private set; }
		public Exception Exception { get; private set; }
	}

	public class GettingEventArgs : EventArgs
	{
		internal GettingEventArgs(string serverItem, string localItem)
		{
			ServerItem = serverItem;
			SourceLocalItem = localItem;
			TargetLocalItem = localItem;
		}

		public string ServerItem { get; private set; }
		public string SourceLocalItem { get; private set; }
		public string TargetLocalItem { get; private set; }
	}

	public class PendingChangeEventArgs : EventArgs
	{
		internal PendingChangeEventArgs(PendingChange change) { PendingChange = change; }
		public PendingChange PendingChange { get; private set; }
	}

	public class ProcessingChangeEventArgs : EventArgs
	{
		internal ProcessingChangeEventArgs(PendingChange change) { PendingChange = change; }
		public PendingChange PendingChange { get; private set; }
	}

	public class CommitCheckinEventArgs : EventArgs
	{
		internal CommitCheckinEventArgs(int changeset) { ChangesetId = changeset; }
		public int ChangesetId { get; private set; }
	}

	public class ConflictEventArgs : EventArgs
	{
		internal ConflictEventArgs(string serverItem, string message)
		{
			ServerItem = serverItem;
			Message = message;
		}

		public string ServerItem { get; private set; }
		public string Message { get; private set; }
	}

	public class ResolvedConflictEventArgs : EventArgs
	{
		internal ResolvedConflictEventArgs(Conflict conflict) { Conflict = conflict; }
		public Conflict Conflict { get; private set; }
	}

	/// <summary>Raised by merges; this server merges no branches, so it is never raised.</summary>
	public class MergeEventArgs : EventArgs { }
	/// <summary>Raised around work item updates; this server keeps no work items, so never raised.</summary>
	public class WorkItemsUpdateEventArgs : EventArgs { }
	/// <summary>Raised on a work item update; this server keeps no work items, so never raised.</summary>
	public class WorkItemUpdatedEventArgs : EventArgs { }
	/// <summary>Raised before a workspace is deleted; workspaces are not deleted here.</summary>
	public class WorkspaceCancelEventArgs : System.ComponentModel.CancelEventArgs { }
	/// <summary>Raised when a shelveset is committed; this server keeps no shelvesets.</summary>
	public class CommitShelvesetEventArgs : EventArgs { }

	public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);
	public delegate void GettingEventHandler(object sender, GettingEventArgs e);
	public delegate void ProcessingChangeEventHandler(object sender, ProcessingChangeEventArgs e);
	public delegate void PendingChangeEventHandler(object sender, PendingChangeEventArgs e);
	public delegate void CommitCheckinEventHandler(object sender, CommitCheckinEventArgs e);
	public delegate void AfterWorkItemsUpdatedEventHandler(object sender, WorkItemsUpdateEventArgs e);
	public delegate void BeforeWorkItemsUpdateEventHandler(object sender, WorkItemsUpdateEventArgs e);
	public delegate void WorkItemUpdatedEventHandler(object sender, WorkItemUpdatedEventArgs e);
	public delegate void ConflictEventHandler(object sender, ConflictEventArgs e);
	public delegate void MergeEventHandler(object sender, MergeEventArgs e);
	public delegate void ResolvedConflictEventHandler(object sender, ResolvedConflictEventArgs e);

	/// <summary>The version control service of one server.</summary>
	public class VersionControlServer
	{
		internal readonly ServerStore Store;

		internal VersionControlServer(TeamFoundationServer server)
		{
			TeamFoundationServer = server;
			Store = ServerStore.For(server.Uri);
		}

		public TeamFoundationServer TeamFoundationServer { get; private set; }

		public string AuthenticatedUser
		{
			get { return ServerStore.UserName; }
		}

		public event ExceptionEventHandler NonFatalError;
		public event GettingEventHandler Getting;
		public event ProcessingChangeEventHandler BeforeCheckinPendingChange;
		public event PendingChangeEventHandler NewPendingChange;
		public event PendingChangeEventHandler UndonePendingChange;
		public event CommitCheckinEventHandler CommitCheckin;
		public event AfterWorkItemsUpdatedEventHandler AfterWorkItemsUpdated;
		public event BeforeWorkItemsUpdateEventHandler BeforeWorkItemsUpdate;
		public event WorkItemUpdatedEventHandler WorkItemUpdated;
		public event ConflictEventHandler Conflict;
		public event MergeEventHandler Merging;
		public event ResolvedConflictEventHandler ResolvedConflict;

		internal void OnNonFatalError(Failure f) { if (NonFatalError != null) NonFatalError(this, new ExceptionEventArgs(f, null)); }
		internal void OnGetting(string server, string local) { if (Getting != null) Getting(this, new GettingEventArgs(server, local)); }
		internal void OnBeforeCheckin(PendingChange c) { if (BeforeCheckinPendingChange != null) BeforeCheckinPendingChange(this, new ProcessingChangeEventArgs(c)); }
		internal void OnNewPendingChange(PendingChange c) { if (NewPendingChange != null) NewPendingChange(this, new PendingChangeEventArgs(c)); }
		internal void OnUndone(PendingChange c) { if (UndonePendingChange != null) UndonePendingChange(this, new PendingChangeEventArgs(c)); }
		internal void OnCommit(int id) { if (CommitCheckin != null) CommitCheckin(this, new CommitCheckinEventArgs(id)); }
		internal void OnConflict(string item, string msg) { if (Conflict != null) Conflict(this, new ConflictEventArgs(item, msg)); }
		internal void OnResolved(Conflict c) { if (ResolvedConflict != null) ResolvedConflict(this, new ResolvedConflictEventArgs(c)); }

		internal static bool SamePath(string a, string b)
		{
			return string.Equals(a.TrimEnd('/'), b.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
		}

		internal static bool IsUnder(string item, string parent, RecursionType recursion)
		{
			if (SamePath(item, parent))
				return true;
			if (recursion == RecursionType.None)
				return false;
			string p = parent.TrimEnd('/') + "/";
			if (!item.StartsWith(p, StringComparison.OrdinalIgnoreCase))
				return false;
			return recursion == RecursionType.Full || item.IndexOf('/', p.Length) < 0;
		}

		internal static ItemRecord Find(StateRecord state, string path)
		{
			return state.Items.FirstOrDefault(i => SamePath(i.Path, path));
		}

		/// <summary>Items as they stood at the given changeset.</summary>
		internal static ItemRecord VersionAt(StateRecord state, string path, int changeset)
		{
			ItemRecord current = Find(state, path);
			if (current == null)
				return null;
			int version = 0;
			bool deleted = false;
			foreach (ChangesetRecord cs in state.Changesets)
				if (cs.Id <= changeset)
					foreach (ChangeRecord ch in cs.Changes)
						if (SamePath(ch.Path, path))
						{
							version = cs.Id;
							deleted = (ch.ChangeType & (int)ChangeType.Delete) != 0;
						}
			if (version == 0)
				return null;
			return new ItemRecord { Path = current.Path, IsFolder = current.IsFolder, Version = version, ItemId = current.ItemId, Deleted = deleted, CheckinDate = state.Changesets.First(c => c.Id == version).Date };
		}

		public Item GetItem(string path)
		{
			return Store.Use(false, state =>
			{
				ItemRecord rec = Find(state, path);
				if (rec == null || rec.Deleted)
					throw new VersionControlException(string.Format("The item {0} does not exist on the server.", path));
				return new Item(rec);
			});
		}

		/// <summary>Items matching a server path, whose last segment may hold * and ? wildcards.</summary>
		public ItemSet GetItems(string path)
		{
			int pos = path.LastIndexOf('/');
			string folder = path.Substring(0, pos);
			string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(path.Substring(pos + 1)).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return Store.Use(false, state => new ItemSet(state.Items
				.Where(i => !i.Deleted && IsUnder(i.Path, folder, RecursionType.OneLevel) && !SamePath(i.Path, folder)
					&& System.Text.RegularExpressions.Regex.IsMatch(i.Path.Substring(i.Path.LastIndexOf('/') + 1), pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
				.Select(i => new Item(i)).ToArray()));
		}

		public bool ServerItemExists(string path, VersionSpec version, DeletedState deletedState, ItemType itemType)
		{
			return Store.Use(false, state =>
			{
				string serverPath = path.StartsWith("$") ? path : LocalToServer(state, path);
				if (serverPath == null)
					return false;
				ItemRecord rec = VersionAt(state, serverPath, version.Resolve(state));
				if (rec == null)
					return false;
				if (deletedState == DeletedState.NonDeleted && rec.Deleted || deletedState == DeletedState.Deleted && !rec.Deleted)
					return false;
				return itemType == ItemType.Any || (itemType == ItemType.Folder) == rec.IsFolder;
			});
		}

		public void DownloadFile(string serverPath, string localFileName)
		{
			DownloadFile(serverPath, 0, VersionSpec.Latest, localFileName);
		}

		/// <summary>
		/// This stub ignores deletionId, while the TFS client uses it to pick a deleted item of
		/// that path.
		/// </summary>
		public void DownloadFile(string path, int deletionId, VersionSpec version, string localFileName)
		{
			Store.Use(false, state =>
			{
				string serverPath = path.StartsWith("$") ? path : LocalToServer(state, path);
				ItemRecord rec = serverPath == null ? null : VersionAt(state, serverPath, version.Resolve(state));
				if (rec == null || rec.IsFolder)
					throw new VersionControlException(string.Format("The item {0} does not exist at the requested version.", path));
				string dir = Path.GetDirectoryName(localFileName);
				if (!string.IsNullOrEmpty(dir))
					Directory.CreateDirectory(dir);
				if (File.Exists(localFileName))
					File.SetAttributes(localFileName, FileAttributes.Normal);
				File.Copy(Store.ContentPath(rec.Path, rec.Version), localFileName, true);
				return 0;
			});
		}

		/// <summary>The local path's server item through any workspace of this user that maps it.</summary>
		internal string LocalToServer(StateRecord state, string local)
		{
			foreach (WorkspaceRecord ws in state.Workspaces)
			{
				string s = Workspace.ToServer(ws, local);
				if (s != null)
					return s;
			}
			return null;
		}

		public ExtendedItem[] GetExtendedItems(string path, DeletedState deletedState, ItemType itemType)
		{
			Workspace ws = TryGetWorkspace(path);
			if (ws != null)
				return ws.GetExtendedItems(new[] { new ItemSpec(path, RecursionType.None) }, deletedState, itemType)[0];
			return Store.Use(false, state =>
			{
				ItemRecord rec = Find(state, path);
				if (rec == null)
					return new ExtendedItem[0];
				return new[] { new ExtendedItem { SourceServerItem = rec.Path, ChangeType = ChangeType.None, VersionLatest = rec.Version, ItemType = rec.IsFolder ? ItemType.Folder : ItemType.File, DeletionId = rec.Deleted ? rec.Version : 0, CheckinDate = rec.CheckinDate } };
			});
		}

		public Changeset GetChangeset(int id)
		{
			return Store.Use(false, state =>
			{
				ChangesetRecord cs = state.Changesets.FirstOrDefault(c => c.Id == id);
				if (cs == null)
					throw new VersionControlException(string.Format("Changeset {0} does not exist.", id));
				return ToChangeset(state, cs);
			});
		}

		internal void UpdateComment(int id, string comment)
		{
			Store.Use(true, state => state.Changesets.First(c => c.Id == id).Comment = comment);
		}

		Changeset ToChangeset(StateRecord state, ChangesetRecord cs)
		{
			return new Changeset
			{
				Server = this,
				ChangesetId = cs.Id,
				Owner = cs.Owner,
				CreationDate = cs.Date,
				Comment = cs.Comment,
				Changes = cs.Changes.Select(ch => new Change(new Item(VersionAt(state, ch.Path, cs.Id) ?? Find(state, ch.Path)), (ChangeType)ch.ChangeType)).ToArray()
			};
		}

		/// <summary>Changesets that touched the item (newest first), between the two versions, at most maxCount (0: all).</summary>
		public IEnumerable QueryHistory(string path, VersionSpec version, int deletionId, RecursionType recursion, string user,
			VersionSpec versionFrom, VersionSpec versionTo, int maxCount, bool includeChanges, bool slotMode, bool sortAscending)
		{
			List<Changeset> list = QueryHistory(path, version, deletionId, recursion, user, versionFrom, versionTo, maxCount, includeChanges, slotMode).Cast<Changeset>().ToList();
			if (sortAscending)
				list.Reverse();
			return list;
		}

		/// <summary>
		/// The version, deletionId and slotMode arguments are ignored here, and each changeset
		/// always carries its changes. The TFS client uses these arguments and leaves the changes
		/// out when includeChanges is false.
		/// </summary>
		public IEnumerable QueryHistory(string path, VersionSpec version, int deletionId, RecursionType recursion, string user,
			VersionSpec versionFrom, VersionSpec versionTo, int maxCount, bool includeChanges, bool slotMode)
		{
			return Store.Use(false, state =>
			{
				string serverPath = path.StartsWith("$") ? path : LocalToServer(state, path);
				if (serverPath == null)
					throw new VersionControlException(string.Format("The item {0} is not mapped.", path));
				int from = versionFrom == null ? 0 : versionFrom.Resolve(state);
				int to = versionTo == null ? state.LastChangeset : versionTo.Resolve(state);
				List<Changeset> result = new List<Changeset>();
				foreach (ChangesetRecord cs in state.Changesets.OrderByDescending(c => c.Id))
				{
					if (cs.Id < from || cs.Id > to)
						continue;
					if (!string.IsNullOrEmpty(user) && !string.Equals(user, cs.Owner, StringComparison.OrdinalIgnoreCase))
						continue;
					if (!cs.Changes.Any(ch => IsUnder(ch.Path, serverPath, recursion == RecursionType.None ? RecursionType.None : RecursionType.Full)))
						continue;
					result.Add(ToChangeset(state, cs));
					if (maxCount > 0 && result.Count >= maxCount)
						break;
				}
				return (IEnumerable)result;
			});
		}

		/// <summary>Every workspace's pending changes under the given server items.</summary>
		public PendingSet[] GetPendingSets(string[] items, RecursionType recursion)
		{
			return Store.Use(false, state =>
			{
				List<PendingSet> sets = new List<PendingSet>();
				foreach (WorkspaceRecord ws in state.Workspaces)
				{
					PendingChange[] changes = ws.Pending
						.Where(p => items.Any(i => IsUnder(p.Path, i.StartsWith("$") ? i : (Workspace.ToServer(ws, i) ?? i), recursion)))
						.Select(p => new PendingChange(p, Workspace.ToLocal(ws, p.Path))).ToArray();
					if (changes.Length > 0)
						sets.Add(new PendingSet { Name = ws.Name, OwnerName = ws.Owner, Computer = ws.Computer, PendingChanges = changes });
				}
				return sets.ToArray();
			});
		}

		public Workspace TryGetWorkspace(string localPath)
		{
			return Store.Use(false, state =>
			{
				foreach (WorkspaceRecord ws in state.Workspaces)
					if (string.Equals(ws.Owner, ServerStore.UserName, StringComparison.OrdinalIgnoreCase) && Workspace.ToServer(ws, localPath) != null)
						return new Workspace(this, ws.Name, ws.Owner, ws.Computer);
				return null;
			});
		}

		static string Owner(string owner)
		{
			return owner == "." || string.IsNullOrEmpty(owner) ? ServerStore.UserName : owner;
		}

		public Workspace GetWorkspace(string name, string owner)
		{
			owner = Owner(owner);
			return Store.Use(false, state =>
			{
				WorkspaceRecord ws = state.Workspaces.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase) && string.Equals(w.Owner, owner, StringComparison.OrdinalIgnoreCase));
				if (ws == null)
					throw new VersionControlException(string.Format("The workspace {0};{1} does not exist.", name, owner));
				return new Workspace(this, ws.Name, ws.Owner, ws.Computer);
			});
		}

		/// <summary>The workspaces matching the given name, owner and computer (null: any).</summary>
		public Workspace[] QueryWorkspaces(string name, string owner, string computer)
		{
			if (owner != null)
				owner = Owner(owner);
			return Store.Use(false, state => state.Workspaces
				.Where(w => (name == null || string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase))
					&& (owner == null || string.Equals(w.Owner, owner, StringComparison.OrdinalIgnoreCase))
					&& (computer == null || string.Equals(w.Computer, computer, StringComparison.OrdinalIgnoreCase)))
				.Select(w => new Workspace(this, w.Name, w.Owner, w.Computer)).ToArray());
		}

		/// <summary>
		/// When a workspace with this name and owner already exists, this stub returns it
		/// unchanged, whereas the TFS client throws.
		/// </summary>
		public Workspace CreateWorkspace(string name, string owner)
		{
			owner = Owner(owner);
			return Store.Use(true, state =>
			{
				if (!state.Workspaces.Any(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase) && string.Equals(w.Owner, owner, StringComparison.OrdinalIgnoreCase)))
					state.Workspaces.Add(new WorkspaceRecord { Name = name, Owner = owner, Computer = Environment.MachineName });
				return new Workspace(this, name, owner, Environment.MachineName);
			});
		}
	}
}

namespace Microsoft.TeamFoundation.VersionControl.Client
{
	/// <summary>Shows the differences of two versions: both are saved to temporary files and
	/// handed to the compare program named by $TFS_STANDIN_DIFF (none set: nothing is shown).</summary>
	public static class Difference
	{
		public static void VisualDiffFiles(VersionControlServer server, string source, VersionSpec sourceVersion, string target, VersionSpec targetVersion)
		{
			string left = Save(server, source, sourceVersion, "L");
			string right = Save(server, target, targetVersion, "R");
			string tool = Environment.GetEnvironmentVariable("TFS_STANDIN_DIFF");
			if (!string.IsNullOrEmpty(tool))
				System.Diagnostics.Process.Start(tool, "\"" + left + "\" \"" + right + "\"");
		}

		static string Save(VersionControlServer server, string item, VersionSpec version, string side)
		{
			if (version == null)
				return item;
			string path = Path.Combine(Path.GetTempPath(), side + "_" + Path.GetFileName(item.Replace('/', Path.DirectorySeparatorChar)));
			server.DownloadFile(item, 0, version, path);
			return path;
		}
	}
}
