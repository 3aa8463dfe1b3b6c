using System;
using System.Globalization;
using System.IO;
using System.Xml;
using C1.D2H.Multiuser;

namespace C1.D2H.Multiuser
{
	/// <summary>
	/// This class implements manipulation versions of file.
	/// </summary>
	internal class VersionInfo
	{
		private	string		_name;
		private System.Version _ver;
		private	DateTime	_lastUpdateFromServer;	// set at time of get modification
		private	bool		_versionControl;
		private FileState   _fileState;
		private LockInfo    _lockInfo;

		/// <summary>
		///     Initializes a new instance of the <see cref="VersionInfo"/> class.
		/// </summary>
		public VersionInfo()
		{
			_name = string.Empty;
			// Version stays null here, so it must be set before GetXml or ToString, which both
			// call Version.ToString.
			_ver = null;
			_lastUpdateFromServer = DateTime.MinValue;
			_versionControl = true;
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="VersionInfo"/> class.
		/// </summary>
		/// <param name="name">The name of file/folder.</param>
		public VersionInfo(string name)
		{
			_name = name;
			_ver = new Version(1, 0, 0, 0);
			_lastUpdateFromServer = DateTime.MinValue;
			_versionControl = true;
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="VersionInfo"/> class.
		/// </summary>
		/// <param name="info">The info object (copy constructor).</param>
		public VersionInfo(VersionInfo info)
		{
			_name				= info._name;
			// Throws if the source has no version, as with the parameterless constructor.
			_ver				= (Version) info._ver.Clone();
			_lastUpdateFromServer = info._lastUpdateFromServer;
			_versionControl		= info._versionControl;
			_fileState			= info._fileState;
			// Reading the LockInfo property creates an empty lock on the source if it had none, so
			// the clone always gets a lock object.
			_lockInfo			= (LockInfo)info.LockInfo.Clone();
		}

		/// <summary>
		///     Gets or sets the File name.
		/// </summary>
		/// <value>
		///     The File name.
		/// </value>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		///     Gets or sets the File version.
		/// </summary>
		/// <value>
		///     The File version.
		/// </value>
		public Version Version
		{
			get { return _ver; }
			set { _ver = value; }
		}

		public DateTime Modification
		{
			get { return _lastUpdateFromServer; }
			set { _lastUpdateFromServer = value; }
		} 

		public bool VersionControl
		{
			get { return _versionControl; }
			set { _versionControl = value; }
		}

		public FileState FileState
		{
			get { return _fileState;  }
			set { _fileState = value; }
		}

		public LockInfo LockInfo
		{
			// Created on first access, so callers never see null.
			get { if (_lockInfo == null) _lockInfo = new LockInfo(); return _lockInfo; }
		}

		public bool IsCheckOut()
		{
			return LockInfo.IsCheckOut();
		}

		/// <summary>
		///     Get version information.
		/// </summary>
		/// <param name="writer">The <see cref="XmlTextWriter"/>.</param>
		public void GetXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("item");
			writer.WriteStartElement("name");
			writer.WriteString(Name);
			writer.WriteEndElement();
			writer.WriteStartElement("versioncontrol");
			writer.WriteString(VersionControl ? "1" : "0");
			writer.WriteEndElement();
			writer.WriteStartElement("version");
			writer.WriteString(Version.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("date");
			writer.WriteString(GetDateString());
			writer.WriteEndElement();

			// Lock elements are written between "date" and "state"; a reader expecting this order
			// needs them there.
			LockInfo.GetXml(writer);

			writer.WriteStartElement("state");
			// The state is stored as its integer value, so renumbering FileState changes what
			// saved files mean.
			writer.WriteString(((int)FileState).ToString());
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		///     Returns the date string represents the <see cref="_lastUpdateFromServer"/>.
		/// </summary>
		/// <returns>The date string.</returns>
		private string GetDateString()
		{
			// Fixed en-US names keep the text independent of the current culture. The "GMT" suffix
			// is literal text; the value is not converted to UTC.
			return _lastUpdateFromServer.ToString("dddd, dd-MMM-yy HH:mm:ss \\G\\M\\T",
				new CultureInfo("en-US").DateTimeFormat);
		}

		/// <summary>
		///     Gets string object.
		/// </summary>
		public override string ToString()
		{
			// Braces are doubled to emit literal braces around the fields.
			return string.Format("{{ Name: \"{0}\" VersionControl: \"{1}\" Version: \"{2}\" Date: \"{3}\" LockToken: \"{4}\" FileState: \"{5}\" }}",
				Name, VersionControl, Version.ToString(), GetDateString(), LockInfo.ToString(), FileState);
		}
	}
}
