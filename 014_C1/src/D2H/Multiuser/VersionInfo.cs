/*
 * Describes one versioned item: its name, version number, last server update time, whether it is
 * under version control, its file state and its lock. The copy constructor clones the version and
 * the lock so the copy can change independently. GetXml writes everything as an item element and
 * delegates the lock part to LockInfo.GetXml.
 */
using System;
using System.Globalization;
using System.Xml;

namespace C1.D2H.Multiuser
{
	internal class VersionInfo
	{
		public VersionInfo()
		{
			_name  = string.Empty;
			_ver   = null;
			_lastUpdateFromServer = DateTime.MinValue;
			_versionControl = true;
		}
		public VersionInfo(string name)
		{
			_name  = name;
			_ver   = new Version(1, 0, 0, 0);
			_lastUpdateFromServer = DateTime.MinValue;
			_versionControl = true;
		}
		public VersionInfo(VersionInfo info)
		{
			_name  = info._name;
			_ver   = (Version)info._ver.Clone();
			_lastUpdateFromServer = info._lastUpdateFromServer;
			_versionControl = info._versionControl;
			_fileState = info._fileState;
			_lockInfo = (LockInfo)info.LockInfo.Clone();
		}
		public string Name 
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		public Version Version 
		{
			get
			{
				return _ver;
			}
			set
			{
				_ver = value;
			}
		}
		public DateTime Modification 
		{
			get 
			{ 
				return _lastUpdateFromServer; 
			}
			set 
			{ 
				_lastUpdateFromServer = value; 
			}
		}

		public bool VersionControl
		{
			get
			{
				return _versionControl;
			}
			set
			{
				_versionControl = value;
			}
		}
		
		public FileState FileState 
		{
			get
			{
				return _fileState;
			}
			set
			{
				_fileState = value;
			}
		}

		public LockInfo LockInfo 
		{ 
			get
			{
				// Created on first access, so callers and GetXml always get a lock object,
				// unlocked by default.
				if (_lockInfo == null)
					_lockInfo = new LockInfo();
				return _lockInfo;
			}
		}
		
		public bool IsCheckOut()
		{
			return this.LockInfo.IsCheckOut();
		}
		public void GetXml(XmlTextWriter writer)
		{
			// item name
			writer.WriteStartElement("item");
			// name
			writer.WriteStartElement("name");
			writer.WriteString(Name);
			writer.WriteEndElement();
			// versioncontrol
			writer.WriteStartElement("versioncontrol");
			writer.WriteString( ( VersionControl ) ? "1" : "0" );
			writer.WriteEndElement();
			// version
			writer.WriteStartElement("version");
			writer.WriteString(Version.ToString());
			writer.WriteEndElement();
			// date
			writer.WriteStartElement("date");
			writer.WriteString(GetDateString());
			writer.WriteEndElement();
			// lockinfo
			LockInfo.GetXml(writer);
			// state
			writer.WriteStartElement("state");
			// The state is written as its integer value, not its name.
			writer.WriteString(((int)FileState).ToString());
			writer.WriteEndElement();
			// end item
			writer.WriteEndElement();
		}
		private string GetDateString()
		{
			// The fixed en-US format keeps weekday and month names in English whatever the user's
			// culture: full weekday, two-digit day, three-letter month, two-digit year and 24-hour
			// time. The GMT suffix is literal text and no time zone conversion is done.
			IFormatProvider formatProvider = new CultureInfo("en-US").DateTimeFormat;
			return _lastUpdateFromServer.ToString("dddd, dd-MMM-yy HH:mm:ss \\G\\M\\T", formatProvider);
		}
		public override string ToString()
		{
			return string.Format("{{ Name: \"{0}\" VersionControl: \"{1}\" Version: \"{2}\" Date: \"{3}\" LockToken: \"{4}\" FileState: \"{5}\" }}",
				Name, VersionControl, Version.ToString(), GetDateString(), LockInfo.ToString(), FileState);
		}

		#region Members
		private string _name;
		private Version _ver;
		private DateTime _lastUpdateFromServer;
		private bool _versionControl;
		private FileState _fileState;
		private LockInfo _lockInfo;
		#endregion
	}
}
