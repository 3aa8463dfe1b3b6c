// Stand-in for the WebDAV client library Independentsoft.Webdav: the members the team authoring
// library calls, as a small client over HttpWebRequest (PROPFIND, PROPPATCH, GET, PUT, DELETE,
// MKCOL, COPY, MOVE, LOCK, UNLOCK).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Independentsoft.Webdav
{
	/// <summary>Credentials and proxy used for every request.</summary>
	public class WebdavSession
	{
		public WebdavSession(ICredentials credentials, IWebProxy proxy)
		{
			Credentials = credentials;
			Proxy = proxy;
		}

		public ICredentials Credentials { get; set; }
		public IWebProxy Proxy { get; set; }
	}

	/// <summary>A property name: local name and namespace.</summary>
	public class PropertyName
	{
		public PropertyName(string name, string nameSpace)
		{
			Name = name;
			Namespace = nameSpace;
		}

		public string Name { get; private set; }
		public string Namespace { get; private set; }

		public override bool Equals(object obj)
		{
			PropertyName other = obj as PropertyName;
			return other != null && other.Name == Name && other.Namespace == Namespace;
		}

		public override int GetHashCode()
		{
			return (Namespace + Name).GetHashCode();
		}
	}

	/// <summary>Names of the DAV: properties.</summary>
	public static class DavProperty
	{
		public static readonly PropertyName DisplayName = new PropertyName("displayname", "DAV:");
		public static readonly PropertyName IsCollection = new PropertyName("iscollection", "DAV:");
		public static readonly PropertyName IsFolder = new PropertyName("isfolder", "DAV:");
		public static readonly PropertyName LockDiscovery = new PropertyName("lockdiscovery", "DAV:");
		public static readonly PropertyName GetContentLength = new PropertyName("getcontentlength", "DAV:");
		public static readonly PropertyName GetLastModified = new PropertyName("getlastmodified", "DAV:");
		internal static readonly PropertyName ResourceType = new PropertyName("resourcetype", "DAV:");
	}

	/// <summary>A property with its text value.</summary>
	public class Property
	{
		public Property(PropertyName name)
		{
			Name = name;
			Value = string.Empty;
		}

		public PropertyName Name { get; private set; }
		public string Value { get; set; }

		public string DecodedValue
		{
			get { return Value ?? string.Empty; }
		}
	}

	public class PropertyCollection : List<Property>
	{
		public Property this[PropertyName name]
		{
			get { return Find(p => p.Name.Equals(name)); }
		}
	}

	public class Prop
	{
		public Property[] Property = new Property[0];
	}

	public class PropStat
	{
		public Prop Prop;
		public string Status;
	}

	public class Response
	{
		public string Href;
		public PropStat[] PropStat = new PropStat[0];
	}

	public class MultiStatus
	{
		public Response[] Response = new Response[0];
	}

	public class ResourceInfo
	{
		public string Address;
		public PropertyCollection Properties = new PropertyCollection();
	}

	public class ActiveLock
	{
		public string[] Token = new string[0];
	}

	public class ProgressEventArgs : EventArgs
	{
		public long Progress;
		public bool IsComplete;
	}

	public delegate void DownloadProgressEventHandler(object sender, ProgressEventArgs e);
	public delegate void UploadProgressEventHandler(object sender, ProgressEventArgs e);

	/// <summary>A transfer running on its own thread.</summary>
	public class FileTransfer
	{
		internal Thread Thread;

		public void Abort()
		{
			if (Thread != null && Thread.IsAlive)
				Thread.Abort();
		}
	}

	public class FileDownload : FileTransfer { }
	public class FileUpload : FileTransfer { }

	/// <summary>One resource on a WebDAV server, at Address.</summary>
	public class Resource
	{
		const string Dav = "DAV:";

		public Resource(WebdavSession session)
		{
			Session = session;
		}

		public WebdavSession Session { get; set; }
		public string Address { get; set; }
		/// <summary>Extra header lines ("Name:value") sent with every request.</summary>
		public string[] RequestHeader { get; set; }

		public event DownloadProgressEventHandler DownloadProgress;
		public event UploadProgressEventHandler UploadProgress;

		public HttpWebRequest GetRequest(string address, string method)
		{
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(address);
			req.Method = method;
			req.PreAuthenticate = true;
			req.KeepAlive = false;
			if (Session != null)
			{
				req.Credentials = Session.Credentials;
				if (Session.Proxy != null)
					req.Proxy = Session.Proxy;
			}
			if (RequestHeader != null)
				foreach (string line in RequestHeader)
				{
					int pos = line.IndexOf(':');
					if (pos > 0)
						req.Headers[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
				}
			return req;
		}

		HttpStatusCode Send(string address, string method, string body, params string[] headers)
		{
			HttpWebRequest req = GetRequest(address, method);
			foreach (string h in headers)
			{
				int pos = h.IndexOf(':');
				req.Headers[h.Substring(0, pos)] = h.Substring(pos + 1).Trim();
			}
			if (body != null)
			{
				byte[] data = Encoding.UTF8.GetBytes(body);
				req.ContentType = "text/xml; charset=\"utf-8\"";
				req.ContentLength = data.Length;
				using (Stream s = req.GetRequestStream())
					s.Write(data, 0, data.Length);
			}
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
				return resp.StatusCode;
		}

		XmlDocument SendXml(string address, string method, string body, params string[] headers)
		{
			HttpWebRequest req = GetRequest(address, method);
			foreach (string h in headers)
			{
				int pos = h.IndexOf(':');
				req.Headers[h.Substring(0, pos)] = h.Substring(pos + 1).Trim();
			}
			byte[] data = Encoding.UTF8.GetBytes(body);
			req.ContentType = "text/xml; charset=\"utf-8\"";
			req.ContentLength = data.Length;
			using (Stream s = req.GetRequestStream())
				s.Write(data, 0, data.Length);
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			using (Stream rs = resp.GetResponseStream())
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(rs);
				return doc;
			}
		}

		static string PropXml(PropertyName[] names)
		{
			StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propfind xmlns:D=\"DAV:\"><D:prop>");
			List<PropertyName> all = new List<PropertyName>(names);
			all.Add(DavProperty.ResourceType);
			int n = 0;
			foreach (PropertyName name in all)
				sb.AppendFormat("<p{0}:{1} xmlns:p{0}=\"{2}\"/>", n++, name.Name, SecurityElementEscape(name.Namespace));
			sb.Append("</D:prop></D:propfind>");
			return sb.ToString();
		}

		static string SecurityElementEscape(string s)
		{
			return System.Security.SecurityElement.Escape(s);
		}

		static MultiStatus ParseMultiStatus(XmlDocument doc)
		{
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("D", Dav);
			MultiStatus ms = new MultiStatus();
			List<Response> responses = new List<Response>();
			foreach (XmlElement r in doc.SelectNodes("/D:multistatus/D:response", ns))
			{
				Response response = new Response();
				XmlNode href = r.SelectSingleNode("D:href", ns);
				response.Href = href != null ? href.InnerText : null;
				List<PropStat> stats = new List<PropStat>();
				bool isCollection = false;
				foreach (XmlElement ps in r.SelectNodes("D:propstat", ns))
				{
					PropStat stat = new PropStat();
					XmlNode status = ps.SelectSingleNode("D:status", ns);
					stat.Status = status != null ? status.InnerText : "";
					if (stat.Status.Contains(" 200 "))
					{
						stat.Prop = new Prop();
						List<Property> props = new List<Property>();
						XmlNode prop = ps.SelectSingleNode("D:prop", ns);
						if (prop != null)
							foreach (XmlNode p in prop.ChildNodes)
							{
								if (!(p is XmlElement))
									continue;
								Property property = new Property(new PropertyName(p.LocalName, p.NamespaceURI));
								property.Value = HasElements(p) ? p.InnerXml : p.InnerText;
								if (p.LocalName == "resourcetype" && p.NamespaceURI == Dav)
									isCollection = p.SelectSingleNode("D:collection", ns) != null;
								else
									props.Add(property);
							}
						// Servers that have no iscollection property tell it by the resource type.
						if (isCollection && props.Find(x => x.Name.Equals(DavProperty.IsCollection)) == null)
						{
							Property coll = new Property(DavProperty.IsCollection);
							coll.Value = "1";
							props.Add(coll);
						}
						stat.Prop.Property = props.ToArray();
					}
					stats.Add(stat);
				}
				response.PropStat = stats.ToArray();
				responses.Add(response);
			}
			ms.Response = responses.ToArray();
			return ms;
		}

		static bool HasElements(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes)
				if (child is XmlElement)
					return true;
			return false;
		}

		MultiStatus PropFind(string address, PropertyName[] names, string depth)
		{
			return ParseMultiStatus(SendXml(address, "PROPFIND", PropXml(names), "Depth:" + depth));
		}

		public MultiStatus GetProperties(PropertyName[] names, string depth)
		{
			return PropFind(Address, names, depth);
		}

		public Property GetProperty(PropertyName name)
		{
			MultiStatus ms = PropFind(Address, new PropertyName[] { name }, "0");
			foreach (Response r in ms.Response)
				foreach (PropStat ps in r.PropStat)
					if (ps.Prop != null)
						foreach (Property p in ps.Prop.Property)
							if (p.Name.Equals(name))
								return p;
			return null;
		}

		public MultiStatus SetProperty(Property property)
		{
			string body = string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propertyupdate xmlns:D=\"DAV:\"><D:set><D:prop><p:{0} xmlns:p=\"{1}\">{2}</p:{0}></D:prop></D:set></D:propertyupdate>",
				property.Name.Name, SecurityElementEscape(property.Name.Namespace), SecurityElementEscape(property.Value ?? ""));
			MultiStatus ms = ParseMultiStatus(SendXml(Address, "PROPPATCH", body));
			foreach (Response r in ms.Response)
				foreach (PropStat ps in r.PropStat)
					if (ps.Prop == null)
						throw new WebException("PROPPATCH " + Address + ": " + ps.Status);
			return ms;
		}

		public void RemoveProperty(PropertyName name)
		{
			string body = string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propertyupdate xmlns:D=\"DAV:\"><D:remove><D:prop><p:{0} xmlns:p=\"{1}\"/></D:prop></D:remove></D:propertyupdate>",
				name.Name, SecurityElementEscape(name.Namespace));
			SendXml(Address, "PROPPATCH", body);
		}

		public ResourceInfo[] List(string address, PropertyName[] names, bool recursive)
		{
			List<ResourceInfo> result = new List<ResourceInfo>();
			Uri self = new Uri(address);
			MultiStatus ms = PropFind(address, names, "1");
			foreach (Response r in ms.Response)
			{
				Uri uri = new Uri(self, r.Href);
				if (uri.AbsolutePath.TrimEnd('/') == self.AbsolutePath.TrimEnd('/'))
					continue;
				ResourceInfo info = new ResourceInfo();
				info.Address = uri.ToString();
				foreach (PropStat ps in r.PropStat)
					if (ps.Prop != null)
						info.Properties.AddRange(ps.Prop.Property);
				result.Add(info);
				Property coll = info.Properties[DavProperty.IsCollection];
				if (recursive && coll != null && coll.Value == "1")
					result.AddRange(List(info.Address, names, true));
			}
			return result.ToArray();
		}

		public bool Exists()
		{
			return Exists(Address);
		}

		public bool Exists(string address)
		{
			try
			{
				PropFind(address, new PropertyName[0], "0");
				return true;
			}
			catch (WebException ex)
			{
				HttpWebResponse resp = ex.Response as HttpWebResponse;
				if (resp != null && resp.StatusCode == HttpStatusCode.NotFound)
					return false;
				throw;
			}
		}

		public long GetSize()
		{
			Property len = GetProperty(DavProperty.GetContentLength);
			return len != null ? long.Parse(len.Value) : 0;
		}

		public bool CreateFolder(string address)
		{
			return Send(address, "MKCOL", null) == HttpStatusCode.Created;
		}

		public void CreateCollection(string address)
		{
			Send(address, "MKCOL", null);
		}

		public bool Delete(string address)
		{
			Send(address, "DELETE", null);
			return true;
		}

		public bool Move(string from, string to, bool overwrite)
		{
			Send(from, "MOVE", null, "Destination:" + new Uri(new Uri(from), to), "Overwrite:" + (overwrite ? "T" : "F"));
			return true;
		}

		public bool Copy(string from, string to, bool overwrite)
		{
			Send(from, "COPY", null, "Destination:" + new Uri(new Uri(from), to), "Overwrite:" + (overwrite ? "T" : "F"));
			return true;
		}

		public void Download(string address, string to)
		{
			Transfer(address, to, null);
		}

		public void Upload(string address, string from)
		{
			Transfer(address, from, null, true);
		}

		public FileDownload DownloadFile(string address, string to)
		{
			FileDownload download = new FileDownload();
			download.Thread = new Thread(() => TransferAsync(address, to, false));
			download.Thread.IsBackground = true;
			download.Thread.Start();
			return download;
		}

		public FileUpload UploadFile(string address, string from)
		{
			FileUpload upload = new FileUpload();
			upload.Thread = new Thread(() => TransferAsync(address, from, true));
			upload.Thread.IsBackground = true;
			upload.Thread.Start();
			return upload;
		}

		void TransferAsync(string address, string file, bool upload)
		{
			try
			{
				Transfer(address, file, upload ? (Action<long>)(n => Raise(true, n, false)) : (n => Raise(false, n, false)), upload);
			}
			catch (ThreadAbortException)
			{
				return;
			}
			catch (Exception)
			{
			}
			Raise(upload, 0, true);
		}

		void Raise(bool upload, long progress, bool complete)
		{
			ProgressEventArgs e = new ProgressEventArgs();
			e.Progress = progress;
			e.IsComplete = complete;
			if (upload)
			{
				UploadProgressEventHandler h = UploadProgress;
				if (h != null) h(this, e);
			}
			else
			{
				DownloadProgressEventHandler h = DownloadProgress;
				if (h != null) h(this, e);
			}
		}

		void Transfer(string address, string file, Action<long> progress, bool upload = false)
		{
			byte[] buff = new byte[8192];
			long done = 0;
			int n;
			if (upload)
			{
				HttpWebRequest req = GetRequest(address, "PUT");
				using (FileStream fs = File.OpenRead(file))
				{
					req.ContentLength = fs.Length;
					using (Stream s = req.GetRequestStream())
						while ((n = fs.Read(buff, 0, buff.Length)) > 0)
						{
							s.Write(buff, 0, n);
							done += n;
							if (progress != null) progress(done);
						}
				}
				req.GetResponse().Close();
			}
			else
			{
				HttpWebRequest req = GetRequest(address, "GET");
				using (WebResponse resp = req.GetResponse())
				using (Stream s = resp.GetResponseStream())
				using (FileStream fs = File.Create(file))
					while ((n = s.Read(buff, 0, buff.Length)) > 0)
					{
						fs.Write(buff, 0, n);
						done += n;
						if (progress != null) progress(done);
					}
			}
		}

		public ActiveLock Lock()
		{
			string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><D:lockinfo xmlns:D=\"DAV:\"><D:lockscope><D:exclusive/></D:lockscope><D:locktype><D:write/></D:locktype><D:owner>" +
				SecurityElementEscape(Environment.UserName) + "</D:owner></D:lockinfo>";
			XmlDocument doc = SendXml(Address, "LOCK", body, "Depth:0", "Timeout:Second-300");
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("D", Dav);
			ActiveLock result = new ActiveLock();
			List<string> tokens = new List<string>();
			foreach (XmlNode href in doc.SelectNodes("//D:locktoken/D:href", ns))
				tokens.Add(href.InnerText.Trim());
			result.Token = tokens.ToArray();
			return result;
		}

		public void Unlock(ActiveLock activeLock)
		{
			foreach (string token in activeLock.Token)
				Send(Address, "UNLOCK", null, "Lock-Token:<" + token + ">");
		}

		/// <summary>Releases every lock held on the resource.</summary>
		public bool Unlock()
		{
			Property discovery = GetProperty(DavProperty.LockDiscovery);
			if (discovery == null || discovery.Value.Length == 0)
				return true;
			ActiveLock all = new ActiveLock();
			List<string> tokens = new List<string>();
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(discovery.Value, @"opaquelocktoken:[^<\s]+"))
				tokens.Add(m.Value);
			all.Token = tokens.ToArray();
			Unlock(all);
			return true;
		}
	}
}
