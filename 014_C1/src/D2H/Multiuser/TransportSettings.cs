using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;
using C1.D2H.Multiuser;

using C1.Cryptography;

namespace C1.D2H.Multiuser
{
	internal class TransportSettings
	{
		public ServerLocation ServerLocation		= ServerLocation.WebDavFolder;

		string	_user								= string.Empty;
		string	_password							= string.Empty;
		string	_domain								= string.Empty;
		string	_remoteFolder						= string.Empty;
		string	_localFolder						= string.Empty;
		string	_tempFolder							= string.Empty;
		string	_credentialsID						= string.Empty;
		bool	_prevent							= false;
		bool	_hasChanges							= false;
		bool	_useWindowsIntegratedAuthentication = false;

		// Note that event fires not directly, first we check, that events are not prevented (_prevent field) and if
		// so - we don't do nothing - just raise flag (_hasChanges) which says that we have changes, but haven't fired
		// an event . When _prevent field is false - event will be set immediatelly

		public event	EventHandler				SettingsChanged;

		public TransportSettings()
		{
		}

		public bool PreventEventsFire
		{
			get
			{
				return _prevent;
			}
			set
			{
				_prevent = value;
				if (!_prevent && _hasChanges)
				{
					FireSettingsChanged();
				}
			}
		}

		protected void FireSettingsChanged()
		{
			if (PreventEventsFire)
			{
				_hasChanges = true;
				return;
			}

			if (SettingsChanged != null)
			{
				_hasChanges = false;
				SettingsChanged(this, EventArgs.Empty);
			}
		}

		public bool WindowsIntegratedAuthentication
		{
			get
			{
				return _useWindowsIntegratedAuthentication;
			}
			set
			{
				if (_useWindowsIntegratedAuthentication != value)
				{
					_useWindowsIntegratedAuthentication = value;
					FireSettingsChanged();
				}
			}
		}

		public string User
		{
			get
			{
				return _user;
			}
			set
			{
				if (string.Compare(_user, value, false) != 0)
				{
					_user = value;
					FireSettingsChanged();
				}
			}
		}

		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				if (string.Compare(_password, value, false) != 0)
				{
					_password = value;
					FireSettingsChanged();
				}
			}
		}

		public string Domain
		{
			get
			{
				return _domain;
			}
			set
			{
				if (string.Compare(_domain, value, false) != 0)
				{
					_domain = value;
					FireSettingsChanged();
				}
			}
		}

		public string LocalFolder
		{
			get
			{
				return _localFolder;
			}
			set
			{
				if (string.Compare(_localFolder, value, true) != 0)
				{
					_localFolder = value;
					FireSettingsChanged();
				}
			}
		}

		public string RemoteFolder
		{
			get
			{
				return _remoteFolder;
			}
			set
			{
				if (string.Compare(_remoteFolder, value, true) != 0)
				{
					_remoteFolder = value;
					FireSettingsChanged();
				}
			}
		}

		public string TempFolder
		{
			get
			{
				return _tempFolder;
			}
			set
			{
				if (string.Compare(_tempFolder, value, true) != 0)
				{
					_tempFolder = value;
					FireSettingsChanged();
				}
			}
		}

		public ICredentials GetCredentials()
		{
			if (_useWindowsIntegratedAuthentication)
				return CredentialCache.DefaultCredentials;
			else
			{
				if (_user == string.Empty)
					return new NetworkCredential();
				else
					return new NetworkCredential(_user, _password, _domain);
			}
		}

		public WebProxy WebProxy
		{
			get
			{
				return WebProxy.GetDefaultProxy();
			}
		}

		public int GetSessionTime()
		{
			return 1800;
		}

		public bool Load( string filename)
		{
			PreventEventsFire = true;
			XmlTextReader reader = null;
			bool needsToSave = false;

			WindowsIntegratedAuthentication = true;
			// Old (1.0) version of settings supposed to have Windows Integrated Authentication always true
			// (it was likely fact). So if u want to save it that way, turn on needsToSave Flag

			try
			{
				int state = -1;
				reader = new XmlTextReader(filename);
				reader.XmlResolver = null;

				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							state = -1;
							if (reader.LocalName.CompareTo("wia") == 0)
								state = reader.Depth == 1 ? 0 : 7;
							else if (reader.LocalName.CompareTo("user") == 0)
								state = reader.Depth == 1 ? 1 : 8;
							else if (reader.LocalName.CompareTo("pwd") == 0)
								state = reader.Depth == 1 ? 2 : 9;
							else if (reader.LocalName.CompareTo("domain") == 0)
								state = reader.Depth == 1 ? 3 : 10;
							else if (reader.LocalName.CompareTo("remote") == 0)
								state = 4;
							else if (reader.LocalName.CompareTo("proxy") == 0)
								state = 5;
							else if (reader.LocalName.CompareTo("proxyaddress") == 0)
								state = 6;
							//2.0+
							else if (reader.LocalName.CompareTo("repositorytype") == 0)
								state = 11;
							else if (reader.LocalName.CompareTo("credentials") == 0)
								state = 12;
							break;
						case XmlNodeType.Text:
							switch (state)
							{
								case 0:
									try
									{
										WindowsIntegratedAuthentication = bool.Parse(reader.Value);
										needsToSave = true;
									}
									catch
									{
										// For version 1.0.0.0 configuration files has the same name tag as 2.0.0 does (<wia>True</wia>)
										// but with another meaning. This is the point of collision.
										// So if we are unable to parse boolean value -  we do nothing and continue our work
										// Most probobably that's version 1.0.0.0 file
										continue;
									}
									break;
								case 1:
									User = reader.Value;
									break;
								case 2:
									Password = reader.Value;
									break;
								case 3:
									Domain = reader.Value;
									break;
								case 4:
									RemoteFolder = reader.Value;
									break;
								case 11:
									try
									{
										ServerLocation = (ServerLocation)Enum.Parse(typeof(ServerLocation), reader.Value, true);
									}
									catch
									{
										continue;
									}
									break;
								case 12:
									_credentialsID = reader.Value;
									// If we have custom credentials, they are take precendence over wia disregarding what we
									// read from wia and set its state to false (don't respect old copy of wia;)
									WindowsIntegratedAuthentication = false;
									GetUserCredentials();
									break;
							}
							break;
					}
				}
			}
			catch (Exception)
			{
				PreventEventsFire = false;
				return false;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			LocalFolder = Path.GetDirectoryName(Path.GetDirectoryName(filename));
			TempFolder = Path.Combine(LocalFolder, "D2HTeamTemp");
			PreventEventsFire = false;
			
			if (needsToSave)
			{
				Save(filename);
			}
			return true;
		}

		public void Save(string filename)
		{
			XmlTextWriter writer = null;

			if (_credentialsID.Length == 0 && !WindowsIntegratedAuthentication)
			{
				// We do not have unique id for this config, but we have credentials to save
				// So we make that id
				_credentialsID = System.Guid.NewGuid().ToString();
			}
			else if (_credentialsID.Length != 0 && WindowsIntegratedAuthentication)
			{
				// We have credentials to remove
				RemoveCredentials();
			}
			
			try
			{
				writer = new XmlTextWriter(filename, Encoding.Default);
				writer.WriteStartDocument();
				writer.WriteStartElement("ts");
				
				writer.WriteStartElement("repositorytype");
				writer.WriteString(ServerLocation.ToString());
				writer.WriteEndElement();

				if ((_credentialsID.Length > 0) && CreateCredentials())
				{
					writer.WriteStartElement("credentials");
					writer.WriteString(_credentialsID.ToString());
					writer.WriteEndElement();
				}
				
				writer.WriteStartElement("remote");
				writer.WriteString(RemoteFolder);
				writer.WriteEndElement();
				
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}
	    
		void RemoveCredentials()
		{
			try
			{
				using (RegistryKey credentials = Registry.LocalMachine.OpenSubKey(Const.TeamProjectCredentials, true))
				{
					if (credentials != null)
						credentials.DeleteSubKey(_credentialsID);
				}
			}
			catch
			{ }
			_credentialsID = string.Empty;
		}

		bool CreateCredentials()
		{
			try
			{
				using (RegistryKey root = Registry.LocalMachine.CreateSubKey(Const.TeamProjectCredentials))
				{
					if (root == null)
						return false;
					using (RegistryKey subNode = root.CreateSubKey(_credentialsID))
					{
						if (subNode == null)
							return false;
						subNode.SetValue("domain", _domain);
						subNode.SetValue("user",  Encryption64.Encrypt(_user, _domain));
						subNode.SetValue("pwd",   Encryption64.Encrypt(_password, _user+_domain));
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		bool GetUserCredentials()
		{
			try
			{
				using (RegistryKey root = Registry.LocalMachine.OpenSubKey(Const.TeamProjectCredentials))
				{
					if (root == null)
						return false;
					using (RegistryKey subNode = root.OpenSubKey(_credentialsID))
					{
						if (subNode == null)
							return false;
						_domain   = (string) subNode.GetValue("domain", string.Empty);
						_user     = (string) subNode.GetValue("user",   string.Empty);
						_password = (string) subNode.GetValue("pwd",    string.Empty);
						_user     = Encryption64.Decrypt(_user, _domain);
						_password = Encryption64.Decrypt(_password, _user+_domain);
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
	}
}
