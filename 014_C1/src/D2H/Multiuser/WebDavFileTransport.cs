/*
 * Implements the FileTransport operations over WebDAV through one Resource object whose Address
 * follows the remote file, with its session rebuilt from current credentials and proxy when
 * settings change, if asked to. Remote addresses come from resolving the relative file name, with
 * backslashes turned into slashes, against the remote folder URI. Locking is cooperative: a short
 * server lock guards a read-check-write of a custom property holding a GUID token and is then
 * released, and uploads write a held token back to that property. Most failures are pushed to the
 * error tracer and turned into false or null, while ThreadAbortException is rethrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Independentsoft.Webdav;
using C1.Util.Localization;
using C1.D2H.Multiuser.Log;
using System.Collections.Specialized;

namespace C1.D2H.Multiuser
{
	internal class WebDavFileTransport : FileTransport
	{
		/// <summary>
		/// The single WebDAV resource used for every request; InitWebDav resets its Session and
		/// Address, and the FileName setter keeps its Address current.
		/// </summary>
		private Resource _webdav;
		
		#region Constructors

		internal WebDavFileTransport(string relativeFileName, TransportSettings settings, IErrorTracer tracer)
			: this(relativeFileName, settings, tracer, true)
		{
		}

		/// <summary>
		/// With reconectWhenSettingsChanged true, any SettingsChanged event makes Reconnect build a
		/// fresh session from the new credentials and proxy.
		/// </summary>
		internal WebDavFileTransport(string relativeFileName, TransportSettings settings, IErrorTracer tracer, bool reconectWhenSettingsChanged)
			: base(relativeFileName, settings, tracer)
		{
			if (reconectWhenSettingsChanged)
				_settings.SettingsChanged += new EventHandler(_settings_Changed);
			InitWebDav();
		}

		/// <summary>
		/// The child name is appended to the parent's FileName as plain string concatenation, so a
		/// separator must already be present; for example "docs/" plus "a.htm" gives "docs/a.htm".
		/// </summary>
		internal WebDavFileTransport(string relativeFileName, FileTransport parentDir)
			: this(parentDir.FileName + relativeFileName, parentDir.TransportSettings, parentDir.Tracer)
		{
		}

		#endregion

		internal override string FileName
		{
			// While _webdav is still null, only the base name changes, and InitWebDav sets the
			// address later.
			set
			{
				base.FileName = value;
				if (_webdav != null)
					_webdav.Address = FullRemoteFileName;
			}
			get
			{
				return base.FileName;
			}
		}

		internal override string FullRemoteFileName
		{
			get
			{
				Uri parentDir = new Uri(_settings.RemoteFolder);
				if (_relativeFileName.Length > 0)
				{
					string fileName = _relativeFileName;
					fileName = fileName.Replace('\\', '/');
					parentDir = new Uri(parentDir, fileName);
				}
				return parentDir.ToString();
			}
		}

		private void _settings_Changed(object sender, EventArgs e)
		{
			Reconnect();
		}

		private void InitWebDav()
		{
			if (_webdav == null)
				_webdav = new Resource(GetWebDavSession());
			else
				_webdav.Session = GetWebDavSession();
			// The address is set only once a remote folder exists, because building a Uri from an
			// empty folder string would throw.
			if (this.TransportSettings.RemoteFolder.Length > 0 && _relativeFileName != null)
				_webdav.Address = this.FullRemoteFileName;
		}

		private WebdavSession GetWebDavSession()
		{
			return new WebdavSession(_settings.GetCredentials(), _settings.WebProxy);
		}

		private void Reconnect()
		{
			InitWebDav();
		}
		
		/// <summary>
		/// Creates the local target folder first. Errors are pushed and give false, and the wait
		/// for the file to stop being busy happens only after a successful download.
		/// </summary>
		internal override bool Download(string to)
		{
			bool bResult = true;
			try
			{
				string dirName = Path.GetDirectoryName(to);
				if (!Directory.Exists(dirName))
					Directory.CreateDirectory(dirName);
				_webdav.Download(this.FullRemoteFileName, to);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
				bResult = false;
			}

			if (bResult)
				Util.WaitWhileFileIsBusy(to);

            return bResult;
		}

		internal override bool DownloadAsynchronous(string to, string caption)
		{
			FileDownload download = null;
			AsyncOperationProxy proxy = null;

			Logger.BeginWrite(this, "DownloadAsynchronous");
			try
			{
				string dirName = Path.GetDirectoryName(to);
				if (!Directory.Exists(dirName))
					Directory.CreateDirectory(dirName);

				// The remote size is read first so the progress proxy can measure the transfer
				// against the full length.
				long fileSize = _webdav.GetSize();

				proxy = _tracer.GetAsyncProxy(this, caption);
				proxy.Length = fileSize;
				proxy.ListenEvent(_webdav, true);

				download = _webdav.DownloadFile(this.FullRemoteFileName, to);

                // Blocks until the proxy reports the end of the transfer. Clearing the locals
                // afterwards keeps the abort handler below from aborting a transfer that already
                // finished.
                bool bResult = (proxy.WaitEnd() == AsyncOperationStatus.Successfully);
                download = null;
                proxy = null;
                if (bResult)
                    Util.WaitWhileFileIsBusy(to);
                return bResult;
            }
			catch (ThreadAbortException)
			{
				// On thread abort, the running transfer is cancelled and the proxy's wait stopped,
				// then the abort continues.
				if (download != null)
					download.Abort();
				if (proxy != null)
					proxy.StopWait(download);
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
				return false;
			}
			finally
			{
				Logger.EndWrite();
			}
		}

		/// <summary>
		/// Uploads either the temp copy or the local copy, then writes any held lock token back to
		/// the custom lock property.
		/// </summary>
		internal override bool Upload(bool fromTempFolder)
		{
			string filename = fromTempFolder ? FullTempFileName : FullLocalFileName;
			bool bResult = true;
			try
			{
				_webdav.Upload(this.FullRemoteFileName, filename);
				if (this.LockToken.Length > 0) RestoreD2HLock();
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
				bResult = false;
			}
			return bResult;
		}

		protected internal override bool Upload(string from)
		{
			return Upload(from, this.FullRemoteFileName);
		}

		/// <summary>
		/// Resource.Upload takes the remote address first and the local path second, the opposite
		/// order to this method's parameters.
		/// </summary>
		protected internal bool Upload(string from, string to)
		{
			bool bResult = true;
			try
			{
				_webdav.Upload(to, from);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
				bResult = false;
			}
			return bResult;
		}

		internal override bool UploadAsynchronous(bool fromTempFolder, string caption)
		{
			string filename = fromTempFolder ? FullTempFileName : FullLocalFileName;
			Logger.BeginWrite(this, "UploadAsynchronous");
			FileUpload upload = null;
			AsyncOperationProxy proxy = null;
			try
			{
				// FileName is relative, so its directory part is created under the remote folder
				// before the upload. Path.GetDirectoryName gives an empty string for a bare file
				// name, which skips this step.
				string fileDir = Path.GetDirectoryName(FileName);
				if (fileDir.Length > 0)
					this.CreateFolder(fileDir);
				FileInfo fileinfo = new FileInfo(filename);
				long fileLength = fileinfo.Length;
				
				proxy = _tracer.GetAsyncProxy(this, caption);
				proxy.Length = fileLength;
				proxy.ListenEvent(_webdav, false);

				upload = _webdav.UploadFile(this.FullRemoteFileName, filename);

				bool bResult = (proxy.WaitEnd() == AsyncOperationStatus.Successfully);
				upload = null;
				proxy = null;
				Logger.WriteString("Result: {0}", bResult);
                // A finished upload still reports false if writing the held lock token back fails.
                if (bResult && this.LockToken.Length > 0) bResult = RestoreD2HLock();
                return bResult;
			}
			catch (ThreadAbortException)
			{
				if (upload != null)
					upload.Abort();
				if (proxy != null)
					proxy.StopWait(upload);
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
				return false;
			}
			finally
			{
				Logger.EndWrite();
			}
		}

		/// <summary>
		/// Writes the token held by this instance into the custom lock property and returns
		/// SetProperty's result.
		/// </summary>
		private bool RestoreD2HLock()
		{
			Property prop = new Property(Const.WebDav.LockPropertyName);
			prop.Value = this.LockToken;
			return SetProperty(prop);
		}

		internal override bool RemoteFileExists(string address)
		{
			bool res = false;
			try
			{
				res = _webdav.Exists(address);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			return res;
		}

		/// <summary>
		/// Lists the members with the refresh property set, recursively if asked. On a listing
		/// error the result is null rather than an empty array, and GetChildTransports passes that
		/// null on.
		/// </summary>
		internal override ResourceProperties[] GetChildResources(bool recursive)
		{
			ResourceInfo[] ri = null;
			try
			{
				ri = _webdav.List(
					this.FullRemoteFileName,
					Const.WebDav.RefreshPropertyNames,
					recursive);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}

			if (ri == null)
				return null;
            ResourceProperties[] props = new ResourceProperties[ri.Length];
			for (int n = 0; n < ri.Length; n++)
				props[n] = Convert(ri[n].Address, ri[n].Properties);
			return props;
		}

		/// <summary>
		/// A resource counts as a folder if either the collection flag or the folder flag is "1",
		/// and as locked if either the server lock discovery or the custom lock property has a
		/// value. Only files get a date and length; a missing or unparsable content length makes
		/// the Length parse throw, which sets -1.
		/// </summary>
		private ResourceProperties Convert(string address, PropertyCollection propsCol)
		{
			ResourceProperties res = new ResourceProperties(address);
			
			Property collProp = propsCol[DavProperty.IsCollection];
			Property folderProp = propsCol[DavProperty.IsFolder];
			res.IsDirectory =
				(collProp != null && collProp.Value == "1") ||
				(folderProp != null && folderProp.Value == "1");
			Property lockDiscovery = propsCol[DavProperty.LockDiscovery];
			Property d2hLock = propsCol[Const.WebDav.LockPropertyName];
			
			res.IsLocked =
				(lockDiscovery != null && lockDiscovery.Value.Length > 0) ||
				(d2hLock != null && d2hLock.Value.Length > 0);
			
			res.ResourceState = ResourceState.Exist;
			
			if (!res.IsDirectory)
			{
				if (propsCol[DavProperty.GetLastModified] != null)
					res.LastModified = ParseWebDavDate(propsCol[DavProperty.GetLastModified].Value);
                try
                {
                    res.Length = long.Parse(propsCol[DavProperty.GetContentLength].Value);
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch
                {
                    res.Length = -1;
                }
			}

			return res;
		}

		/// <summary>
		/// Accepts any of the three HTTP date forms below, using en-US names with user overrides
		/// off and converting the result to UTC. An unparsable value is pushed as an error and
		/// returns DateTime.MinValue.
		/// </summary>
		private DateTime ParseWebDavDate(string time) 
		{
			try
			{
				DateTimeFormatInfo providerNullDTFI = new CultureInfo("en-US", false).DateTimeFormat;
				return DateTime.ParseExact(time,
					GetHTTPDateFormats(providerNullDTFI),
					providerNullDTFI,
					DateTimeStyles.AllowLeadingWhite |
					DateTimeStyles.AllowTrailingWhite |
					DateTimeStyles.AllowInnerWhite |
					DateTimeStyles.AdjustToUniversal);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			return DateTime.MinValue;
		}

		private static string[] GetHTTPDateFormats(DateTimeFormatInfo dtfi)
		{
			return new string[] {
									//RFC1123 full date and time representation
									dtfi.RFC1123Pattern,
									//RFC850 full date and time representation
									"dddd, dd-MMM-yy HH:mm:ss \\G\\M\\T",
									//ANSI C full date and time reprsentation
									"ddd MMM d HH:mm:ss yyyy"
								};
		}

		/// <summary>
		/// Takes a short WebDAV lock and sends its first token in an If header, so the property
		/// read and write below happen under that lock. A tracer error or a non-empty custom lock
		/// property means failure with LockException; otherwise a new GUID is stored and kept as
		/// LockToken. The finally block tries to release the server lock and ignores errors from
		/// that release, leaving only the custom property to mark the file as locked.
		/// </summary>
		internal override bool Lock()
		{
			bool bResult = false;
			ActiveLock activeLock = null;
			try
			{
				activeLock = _webdav.Lock();

				_webdav.RequestHeader = new string[] 
					{ GetLockOwnerHeader(this.FullRemoteFileName, activeLock.Token[0]) };

				Property d2hLock = GetProperty(Const.WebDav.LockPropertyName);

				// GetProperty returns null both on failure and when the property is absent, so
				// pushed errors are checked through the tracer to tell these apart.
				if (_tracer.HasErrors())
				{
					this.PushError(new LockException(Tracer.PopError()));
				}
				else if (d2hLock != null && d2hLock.DecodedValue.Length > 0)
				{
					this.PushError(new LockException());
				}
				else
				{
					Guid guid = Guid.NewGuid();
					if (d2hLock == null)
						d2hLock = new Property(Const.WebDav.LockPropertyName);
					d2hLock.Value = guid.ToString();
					if (!SetProperty(d2hLock))
						this.PushError(new LockException(Tracer.PopError()));
					else
					{
						this.LockToken = d2hLock.Value;
						bResult = true;
					}
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(new LockException(ex));
			}
			finally
			{
				_webdav.RequestHeader = null;
				if (activeLock != null)
					try
					{
						_webdav.Unlock(activeLock);
					}
					catch (ThreadAbortException)
					{
						throw;
					}
					catch{}
			}

			return bResult;
		}

		/// <summary>
		/// With force, the custom property is removed and the held token dropped with no check.
		/// Otherwise the method acts only when IsUserAlreadyLock holds, returning false with no
		/// error when it does not. It takes the same short server lock and clears the property only
		/// while it still equals the held token; an empty or different value is reported as
		/// LockAlreadyReleaseException and the held token is dropped.
		/// </summary>
		internal override bool Unlock(bool force)
		{
			bool bResult = false;
			try
			{
				if (force)
				{
					_webdav.RemoveProperty(Const.WebDav.LockPropertyName);
					_lockToken = string.Empty;
					bResult = true;
				}
				else if (IsUserAlreadyLock())
				{
					if (this.IsVersionFile)
						_tracer.WriteLine(Const.Messages.UnlockVersionFile, LogLevel.Info);
					else
						_tracer.WriteLine(string.Format(Const.Messages.UnlockFile, FileName), LogLevel.Info);

					ActiveLock activeLock = null;
					try
					{
						activeLock = _webdav.Lock();
						_webdav.RequestHeader = new string[] 
							{ GetLockOwnerHeader(this.FullRemoteFileName, activeLock.Token[0]) };

						Property d2hLock = GetProperty(Const.WebDav.LockPropertyName);

						if (_tracer.HasErrors())
						{
							this.PushError(new UnlockException(Tracer.PopError()));
						}
						else if (d2hLock != null && (d2hLock.DecodedValue.Length == 0 || d2hLock.DecodedValue != _lockToken))
						{
							this.PushError(new LockAlreadyReleaseException());
							_lockToken = string.Empty;
						}
						else
						{
							d2hLock.Value = string.Empty;
							if (!SetProperty(d2hLock))
								this.PushError(new LockException(Tracer.PopError()));
							else
							{
								_lockToken = string.Empty;
								bResult = true;
							}
						}
					}
					catch (ThreadAbortException)
					{
						throw;
					}
					catch (Exception ex)
					{
						this.PushError(new UnlockException(ex));
					}
					finally
					{
						_webdav.RequestHeader = null;
						if (activeLock != null)
							try
							{
								_webdav.Unlock(activeLock);
							}
							catch (ThreadAbortException)
							{
								throw;
							}
							catch{}
					}
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(new UnlockException(ex));
			}
			return bResult;
		}

		/// <summary>
		/// Returns null after pushing an error when the request fails, so callers consult the
		/// tracer to tell that apart from an absent property.
		/// </summary>
		protected Property GetProperty(PropertyName propName)
		{
			Property propFind = null;
			try
			{
				propFind = _webdav.GetProperty(propName);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			return propFind;
		}

		/// <summary>
		/// Success means the server answered with a multistatus; a null answer or an exception
		/// counts as failure.
		/// </summary>
		protected bool SetProperty(Property prop)
		{
			bool result = false;
			try
			{
				MultiStatus ms = _webdav.SetProperty(prop);
				result = ms != null;
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			return result;
		}

		/// <summary>
		/// Has three outcomes: null when reading failed, with the error pushed again; the decoded
		/// token when one is set; and an empty string when the property is absent or empty.
		/// </summary>
		internal override string GetLockProperty()
		{
			Property d2hLock = GetProperty(Const.WebDav.LockPropertyName);

			if (_tracer.HasErrors())
			{
				this.PushError(Tracer.PopError());
				return null;
			}
			if (d2hLock != null && d2hLock.DecodedValue.Length > 0)
			{
				return d2hLock.DecodedValue;
			}
			return string.Empty;
		}

		/// <summary>
		/// On success, a new transport for the destination is built through FileTransport.Create,
		/// and this instance keeps its old address.
		/// </summary>
		internal override FileTransport Move(string newfilename)
		{
			try
			{
				if (_webdav.Move(FullRemoteFileName, newfilename, true))
					return FileTransport.Create(newfilename, _settings, _tracer);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			return null;
		}

		internal override FileTransport Copy(string newfilename)
		{
			try
			{
				if (_webdav.Copy(this.FullRemoteFileName, newfilename, true))
					return FileTransport.Create(newfilename, _settings, _tracer);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			return null;
		}

		internal override bool CreateFolder(string relativeDir)
		{
			bool result = false;
			Logger.BeginWrite(this, "CreateFolder");
			Logger.WriteString(relativeDir);
			try
			{
				relativeDir = relativeDir.Replace('\\', '/').Trim(new char[]{' ', '/'});
				Uri remoteDir = new Uri(this.TransportSettings.RemoteFolder);
				Uri uri = new Uri(remoteDir, relativeDir, false);
				string abspath = uri.AbsolutePath.Trim(new char[]{'/'});
				string remoteBase = uri.AbsoluteUri;
				int pos = remoteBase.IndexOf(abspath);
				remoteBase = remoteBase.Substring(0, pos);

				StringCollection uriCollection = new StringCollection();
				do
				{
					string url = remoteBase + abspath;
					if (_webdav.Exists(url))
						break;
					uriCollection.Add(url);
					
					pos = abspath.LastIndexOf('/');
					if (pos != -1)
						abspath = abspath.Substring(0, pos);
				} while (pos != -1);

				bool bRes = true;
				// Creation stops at the first folder that fails, and that false becomes the
				// result.
				for (int n = uriCollection.Count - 1; n >= 0 && bRes != false; n--)
				{
					Logger.WriteString(uriCollection[n]);
					bRes = _webdav.CreateFolder(uriCollection[n]);
				}

				result = bRes;
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			finally
			{
				Logger.WriteString("Result: {0}", result);
				Logger.EndWrite();
			}
			return result;
		}

        /// <summary>
        /// With verify, a missing resource gives false without pushing an error.
        /// </summary>
        internal override bool Delete(bool verify)
        {
            try
            {
                if (verify && !_webdav.Exists())
                    return false;
                return _webdav.Delete(FullRemoteFileName);
            }
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
                this.PushError(ex);
			}
            return false;
        }

		/// <summary>
		/// Reads the whole remote file as UTF-8 text with a GET carrying "Translate: f", which asks
		/// for the stored file rather than server-processed output. A status other than OK returns
		/// null without an error being pushed.
		/// </summary>
		internal override StringBuilder GetFileSource()
		{
			HttpWebRequest req = null;
			HttpWebResponse resp = null;
			StringWriter sw = null;
			try
			{
				req = _webdav.GetRequest(this.FullRemoteFileName, "GET");
				if (req != null)
				{
					req.Headers.Add("Translate", "f");
					resp = req.GetResponse() as HttpWebResponse;
					if (resp.StatusCode == HttpStatusCode.OK)
					{
						sw = new StringWriter();
						Stream stream = resp.GetResponseStream();
						byte[] buff = new byte[1024];
						int num;
						UTF8Encoding enc = new UTF8Encoding();
						// One decoder serves all 1024-byte chunks, so a multi-byte UTF-8
						// character split across chunks is still decoded whole.
						Decoder dec = enc.GetDecoder();
						char[] chars = new char[enc.GetMaxCharCount(buff.Length)];
						while ((num = stream.Read(buff, 0, buff.Length)) > 0)
							sw.Write(chars, 0, dec.GetChars(buff, 0, num, chars, 0));
						StringBuilder res = sw.GetStringBuilder();
						return res;
					}
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			finally
			{
				if (sw != null)
					sw.Close();
				if (resp != null)
					resp.Close();
				if (req != null)
					req.Abort();
			}
			return null;
		}

		/// <summary>
		/// Tries to create the immediate parent collection first and ignores any error from that.
		/// Stream.Length requires a seekable reader; a non-seekable one throws, and that is pushed
		/// as an error. With overrideIfExist false, "If-None-Match: *" makes the server refuse an
		/// existing target with 412 Precondition Failed, which returns false without pushing an
		/// error; other failures are pushed.
		/// </summary>
		internal override bool PutData(Stream reader, bool overrideIfExist)
		{
			bool bResult = false;
			HttpWebRequest req = null;
			HttpWebResponse resp = null;
			Stream stream = null;

			string dirname = Path.GetDirectoryName(FileName);
			if (dirname != null && dirname.Length > 0)
			{
				try
				{
					Uri dirUri = new Uri(new Uri(this.TransportSettings.RemoteFolder), dirname);
					_webdav.CreateCollection(dirUri.ToString());
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception)
				{}
			}
			try
			{
				req = _webdav.GetRequest(this.FullRemoteFileName, "PUT");

				if (!overrideIfExist)
					req.Headers.Add("If-None-Match: *");

				req.ContentLength = reader.Length;
				stream = req.GetRequestStream();

				byte[] buff = new byte[1024];
				int num;
				while ((num = reader.Read(buff, 0, buff.Length)) > 0)
					stream.Write(buff, 0, num);

				stream.Close();
				stream = null;

				resp = (HttpWebResponse)req.GetResponse();

				bResult = true;
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				if (!(ex is WebException) || ((WebException)ex).Response == null || ((HttpWebResponse)((WebException)ex).Response).StatusCode != HttpStatusCode.PreconditionFailed)
					this.PushError(ex);
				return false;
			}
			finally
			{
				if (stream != null)
					stream.Close();
				if (resp != null)
					resp.Close();
				if (req != null)
					req.Abort();
			}

			return bResult;
		}

		private string GetLockOwnerHeader(string uri, string locktoken)
		{
			if (locktoken != null  && locktoken.Length > 0)
				return string.Format("If:<{0}> (<{1}>)", uri, locktoken);
			return string.Empty;
		}

		/// <summary>
		/// The base class cleanup runs only when the server-side unlock reports success.
		/// </summary>
		internal override void AbsoluteUnlock()
		{
			try
			{
				if (_webdav.Unlock())
					base.AbsoluteUnlock();
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
		}

		internal override FileTransport[] GetChildTransports(bool recursive)
		{
			ResourceProperties[] children = GetChildResources(recursive);
			if (children == null)
				return null;
			FileTransport[] transports = new FileTransport[children.Length];
			Uri remoteDir = new Uri(this.TransportSettings.RemoteFolder);
			for (int n = 0; n < children.Length; n++)
			{
				ResourceProperties prop = children[n];
				string path = remoteDir.MakeRelative(new Uri(prop.Address, true)).TrimEnd(new char[]{Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar});
				transports[n] = FileTransport.Create(path, this.TransportSettings, this.Tracer, prop);
			}
			return transports;
		}

		/// <summary>
		/// Requests the refresh properties at depth zero and merges every property from every
		/// response and propstat into one collection. It returns false when the server sends
		/// nothing usable; otherwise the converted result replaces _properties.
		/// </summary>
		internal override bool RefreshProperties()
		{
			bool bres = false;
			MultiStatus multiStatus = null;
			try
			{
				multiStatus = _webdav.GetProperties(Const.WebDav.RefreshPropertyNames, Const.WebDav.DepthZero);
				if (multiStatus != null && multiStatus.Response != null && multiStatus.Response.Length > 0)
				{
					PropertyCollection propCol = new PropertyCollection();
					foreach (Response response in multiStatus.Response)
					{
						foreach (PropStat propStat in response.PropStat)
						{
							if (propStat.Prop != null)
								foreach (Property prop in propStat.Prop.Property)
									propCol.Add(prop);
						}
					}
					if (propCol.Count == 0)
						return false;
					_properties = Convert(this.FullRemoteFileName, propCol);
					bres = true;
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			return bres;
		}

		internal override string GetRelativePath(string from, string to)
		{
			if (!from.EndsWith("/"))
				from = from + '/';
			Uri fromUri = new Uri(from, true);
			return fromUri.MakeRelative(new Uri(to, true));
		}

		/// <summary>
		/// Returns the GET status on success, or the server's status carried in a WebException, for
		/// example NotFound. It returns NotImplemented when no request was made or no HTTP response
		/// came back; only exceptions other than WebException are pushed.
		/// </summary>
		internal override HttpStatusCode GetFileStatus()
		{
			HttpWebRequest req = null;
			HttpWebResponse resp = null;

			try
			{
				req = _webdav.GetRequest(this.FullRemoteFileName, "GET");
				if (req != null)
				{
					req.Headers.Add("Translate", "f");
					resp = req.GetResponse() as HttpWebResponse;
					return resp.StatusCode;
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (WebException webex)
			{
				if (webex.Response != null && webex.Response is HttpWebResponse)
					return ((HttpWebResponse)webex.Response).StatusCode;
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			finally
			{
				if (resp != null)
					resp.Close();
				if (req != null)
					req.Abort();
			}
			return HttpStatusCode.NotImplemented;
		}

		/// <summary>
		/// Probes the remote address with a GET. An unresolvable host is logged and shown to the
		/// user. A 404 offers to create the remote folder through CreateFolder with an empty path
		/// and returns whether that worked. Other failures are pushed and give false.
		/// </summary>
		internal override bool TestTransport()
		{
			HttpWebRequest req = null;
			HttpWebResponse resp = null;

			bool result = false;
			try
			{
				req = _webdav.GetRequest(this.FullRemoteFileName, "GET");
				if (req != null)
				{
					req.Headers.Add("Translate", "f");
					resp = req.GetResponse() as HttpWebResponse;
					result = true;
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (WebException webex)
			{
				if (webex.Status == WebExceptionStatus.NameResolutionFailure)
				{
					string msg = string.Format(Const.Messages.ProjectLocationHostNotFound, this.FullRemoteFileName);
					_tracer.WriteLine(msg, LogLevel.Error);
					_tracer.MsgBox(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				}
				else if (webex.Response != null && ((HttpWebResponse)webex.Response).StatusCode == HttpStatusCode.NotFound)
				{
					bool bCreate = false;
					if (_tracer.MsgBox(string.Format(
						Const.CreateDirQuestion,
						this.FullRemoteFileName),
						null,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						try
						{
							bCreate = this.CreateFolder(string.Empty);
						}
						catch (Exception ex)
						{
							this.PushError(ex);
						}							
					}
					return bCreate;
				}
				else
					this.PushError(webex);
			}
			catch (Exception ex)
			{
				this.PushError(ex);
			}
			finally
			{
				if (resp != null)
					resp.Close();
			}
			return result;

		}

		/// <summary>
		/// Uses the application-wide logger. Each BeginWrite in this class is matched by an
		/// EndWrite in a finally block.
		/// </summary>
		protected LogManager Logger
		{
			get
			{
				return D2HMultiAuthor.Logger;
			}
		}
	}
}
