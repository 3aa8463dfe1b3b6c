using System;
using System.Xml;

namespace C1.D2H.Multiuser
{
	/// <summary>
	///		Provides access to general data settings of a repository.
	/// </summary>
	public class RepositorySettings : ICloneable
	{
		private BackupSettings _backup;

		/// <summary>
		///		Initializes new instance of <see cref="RepositorySettings"/> class.
		/// </summary>
		public RepositorySettings()
		{
		}

		/// <summary>
		///		Initializes new instance of <see cref="RepositorySettings"/> class with given
		///		<see cref="BackupSettings"/> value.
		/// </summary>
		/// <param name="backup">
		///		Value for backup settings.
		/// </param>
		public RepositorySettings(BackupSettings backup)
		{
			_backup = backup;
		}

		/// <summary>
		///		Provides access to a settings of backup creation.
		/// </summary>
		/// <value>
		///		<b>BackupSettings</b> value.
		/// </value>
		public BackupSettings Backup 
		{
			get { return _backup; }
			set { _backup = value; }
		}

		/// <summary>
		///		Loads a <b>RepositorySettings</b> data from <b>XmlTextReader</b>.
		/// </summary>
		public void Load(XmlTextReader reader)
		{
			// default
			_backup = new BackupSettings();

			// is empty node?
			if (reader.IsEmptyElement)
				return;

			// inner nodes
			int depth = reader.Depth;
			// Reads until the end tag at or above the starting depth, leaving the reader on the
			// closing "settings" tag.
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						if (reader.LocalName.CompareTo("backup") == 0)
							// loading backup settings
							_backup.Load(reader);
						break;

					case XmlNodeType.EndElement:
						// end node deeper 'settings'?
						if (depth >= reader.Depth)
							return;
						break;
				}
			}
		}

		/// <summary>
		///		Saves the data settings to <b>XmlTextWriter</b>.
		/// </summary>
		public void Save(XmlTextWriter writer)
		{
			writer.WriteStartElement("settings");
			// With no backup an empty "settings" element is written, which Load turns back into
			// default backup settings.
			if (_backup != null)
				_backup.Save(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		///		Creates new instance of RepositorySettings.
		/// </summary>
		/// <returns>
		///		Copy of settings.
		/// </returns>
		public object Clone()
		{
			// Only the three backup members below are copied, into a new BackupSettings, so the
			// clone shares no backup object with the source.
			RepositorySettings clone = new RepositorySettings();

			if (_backup != null)
			{
				clone._backup = new BackupSettings();
				clone._backup.RemoveSurplusCopies = _backup.RemoveSurplusCopies;
				clone._backup.UseLimitation = _backup.UseLimitation;
				clone._backup.Limit = _backup.Limit;
			}

			return clone;
		}
	}
}
