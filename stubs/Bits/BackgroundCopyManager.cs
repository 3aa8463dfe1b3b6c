// Stand-in for the Background Intelligent Transfer Service (BITS), the Windows service behind the
// BackgroundCopyManager COM class that the updater creates (Updater.GetBCM). Compiled as source into
// the updater, it implements the updater's own BITS interfaces (003 Bits/BitsInterfaces.cs) with managed
// objects: a job copies its files from their HTTP URLs to the local names. As with the service, a job
// outlives the process that made it: it is kept as a file (<temp>/BitsStandIn/<id>.job), so another
// process finds it by its id and goes on with it when the process that ran it is gone. Files are
// fetched into the job folder and reach their local names on Complete. Priorities are kept, not
// acted on. Methods the updater never calls throw NotImplementedException.
namespace C1.D2H.Bits
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Net;
	using System.Runtime.InteropServices;
	using System.Threading;

	internal class BackgroundCopyManager : IBackgroundCopyManager
	{
		// BG_E_NOT_FOUND: no job has this id.
		const int BG_E_NOT_FOUND = unchecked((int)0x80200001);

		public void CreateJob(string DisplayName, BG_JOB_TYPE Type, out Guid pJobId, out IBackgroundCopyJob ppJob)
		{
			BackgroundCopyJob job = new BackgroundCopyJob(Guid.NewGuid(), DisplayName);
			job.Save();
			pJobId = job.Id;
			ppJob = job;
		}

		public void GetJob(ref Guid jobID, out IBackgroundCopyJob ppJob)
		{
			ppJob = BackgroundCopyJob.Find(jobID);
			if (ppJob == null)
				throw new COMException("The job was not found.", BG_E_NOT_FOUND);
		}

		public void EnumJobs(uint dwFlags, out IEnumBackgroundCopyJobs ppenum) { throw new NotImplementedException(); }
		public void GetErrorDescription(int hResult, uint LanguageId, out string pErrorDescription) { throw new NotImplementedException(); }
	}

	internal class BackgroundCopyJob : IBackgroundCopyJob
	{
		static readonly string Folder = Path.Combine(Path.GetTempPath(), "BitsStandIn");
		// jobs this process transfers
		static readonly Dictionary<Guid, BackgroundCopyJob> _running = new Dictionary<Guid, BackgroundCopyJob>();

		internal readonly Guid Id;
		string _displayName;
		string _description = String.Empty;
		BG_JOB_STATE _state = BG_JOB_STATE.BG_JOB_STATE_SUSPENDED;
		BG_JOB_PRIORITY _priority = BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL;
		ulong _bytesTotal = UInt64.MaxValue;
		ulong _bytesTransferred;
		uint _filesTransferred;
		int _owner;
		readonly List<string> _remote = new List<string>();
		readonly List<string> _local = new List<string>();

		internal BackgroundCopyJob(Guid id, string displayName)
		{
			Id = id;
			_displayName = displayName;
		}

		string JobPath { get { return Path.Combine(Folder, Id.ToString() + ".job"); } }

		string TempPath(int i) { return Path.Combine(Folder, Id.ToString() + "." + i + ".tmp"); }

		/// <summary>
		/// The job with this id: the one this process transfers, else the one stored; a stored job
		/// left in transfer by a process that is gone is taken over here.
		/// </summary>
		internal static BackgroundCopyJob Find(Guid id)
		{
			lock (_running)
			{
				BackgroundCopyJob job;
				if (_running.TryGetValue(id, out job))
					return job;
			}
			BackgroundCopyJob stored = new BackgroundCopyJob(id, String.Empty);
			if (!stored.Load())
				return null;
			if ((stored._state == BG_JOB_STATE.BG_JOB_STATE_QUEUED ||
				stored._state == BG_JOB_STATE.BG_JOB_STATE_CONNECTING ||
				stored._state == BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING) && !IsAlive(stored._owner))
				stored.Start();
			return stored;
		}

		static bool IsAlive(int pid)
		{
			try
			{
				return !Process.GetProcessById(pid).HasExited;
			}
			catch
			{
				return false;
			}
		}

		bool Load()
		{
			string[] lines;
			try
			{
				lines = File.ReadAllLines(JobPath);
			}
			catch
			{
				return false;
			}
			_state = (BG_JOB_STATE)Enum.Parse(typeof(BG_JOB_STATE), lines[0]);
			_priority = (BG_JOB_PRIORITY)Enum.Parse(typeof(BG_JOB_PRIORITY), lines[1]);
			_bytesTotal = UInt64.Parse(lines[2]);
			_bytesTransferred = UInt64.Parse(lines[3]);
			_filesTransferred = UInt32.Parse(lines[4]);
			_owner = Int32.Parse(lines[5]);
			_displayName = lines[6];
			_description = lines[7];
			for (int i = 8; i + 1 < lines.Length; i += 2)
			{
				_remote.Add(lines[i]);
				_local.Add(lines[i + 1]);
			}
			return true;
		}

		internal void Save()
		{
			lock (this)
			{
				Directory.CreateDirectory(Folder);
				List<string> lines = new List<string>();
				lines.Add(_state.ToString());
				lines.Add(_priority.ToString());
				lines.Add(_bytesTotal.ToString());
				lines.Add(_bytesTransferred.ToString());
				lines.Add(_filesTransferred.ToString());
				lines.Add(_owner.ToString());
				lines.Add(_displayName);
				lines.Add(_description);
				for (int i = 0; i < _remote.Count; i++)
				{
					lines.Add(_remote[i]);
					lines.Add(_local[i]);
				}
				// written aside and moved over, so that another process never reads half a job
				string path = JobPath + "." + Process.GetCurrentProcess().Id;
				File.WriteAllLines(path, lines.ToArray());
				if (File.Exists(JobPath))
					File.Replace(path, JobPath, null);
				else
					File.Move(path, JobPath);
			}
		}

		/// <summary>
		/// The job leaves the queue: its file and the files fetched so far go.
		/// </summary>
		void Remove(BG_JOB_STATE state)
		{
			lock (_running)
				_running.Remove(Id);
			lock (this)
			{
				_state = state;
				File.Delete(JobPath);
				for (int i = 0; i < _remote.Count; i++)
					File.Delete(TempPath(i));
			}
		}

		void Start()
		{
			_state = BG_JOB_STATE.BG_JOB_STATE_QUEUED;
			_owner = Process.GetCurrentProcess().Id;
			Save();
			lock (_running)
				_running[Id] = this;
			Thread thread = new Thread(Transfer);
			thread.IsBackground = true;
			thread.Start();
		}

		bool Set(BG_JOB_STATE state)
		{
			lock (this)
			{
				// Cancel or Complete took the job out of the queue meanwhile, here or in another process
				if (_state == BG_JOB_STATE.BG_JOB_STATE_CANCELLED || _state == BG_JOB_STATE.BG_JOB_STATE_ACKNOWLEDGED ||
					!File.Exists(JobPath))
					return false;
				_state = state;
				Save();
				return true;
			}
		}

		void Transfer()
		{
			try
			{
				if (!Set(BG_JOB_STATE.BG_JOB_STATE_CONNECTING))
					return;
				ulong total = 0;
				foreach (string remote in _remote)
				{
					WebRequest req = WebRequest.Create(remote);
					req.Method = "HEAD";
					using (WebResponse resp = req.GetResponse())
						total += (ulong)resp.ContentLength;
				}
				_bytesTotal = total;
				_bytesTransferred = 0;
				_filesTransferred = 0;
				if (!Set(BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING))
					return;
				byte[] buffer = new byte[8192];
				for (int i = 0; i < _remote.Count; i++)
				{
					using (WebResponse resp = WebRequest.Create(_remote[i]).GetResponse())
					using (Stream input = resp.GetResponseStream())
					using (Stream output = File.Create(TempPath(i)))
						for (int n; (n = input.Read(buffer, 0, buffer.Length)) > 0;)
						{
							output.Write(buffer, 0, n);
							_bytesTransferred += (ulong)n;
							if (!Set(BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING))
								return;
						}
					_filesTransferred++;
				}
				Set(BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED);
			}
			catch (ThreadAbortException)
			{
				// the process ends: the job stays as it is, for the next process that asks for it
			}
			catch
			{
				Set(BG_JOB_STATE.BG_JOB_STATE_ERROR);
			}
			finally
			{
				lock (_running)
					_running.Remove(Id);
			}
		}

		public void AddFile(string RemoteUrl, string LocalName)
		{
			Uri uri = new Uri(RemoteUrl, UriKind.Absolute);
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
				throw new ArgumentException("Only HTTP URLs can be transferred.", "RemoteUrl");
			_remote.Add(RemoteUrl);
			_local.Add(Path.GetFullPath(LocalName));
			Save();
		}

		public void Resume()
		{
			if (_state == BG_JOB_STATE.BG_JOB_STATE_SUSPENDED || _state == BG_JOB_STATE.BG_JOB_STATE_ERROR)
				Start();
		}

		public void Cancel()
		{
			Remove(BG_JOB_STATE.BG_JOB_STATE_CANCELLED);
		}

		public void Complete()
		{
			if (_state == BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED)
				for (int i = 0; i < _remote.Count; i++)
				{
					File.Copy(TempPath(i), _local[i], true);
				}
			Remove(BG_JOB_STATE.BG_JOB_STATE_ACKNOWLEDGED);
		}

		public void GetProgress(out _BG_JOB_PROGRESS pVal)
		{
			pVal = new _BG_JOB_PROGRESS();
			pVal.BytesTotal = _bytesTotal;
			pVal.BytesTransferred = _bytesTransferred;
			pVal.FilesTotal = (uint)_remote.Count;
			pVal.FilesTransferred = _filesTransferred;
		}

		public void GetState(out BG_JOB_STATE pVal) { pVal = _state; }
		public void SetDescription(string Val) { _description = Val; Save(); }
		public void SetPriority(BG_JOB_PRIORITY Val) { _priority = Val; Save(); }
		public void GetPriority(out BG_JOB_PRIORITY pVal) { pVal = _priority; }

		public void AddFileSet(uint cFileCount, ref _BG_FILE_INFO pFileSet) { throw new NotImplementedException(); }
		public void EnumFiles(out IEnumBackgroundCopyFiles pEnum) { throw new NotImplementedException(); }
		public void Suspend() { throw new NotImplementedException(); }
		public void GetId(out Guid pVal) { throw new NotImplementedException(); }
		public void GetType(out BG_JOB_TYPE pVal) { throw new NotImplementedException(); }
		public void GetTimes(out _BG_JOB_TIMES pVal) { throw new NotImplementedException(); }
		public void GetError(out IBackgroundCopyError ppError) { throw new NotImplementedException(); }
		public void GetOwner(out string pVal) { throw new NotImplementedException(); }
		public void SetDisplayName(string Val) { throw new NotImplementedException(); }
		public void GetDisplayName(out string pVal) { throw new NotImplementedException(); }
		public void GetDescription(out string pVal) { throw new NotImplementedException(); }
		public void SetNotifyFlags(uint Val) { throw new NotImplementedException(); }
		public void GetNotifyFlags(out uint pVal) { throw new NotImplementedException(); }
		public void SetNotifyInterface(object Val) { throw new NotImplementedException(); }
		public void GetNotifyInterface(out object pVal) { throw new NotImplementedException(); }
		public void SetMinimumRetryDelay(uint Seconds) { throw new NotImplementedException(); }
		public void GetMinimumRetryDelay(out uint Seconds) { throw new NotImplementedException(); }
		public void SetNoProgressTimeout(uint Seconds) { throw new NotImplementedException(); }
		public void GetNoProgressTimeout(out uint Seconds) { throw new NotImplementedException(); }
		public void GetErrorCount(out uint Errors) { throw new NotImplementedException(); }
		public void SetProxySettings(BG_JOB_PROXY_USAGE ProxyUsage, string ProxyList, string ProxyBypassList) { throw new NotImplementedException(); }
		public void GetProxySettings(out BG_JOB_PROXY_USAGE pProxyUsage, out string pProxyList, out string pProxyBypassList) { throw new NotImplementedException(); }
		public void TakeOwnership() { throw new NotImplementedException(); }
	}
}
