// Stand-in for the team server: its data kept in a folder on this machine. The folder is
// $TFS_STANDIN_ROOT/<host>_<port> (default root: the local application data folder), holding
// state.xml (items, changesets, workspaces, pending changes, locks) and content/<changeset>/...
// (each checked-in version of each file). The acting user is $TFS_STANDIN_USER or the login name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace Microsoft.TeamFoundation.StandIn
{
	public class ItemRecord
	{
		[XmlAttribute] public string Path;
		[XmlAttribute] public bool IsFolder;
		[XmlAttribute] public int Version;
		[XmlAttribute] public int ItemId;
		[XmlAttribute] public bool Deleted;
		[XmlAttribute] public DateTime CheckinDate;
	}

	public class ChangeRecord
	{
		[XmlAttribute] public string Path;
		[XmlAttribute] public int ChangeType;
	}

	public class ChangesetRecord
	{
		[XmlAttribute] public int Id;
		[XmlAttribute] public string Owner;
		[XmlAttribute] public DateTime Date;
		public string Comment;
		public List<ChangeRecord> Changes = new List<ChangeRecord>();
	}

	public class MappingRecord
	{
		[XmlAttribute] public string ServerItem;
		[XmlAttribute] public string LocalItem;
	}

	public class LocalVersionRecord
	{
		[XmlAttribute] public string Path;
		[XmlAttribute] public int Version;
	}

	public class PendingRecord
	{
		[XmlAttribute] public string Path;
		[XmlAttribute] public string SourcePath;
		[XmlAttribute] public int ChangeType;
		[XmlAttribute] public int LockLevel;
		[XmlAttribute] public bool IsFolder;
		[XmlAttribute] public DateTime Date;
	}

	public class ConflictRecord
	{
		[XmlAttribute] public int Id;
		[XmlAttribute] public string Path;
		[XmlAttribute] public int TheirVersion;
		[XmlAttribute] public int BaseVersion;
	}

	public class WorkspaceRecord
	{
		[XmlAttribute] public string Name;
		[XmlAttribute] public string Owner;
		[XmlAttribute] public string Computer;
		public List<MappingRecord> Mappings = new List<MappingRecord>();
		public List<LocalVersionRecord> LocalVersions = new List<LocalVersionRecord>();
		public List<PendingRecord> Pending = new List<PendingRecord>();
		public List<ConflictRecord> Conflicts = new List<ConflictRecord>();
	}

	[XmlRoot("server")]
	public class StateRecord
	{
		[XmlAttribute] public int LastChangeset;
		[XmlAttribute] public int LastItemId;
		[XmlAttribute] public int LastConflictId;
		public List<ItemRecord> Items = new List<ItemRecord>();
		public List<ChangesetRecord> Changesets = new List<ChangesetRecord>();
		public List<WorkspaceRecord> Workspaces = new List<WorkspaceRecord>();
	}

	/// <summary>The folder that plays the server, with its state read and written under a lock.</summary>
	public class ServerStore
	{
		static readonly Dictionary<string, ServerStore> _stores = new Dictionary<string, ServerStore>(StringComparer.OrdinalIgnoreCase);
		static readonly XmlSerializer _serializer = new XmlSerializer(typeof(StateRecord));

		public static string UserName
		{
			get
			{
				string user = Environment.GetEnvironmentVariable("TFS_STANDIN_USER");
				return string.IsNullOrEmpty(user) ? Environment.UserName : user;
			}
		}

		public static string Root
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("TFS_STANDIN_ROOT");
				if (string.IsNullOrEmpty(root))
					root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TeamServerStandIn");
				return root;
			}
		}

		public static ServerStore For(Uri uri)
		{
			string folder = Path.Combine(Root, uri.Host + "_" + uri.Port);
			lock (_stores)
			{
				ServerStore store;
				if (!_stores.TryGetValue(folder, out store))
				{
					store = new ServerStore(folder);
					_stores.Add(folder, store);
				}
				return store;
			}
		}

		readonly string _folder;

		ServerStore(string folder)
		{
			_folder = folder;
			Directory.CreateDirectory(Path.Combine(folder, "content"));
		}

		string StateFile
		{
			get { return Path.Combine(_folder, "state.xml"); }
		}

		/// <summary>Runs an action on the state; with save, the changed state is written back.</summary>
		public T Use<T>(bool save, Func<StateRecord, T> action)
		{
			lock (this)
			{
				using (FileStream lockFile = OpenLock())
				{
					StateRecord state;
					if (File.Exists(StateFile))
						using (FileStream fs = File.OpenRead(StateFile))
							state = (StateRecord)_serializer.Deserialize(fs);
					else
						state = new StateRecord();
					T result = action(state);
					if (save)
					{
						string tmp = StateFile + ".tmp";
						using (FileStream fs = File.Create(tmp))
							_serializer.Serialize(fs, state);
						if (File.Exists(StateFile))
							File.Delete(StateFile);
						File.Move(tmp, StateFile);
					}
					return result;
				}
			}
		}

		FileStream OpenLock()
		{
			string path = Path.Combine(_folder, "state.lock");
			for (int i = 0; ; i++)
			{
				try
				{
					return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
				}
				catch (IOException)
				{
					if (i > 200)
						throw;
					Thread.Sleep(50);
				}
			}
		}

		/// <summary>The file holding one checked-in version of a server item.</summary>
		public string ContentPath(string serverItem, int changeset)
		{
			string rel = serverItem.TrimStart('$', '/').Replace('/', Path.DirectorySeparatorChar);
			return Path.Combine(Path.Combine(Path.Combine(_folder, "content"), changeset.ToString()), rel);
		}
	}
}
