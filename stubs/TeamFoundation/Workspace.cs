// Stand-in for the team server client's workspace (Microsoft.TeamFoundation.VersionControl.Client.Workspace):
// mappings between server and local folders, pending changes with locks, check-in, get, undo and
// conflicts, kept in the server folder of ServerStore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.TeamFoundation.StandIn;

namespace Microsoft.TeamFoundation.VersionControl.Client
{
	public class Workspace
	{
		internal Workspace(VersionControlServer server, string name, string owner, string computer)
		{
			VersionControlServer = server;
			Name = name;
			OwnerName = owner;
			Computer = computer;
		}

		public VersionControlServer VersionControlServer { get; private set; }
		public string Name { get; private set; }
		public string OwnerName { get; private set; }
		public string Computer { get; private set; }

		ServerStore Store { get { return VersionControlServer.Store; } }

		WorkspaceRecord Record(StateRecord state)
		{
			WorkspaceRecord ws = state.Workspaces.FirstOrDefault(w => w.Name == Name && w.Owner == OwnerName);
			if (ws == null)
				throw new VersionControlException(string.Format("The workspace {0};{1} does not exist.", Name, OwnerName));
			return ws;
		}

		static string Norm(string local)
		{
			return Path.GetFullPath(local).TrimEnd(Path.DirectorySeparatorChar);
		}

		internal static string ToServer(WorkspaceRecord ws, string local)
		{
			if (string.IsNullOrEmpty(local))
				return null;
			if (local.StartsWith("$"))
				return local;
			string full = Norm(local);
			foreach (MappingRecord m in ws.Mappings)
			{
				string root = Norm(m.LocalItem);
				if (string.Equals(full, root, StringComparison.OrdinalIgnoreCase))
					return m.ServerItem.TrimEnd('/');
				if (full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
					return m.ServerItem.TrimEnd('/') + "/" + full.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
			}
			return null;
		}

		internal static string ToLocal(WorkspaceRecord ws, string server)
		{
			foreach (MappingRecord m in ws.Mappings)
				if (VersionControlServer.IsUnder(server, m.ServerItem, RecursionType.Full))
				{
					string rest = server.Length > m.ServerItem.TrimEnd('/').Length ? server.Substring(m.ServerItem.TrimEnd('/').Length + 1) : "";
					return rest.Length == 0 ? Norm(m.LocalItem) : Path.Combine(Norm(m.LocalItem), rest.Replace('/', Path.DirectorySeparatorChar));
				}
			return null;
		}

		string ServerItem(WorkspaceRecord ws, string item)
		{
			string s = ToServer(ws, item);
			if (s == null)
				throw new VersionControlException(string.Format("There is no working folder mapping for {0}.", item));
			return s;
		}

		#region mappings

		public void Map(string serverItem, string localItem)
		{
			CreateMapping(new WorkingFolder(serverItem, localItem));
		}

		public void CreateMapping(WorkingFolder folder)
		{
			Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				ws.Mappings.RemoveAll(m => VersionControlServer.SamePath(m.ServerItem, folder.ServerItem) || string.Equals(Norm(m.LocalItem), Norm(folder.LocalItem), StringComparison.OrdinalIgnoreCase));
				ws.Mappings.Add(new MappingRecord { ServerItem = folder.ServerItem.TrimEnd('/'), LocalItem = Norm(folder.LocalItem) });
				return 0;
			});
		}

		public void DeleteMapping(WorkingFolder folder)
		{
			Store.Use(true, state => Record(state).Mappings.RemoveAll(m => VersionControlServer.SamePath(m.ServerItem, folder.ServerItem)));
		}

		public bool IsLocalPathMapped(string localPath)
		{
			return TryGetServerItemForLocalItem(localPath) != null;
		}

		public WorkingFolder TryGetWorkingFolderForServerItem(string serverItem)
		{
			return Store.Use(false, state =>
			{
				MappingRecord m = Record(state).Mappings.FirstOrDefault(x => VersionControlServer.IsUnder(serverItem, x.ServerItem, RecursionType.Full));
				return m == null ? null : new WorkingFolder(m.ServerItem, m.LocalItem);
			});
		}

		public WorkingFolder TryGetWorkingFolderForLocalItem(string localItem)
		{
			string server = TryGetServerItemForLocalItem(localItem);
			return server == null ? null : TryGetWorkingFolderForServerItem(server);
		}

		public string TryGetServerItemForLocalItem(string localItem)
		{
			return Store.Use(false, state => ToServer(Record(state), localItem));
		}

		public string GetServerItemForLocalItem(string localItem)
		{
			return Store.Use(false, state => ServerItem(Record(state), localItem));
		}

		public string TryGetLocalItemForServerItem(string serverItem)
		{
			return Store.Use(false, state => ToLocal(Record(state), serverItem));
		}

		public string GetLocalItemForServerItem(string serverItem)
		{
			string local = TryGetLocalItemForServerItem(serverItem);
			if (local == null)
				throw new VersionControlException(string.Format("There is no working folder mapping for {0}.", serverItem));
			return local;
		}

		#endregion

		#region pending changes

		static int LocalVersion(WorkspaceRecord ws, string path)
		{
			LocalVersionRecord lv = ws.LocalVersions.FirstOrDefault(v => VersionControlServer.SamePath(v.Path, path));
			return lv == null ? 0 : lv.Version;
		}

		static void SetLocalVersion(WorkspaceRecord ws, string path, int version)
		{
			ws.LocalVersions.RemoveAll(v => VersionControlServer.SamePath(v.Path, path));
			if (version > 0)
				ws.LocalVersions.Add(new LocalVersionRecord { Path = path, Version = version });
		}

		/// <summary>The lock another workspace holds on the item, if any.</summary>
		static PendingRecord OtherLock(StateRecord state, WorkspaceRecord mine, string path)
		{
			foreach (WorkspaceRecord ws in state.Workspaces)
				if (ws != mine)
				{
					PendingRecord p = ws.Pending.FirstOrDefault(x => VersionControlServer.SamePath(x.Path, path) && x.LockLevel != (int)LockLevel.None);
					if (p != null)
						return p;
				}
			return null;
		}

		PendingChange Pend(StateRecord state, WorkspaceRecord ws, string path, ChangeType type, LockLevel lockLevel, bool isFolder, string source)
		{
			PendingRecord p = ws.Pending.FirstOrDefault(x => VersionControlServer.SamePath(x.Path, path));
			if (p == null)
			{
				p = new PendingRecord { Path = path, SourcePath = source, IsFolder = isFolder, Date = DateTime.Now };
				ws.Pending.Add(p);
			}
			p.ChangeType |= (int)type;
			if (lockLevel != LockLevel.Unchanged)
				p.LockLevel = (int)lockLevel;
			return new PendingChange(p, ToLocal(ws, path));
		}

		IEnumerable<string> Expand(StateRecord state, WorkspaceRecord ws, string item, RecursionType recursion, bool fromDisk)
		{
			string server = ServerItem(ws, item);
			if (recursion == RecursionType.None)
				return new[] { server };
			if (fromDisk)
			{
				string local = ToLocal(ws, server);
				if (!Directory.Exists(local))
					return new[] { server };
				return new[] { server }.Concat(Directory.GetFileSystemEntries(local, "*", recursion == RecursionType.Full ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
					.Select(f => ToServer(ws, f)));
			}
			return state.Items.Where(i => !i.Deleted && VersionControlServer.IsUnder(i.Path, server, recursion)).Select(i => i.Path);
		}

		public int PendAdd(string path)
		{
			return PendAdd(new[] { path }, false);
		}

		public int PendAdd(string path, bool recursive)
		{
			return PendAdd(new[] { path }, recursive);
		}

		public int PendAdd(string[] paths, bool recursive)
		{
			List<PendingChange> added = new List<PendingChange>();
			Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				foreach (string path in paths)
					foreach (string server in Expand(state, ws, path, recursive ? RecursionType.Full : RecursionType.None, true))
					{
						ItemRecord rec = VersionControlServer.Find(state, server);
						if (rec != null && !rec.Deleted || ws.Pending.Any(p => VersionControlServer.SamePath(p.Path, server)))
							continue;
						added.Add(Pend(state, ws, server, ChangeType.Add | ChangeType.Edit | ChangeType.Encoding, LockLevel.None, Directory.Exists(ToLocal(ws, server)), null));
					}
				return 0;
			});
			added.ForEach(VersionControlServer.OnNewPendingChange);
			return added.Count;
		}

		public int PendEdit(string path)
		{
			return PendEdit(new[] { path }, RecursionType.None, null, LockLevel.Unchanged);
		}

		/// <summary>Pends edits: the local files become writable. A lock another author holds stops the edit.</summary>
		public int PendEdit(string[] paths, RecursionType recursion, string fileType, LockLevel lockLevel)
		{
			// The fileType argument is never read in this stub, so passing a file type has no
			// effect. In the real client it sets the file type (encoding) of the items being
			// edited.
			List<PendingChange> edited = new List<PendingChange>();
			Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				foreach (string path in paths)
					foreach (string server in Expand(state, ws, path, recursion, false))
					{
						ItemRecord rec = VersionControlServer.Find(state, server);
						if (rec == null || rec.Deleted || rec.IsFolder)
							continue;
						PendingRecord other = OtherLock(state, ws, server);
						if (other != null && (other.LockLevel == (int)LockLevel.Checkout || lockLevel != LockLevel.None && lockLevel != LockLevel.Unchanged))
						{
							VersionControlServer.OnNonFatalError(new Failure(string.Format("The item {0} is locked for check-out by another user.", server), server, SeverityType.Error));
							continue;
						}
						edited.Add(Pend(state, ws, server, ChangeType.Edit, lockLevel, false, null));
						string local = ToLocal(ws, server);
						if (File.Exists(local))
							File.SetAttributes(local, File.GetAttributes(local) & ~FileAttributes.ReadOnly);
					}
				return 0;
			});
			edited.ForEach(VersionControlServer.OnNewPendingChange);
			return edited.Count;
		}

		public int PendDelete(string path)
		{
			// Only the pending record changes here and the local file stays on disk, unlike the
			// real client, which removes the local copy of a file when it pends a delete. An item
			// another workspace has locked is skipped without any error event, so the method just
			// returns 0 for it.
			List<PendingChange> deleted = new List<PendingChange>();
			Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				string server = ServerItem(ws, path);
				ItemRecord rec = VersionControlServer.Find(state, server);
				if (rec == null || rec.Deleted)
					ws.Pending.RemoveAll(p => VersionControlServer.SamePath(p.Path, server));
				else if (OtherLock(state, ws, server) == null)
					deleted.Add(Pend(state, ws, server, ChangeType.Delete, LockLevel.Unchanged, rec.IsFolder, null));
				return 0;
			});
			deleted.ForEach(VersionControlServer.OnNewPendingChange);
			return deleted.Count;
		}

		public int PendRename(string oldPath, string newPath)
		{
			List<PendingChange> renamed = new List<PendingChange>();
			Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				// The files on disk are left as they are, unlike the real client, which moves the
				// local file or folder to its new mapped path when it pends a rename. Only the
				// pending record changes: the entry for the old path is dropped and a Rename entry
				// is pended at the new path, with SourcePath set to the old path.
				string from = ServerItem(ws, oldPath), to = ServerItem(ws, newPath);
				ItemRecord rec = VersionControlServer.Find(state, from);
				if (rec != null && !rec.Deleted && OtherLock(state, ws, from) == null)
				{
					ws.Pending.RemoveAll(p => VersionControlServer.SamePath(p.Path, from));
					renamed.Add(Pend(state, ws, to, ChangeType.Rename, LockLevel.Unchanged, rec.IsFolder, from));
				}
				return 0;
			});
			renamed.ForEach(VersionControlServer.OnNewPendingChange);
			return renamed.Count;
		}

		/// <summary>Sets or (LockLevel.None) clears this workspace's lock on the items.</summary>
		public int SetLock(string[] paths, LockLevel lockLevel)
		{
			List<PendingChange> changed = new List<PendingChange>();
			Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				foreach (string path in paths)
				{
					string server = ServerItem(ws, path);
					if (lockLevel != LockLevel.None && OtherLock(state, ws, server) != null)
					{
						VersionControlServer.OnNonFatalError(new Failure(string.Format("The item {0} is locked by another user.", server), server, SeverityType.Error));
						continue;
					}
					PendingRecord p = ws.Pending.FirstOrDefault(x => VersionControlServer.SamePath(x.Path, server));
					if (p == null && lockLevel == LockLevel.None)
						continue;
					if (p == null)
					{
						ItemRecord rec = VersionControlServer.Find(state, server);
						if (rec == null)
							continue;
						changed.Add(Pend(state, ws, server, ChangeType.Lock, lockLevel, rec.IsFolder, null));
					}
					else
					{
						p.LockLevel = (int)lockLevel;
						if (lockLevel == LockLevel.None && p.ChangeType == (int)ChangeType.Lock)
							ws.Pending.Remove(p);
						else if (lockLevel == LockLevel.None)
							p.ChangeType &= ~(int)ChangeType.Lock;
						else
							p.ChangeType |= (int)ChangeType.Lock;
						changed.Add(new PendingChange(p, ToLocal(ws, server)));
					}
				}
				return 0;
			});
			changed.ForEach(lockLevel == LockLevel.None ? (Action<PendingChange>)VersionControlServer.OnUndone : VersionControlServer.OnNewPendingChange);
			return changed.Count;
		}

		public PendingChange[] GetPendingChanges()
		{
			return Store.Use(false, state =>
			{
				WorkspaceRecord ws = Record(state);
				return ws.Pending.Select(p => new PendingChange(p, ToLocal(ws, p.Path))).ToArray();
			});
		}

		public PendingChange[] GetPendingChanges(string[] items)
		{
			return GetPendingChanges(items, RecursionType.None);
		}

		public PendingChange[] GetPendingChanges(string[] items, RecursionType recursion)
		{
			return Store.Use(false, state =>
			{
				WorkspaceRecord ws = Record(state);
				string[] servers = items.Select(i => ToServer(ws, i)).Where(s => s != null).ToArray();
				return ws.Pending.Where(p => servers.Any(s => VersionControlServer.IsUnder(p.Path, s, recursion)))
					.Select(p => new PendingChange(p, ToLocal(ws, p.Path))).ToArray();
			});
		}

		public int Undo(string item)
		{
			return Undo(new[] { item }, RecursionType.None);
		}

		public int Undo(string[] items)
		{
			return Undo(items, RecursionType.None);
		}

		public int Undo(string item, RecursionType recursion)
		{
			return Undo(new[] { item }, recursion);
		}

		/// <summary>Drops the pending changes: edited files get their workspace version back, read-only.</summary>
		public int Undo(string[] items, RecursionType recursion)
		{
			List<PendingChange> undone = new List<PendingChange>();
			Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				string[] servers = items.Select(i => ToServer(ws, i)).Where(s => s != null).ToArray();
				foreach (PendingRecord p in ws.Pending.Where(x => servers.Any(s => VersionControlServer.IsUnder(x.Path, s, recursion))).ToList())
				{
					ws.Pending.Remove(p);
					ws.Conflicts.RemoveAll(c => VersionControlServer.SamePath(c.Path, p.Path));
					string local = ToLocal(ws, p.Path);
					int version = LocalVersion(ws, p.SourcePath ?? p.Path);
					if (!p.IsFolder && local != null && version > 0 && (p.ChangeType & (int)(ChangeType.Edit | ChangeType.Delete | ChangeType.Rename)) != 0)
						WriteLocal(p.SourcePath ?? p.Path, version, ToLocal(ws, p.SourcePath ?? p.Path));
					undone.Add(new PendingChange(p, local));
				}
				return 0;
			});
			undone.ForEach(VersionControlServer.OnUndone);
			return undone.Count;
		}

		void WriteLocal(string server, int version, string local)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(local));
			if (File.Exists(local))
				File.SetAttributes(local, FileAttributes.Normal);
			File.Copy(Store.ContentPath(server, version), local, true);
			File.SetAttributes(local, FileAttributes.ReadOnly);
		}

		/// <summary>Commits the pending changes as one changeset. An edit that started from an older
		/// version than the server's, or an item another author locked for check-in, stops it.</summary>
		public int CheckIn(PendingChange[] changes, string comment)
		{
			if (changes == null || changes.Length == 0)
				return 0;
			List<PendingChange> committed = new List<PendingChange>();
			List<Failure> conflicts = new List<Failure>();
			int id = Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				List<PendingRecord> pending = ws.Pending.Where(p => changes.Any(c => VersionControlServer.SamePath(c.ServerItem, p.Path))).ToList();
				foreach (PendingRecord p in pending)
				{
					ItemRecord rec = VersionControlServer.Find(state, p.Path);
					PendingRecord other = OtherLock(state, ws, p.Path);
					if (other != null && other.LockLevel == (int)LockLevel.CheckIn)
						conflicts.Add(new Failure(string.Format("The item {0} is locked for check-in by another user.", p.Path), p.Path, SeverityType.Error));
					else if (rec != null && !rec.Deleted && !rec.IsFolder && (p.ChangeType & (int)ChangeType.Add) == 0 && LocalVersion(ws, p.Path) < rec.Version)
					{
						conflicts.Add(new Failure(string.Format("A newer version of {0} was checked in.", p.Path), p.Path, SeverityType.Error));
						if (!ws.Conflicts.Any(c => VersionControlServer.SamePath(c.Path, p.Path)))
							ws.Conflicts.Add(new ConflictRecord { Id = ++state.LastConflictId, Path = p.Path, TheirVersion = rec.Version, BaseVersion = LocalVersion(ws, p.Path) });
					}
				}
				if (conflicts.Count > 0)
					return 0;
				int csId = ++state.LastChangeset;
				ChangesetRecord cs = new ChangesetRecord { Id = csId, Owner = ws.Owner, Date = DateTime.Now, Comment = comment };
				foreach (PendingRecord p in pending)
				{
					string local = ToLocal(ws, p.Path);
					VersionControlServer.OnBeforeCheckin(new PendingChange(p, local));
					ws.Pending.Remove(p);
					if ((p.ChangeType & ~(int)ChangeType.Lock) == 0)
						continue;
					ItemRecord rec = VersionControlServer.Find(state, p.Path);
					if (rec == null)
					{
						// As a real server, the missing parent folders below the team project are added with it.
						for (string parent = p.Path.Substring(0, p.Path.LastIndexOf('/')); parent.LastIndexOf('/') > 1 && VersionControlServer.Find(state, parent) == null; parent = parent.Substring(0, parent.LastIndexOf('/')))
						{
							state.Items.Add(new ItemRecord { Path = parent, IsFolder = true, ItemId = ++state.LastItemId, Version = csId, CheckinDate = cs.Date });
							cs.Changes.Add(new ChangeRecord { Path = parent, ChangeType = (int)ChangeType.Add });
						}
						rec = new ItemRecord { Path = p.Path, IsFolder = p.IsFolder, ItemId = ++state.LastItemId };
						state.Items.Add(rec);
					}
					rec.Version = csId;
					rec.CheckinDate = cs.Date;
					rec.Deleted = (p.ChangeType & (int)ChangeType.Delete) != 0;
					if (p.SourcePath != null)
					{
						ItemRecord src = VersionControlServer.Find(state, p.SourcePath);
						if (src != null)
						{
							src.Deleted = true;
							src.Version = csId;
							cs.Changes.Add(new ChangeRecord { Path = src.Path, ChangeType = (int)ChangeType.Delete });
						}
					}
					if (!rec.IsFolder && !rec.Deleted)
					{
						string content = Store.ContentPath(rec.Path, csId);
						Directory.CreateDirectory(Path.GetDirectoryName(content));
						File.Copy(local, content, true);
						File.SetAttributes(local, File.GetAttributes(local) | FileAttributes.ReadOnly);
					}
					SetLocalVersion(ws, rec.Path, rec.Deleted ? 0 : csId);
					cs.Changes.Add(new ChangeRecord { Path = rec.Path, ChangeType = p.ChangeType & ~(int)ChangeType.Lock });
					committed.Add(new PendingChange(p, local));
				}
				if (cs.Changes.Count == 0)
				{
					state.LastChangeset--;
					return 0;
				}
				state.Changesets.Add(cs);
				return csId;
			});
			if (conflicts.Count > 0)
				throw new CheckinException("The check-in has conflicts: " + string.Join("; ", conflicts.Select(c => c.Message)), conflicts.ToArray());
			if (id > 0)
				VersionControlServer.OnCommit(id);
			return id;
		}

		public GetStatus Get(GetRequest request, GetOptions options)
		{
			return Get(new[] { request }, options);
		}

		/// <summary>Brings the local copies to the requested versions. A file with a pending edit
		/// that the server changed meanwhile becomes a conflict and keeps its local content.</summary>
		public GetStatus Get(GetRequest[] requests, GetOptions options)
		{
			GetStatus status = new GetStatus();
			List<KeyValuePair<string, string>> got = new List<KeyValuePair<string, string>>();
			Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				foreach (GetRequest request in requests)
				{
					string server = ToServer(ws, request.ItemSpec.Item);
					if (server == null)
					{
						status._failures.Add(new Failure(string.Format("There is no working folder mapping for {0}.", request.ItemSpec.Item), request.ItemSpec.Item, SeverityType.Warning));
						status.NumFailures++;
						continue;
					}
					int target = request.VersionSpec.Resolve(state);
					foreach (ItemRecord current in state.Items.Where(i => VersionControlServer.IsUnder(i.Path, server, request.ItemSpec.RecursionType)).ToList())
					{
						ItemRecord rec = VersionControlServer.VersionAt(state, current.Path, target);
						string local = ToLocal(ws, current.Path);
						int have = LocalVersion(ws, current.Path);
						int want = rec == null || rec.Deleted ? 0 : rec.Version;
						// Only the GetAll flag and, further down, the Overwrite flag are read from
						// options; every other GetOptions flag is ignored. With
						// GetOptions.Preview, for example, this stub still writes and deletes
						// local files and changes the local versions, unlike the real client,
						// where a preview reports the operations without changing anything on
						// disk.
						if (have == want && (options & GetOptions.GetAll) == 0 && (want == 0 || current.IsFolder || File.Exists(local)))
							continue;
						PendingRecord p = ws.Pending.FirstOrDefault(x => VersionControlServer.SamePath(x.Path, current.Path));
						if (p != null && (p.ChangeType & (int)(ChangeType.Edit | ChangeType.Delete | ChangeType.Rename)) != 0)
						{
							if (have != want)
							{
								status.NumConflicts++;
								if (!ws.Conflicts.Any(c => VersionControlServer.SamePath(c.Path, current.Path)))
									ws.Conflicts.Add(new ConflictRecord { Id = ++state.LastConflictId, Path = current.Path, TheirVersion = want, BaseVersion = have });
								VersionControlServer.OnConflict(current.Path, string.Format("{0} has pending changes and a newer version on the server.", current.Path));
							}
							continue;
						}
						if (current.IsFolder)
						{
							if (want > 0) Directory.CreateDirectory(local);
						}
						else if (want == 0)
						{
							if (File.Exists(local))
							{
								File.SetAttributes(local, FileAttributes.Normal);
								File.Delete(local);
							}
						}
						else
						{
							if (File.Exists(local) && (File.GetAttributes(local) & FileAttributes.ReadOnly) == 0 && (options & GetOptions.Overwrite) == 0 && have == 0)
							{
								status._failures.Add(new Failure(string.Format("A writable file {0} is in the way.", local), current.Path, SeverityType.Warning));
								status.NumFailures++;
								continue;
							}
							WriteLocal(current.Path, want, local);
						}
						SetLocalVersion(ws, current.Path, want);
						status.NumOperations++;
						got.Add(new KeyValuePair<string, string>(current.Path, local));
					}
				}
				return 0;
			});
			foreach (KeyValuePair<string, string> g in got)
				VersionControlServer.OnGetting(g.Key, g.Value);
			foreach (Failure f in status._failures)
				VersionControlServer.OnNonFatalError(f);
			return status;
		}

		public Conflict[] QueryConflicts(string[] paths, bool recursive)
		{
			return Store.Use(false, state =>
			{
				WorkspaceRecord ws = Record(state);
				string[] servers = paths.Select(p => ToServer(ws, p)).Where(s => s != null).ToArray();
				return ws.Conflicts.Where(c => servers.Any(s => VersionControlServer.IsUnder(c.Path, s, recursive ? RecursionType.Full : RecursionType.None)))
					.Select(c => new Conflict(c, ToLocal(ws, c.Path)) { Workspace = this }).ToArray();
			});
		}

		/// <summary>Settles a conflict by its Resolution: the local edit then starts from the server's
		/// version, holding their content (AcceptTheirs), the merged file (AcceptMerge) or its own.</summary>
		public void ResolveConflict(Conflict conflict)
		{
			if (conflict.Resolution == Resolution.None)
				return;
			bool resolved = Store.Use(true, state =>
			{
				WorkspaceRecord ws = Record(state);
				ws.Conflicts.RemoveAll(c => c.Id == conflict.ConflictId);
				string local = ToLocal(ws, conflict.ServerItem);
				if (conflict.TheirVersion > 0)
				{
					if (conflict.Resolution == Resolution.AcceptTheirs)
					{
						WriteLocal(conflict.ServerItem, conflict.TheirVersion, local);
						File.SetAttributes(local, FileAttributes.Normal);
					}
					else if (conflict.Resolution == Resolution.AcceptMerge && string.IsNullOrEmpty(conflict.MergedFileName))
					{
						// The internal engine merges only when one side kept the base content.
						bool yoursChanged = !SameContent(local, Store.ContentPath(conflict.ServerItem, conflict.BaseVersion));
						bool theirsChanged = !SameContent(Store.ContentPath(conflict.ServerItem, conflict.TheirVersion), Store.ContentPath(conflict.ServerItem, conflict.BaseVersion));
						if (!conflict.ResolutionOptions.UseInternalEngine || yoursChanged && theirsChanged)
						{
							ws.Conflicts.Add(new ConflictRecord { Id = conflict.ConflictId, Path = conflict.ServerItem, TheirVersion = conflict.TheirVersion, BaseVersion = conflict.BaseVersion });
							return false;
						}
						if (!yoursChanged)
						{
							WriteLocal(conflict.ServerItem, conflict.TheirVersion, local);
							File.SetAttributes(local, FileAttributes.Normal);
						}
					}
					else if (conflict.Resolution == Resolution.AcceptMerge && !string.IsNullOrEmpty(conflict.MergedFileName)
						&& !string.Equals(Path.GetFullPath(conflict.MergedFileName), local, StringComparison.OrdinalIgnoreCase))
					{
						File.SetAttributes(local, FileAttributes.Normal);
						File.Copy(conflict.MergedFileName, local, true);
					}
					SetLocalVersion(ws, conflict.ServerItem, conflict.TheirVersion);
				}
				return true;
			});
			if (!resolved)
				return;
			conflict.IsResolved = true;
			VersionControlServer.OnResolved(conflict);
		}

		static bool SameContent(string a, string b)
		{
			if (!File.Exists(a) || !File.Exists(b))
				return File.Exists(a) == File.Exists(b);
			return File.ReadAllBytes(a).SequenceEqual(File.ReadAllBytes(b));
		}

		#endregion

		public ExtendedItem[][] GetExtendedItems(ItemSpec[] specs, DeletedState deletedState, ItemType itemType)
		{
			return Store.Use(false, state =>
			{
				WorkspaceRecord ws = Record(state);
				List<ExtendedItem[]> result = new List<ExtendedItem[]>();
				foreach (ItemSpec spec in specs)
				{
					string server = ToServer(ws, spec.Item);
					List<ExtendedItem> items = new List<ExtendedItem>();
					if (server != null)
					{
						IEnumerable<string> paths = state.Items.Where(i => VersionControlServer.IsUnder(i.Path, server, spec.RecursionType)).Select(i => i.Path)
							.Concat(ws.Pending.Where(p => VersionControlServer.IsUnder(p.Path, server, spec.RecursionType)).Select(p => p.Path))
							.Distinct(StringComparer.OrdinalIgnoreCase);
						foreach (string path in paths)
						{
							ItemRecord rec = VersionControlServer.Find(state, path);
							PendingRecord p = ws.Pending.FirstOrDefault(x => VersionControlServer.SamePath(x.Path, path));
							bool isFolder = rec != null ? rec.IsFolder : p.IsFolder;
							bool deleted = rec != null && rec.Deleted;
							if (deletedState == DeletedState.NonDeleted && deleted || deletedState == DeletedState.Deleted && !deleted)
								continue;
							if (itemType != ItemType.Any && (itemType == ItemType.Folder) != isFolder)
								continue;
							PendingRecord anyLock = p != null && p.LockLevel != 0 ? p : OtherLock(state, ws, path);
							items.Add(new ExtendedItem
							{
								LocalItem = ToLocal(ws, path),
								SourceServerItem = path,
								ChangeType = p == null ? ChangeType.None : (ChangeType)p.ChangeType,
								LockStatus = anyLock == null ? LockLevel.None : (LockLevel)anyLock.LockLevel,
								VersionLocal = LocalVersion(ws, path),
								VersionLatest = rec == null ? 0 : rec.Version,
								DeletionId = deleted ? rec.Version : 0,
								ItemType = isFolder ? ItemType.Folder : ItemType.File,
								CheckinDate = rec == null ? DateTime.MinValue : rec.CheckinDate
							});
						}
					}
					result.Add(items.ToArray());
				}
				return result.ToArray();
			});
		}
	}
}
