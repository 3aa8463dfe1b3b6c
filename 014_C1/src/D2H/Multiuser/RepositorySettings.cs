/*
 * Reads and writes repository settings as XML; the settings hold only backup options.
 * RepositorySettings.Load scans its element's children and hands the reader to BackupSettings.Load
 * when it meets a backup element. That method consumes the reader up to the closing backup tag and
 * returns, so the outer loop continues from there. Save nests a backup element inside a settings
 * element, with flags stored as "1" or "0" text and the copy limit as a decimal number.
 */
using System;
using System.Xml;

namespace C1.D2H.Multiuser
{
	public class RepositorySettings : ICloneable
	{
		private BackupSettings _backup;

		#region Constructors and Destructor
		public RepositorySettings()
		{
		}
		public RepositorySettings(BackupSettings backup)
		{
			_backup = backup;
		}
		#endregion
		#region Interface
		public BackupSettings Backup
		{
			get
			{
				return _backup;
			}
			set
			{
				_backup = value;
			}
		}
		public void Load( XmlTextReader reader )
		{
			// Resets to default backup options before reading, so a settings element with no
			// backup child still yields defaults rather than null or stale values.
			_backup = new BackupSettings();
			// An empty element such as <settings/> has no end tag, so reading further would run
			// into the parent's content.
			if( reader.IsEmptyElement )
			{
				return;
			}
			int depth = reader.Depth;
			while( reader.Read() )
			{
				switch( reader.NodeType )
				{
					case XmlNodeType.Element:
						if( reader.LocalName.CompareTo("backup") == 0 )
						{
							_backup.Load(reader);
						}
						break;
					case XmlNodeType.EndElement:
						// Stops at a closing tag at or above the starting depth, which leaves the
						// reader on this element's end tag for the caller.
						if( depth >= reader.Depth )
						{
							return;
						}
						break;
				}
			}
		}
		public void Save( XmlTextWriter writer )
		{
			writer.WriteStartElement("settings");
			// A null Backup is written as an empty settings element, which Load later turns into
			// default options.
			if( _backup != null )
				_backup.Save(writer);
			writer.WriteEndElement();
		}
		#endregion
		#region ICloneable Members

		public object Clone()
		{
			RepositorySettings result = new RepositorySettings();
			if( _backup != null )
			{
				// Builds a separate BackupSettings so that edits to the clone's backup options do
				// not affect this instance.
				result._backup = new BackupSettings();
				result._backup.RemoveSurplusCopies = _backup.RemoveSurplusCopies;
				result._backup.UseLimitation = _backup.UseLimitation;
				result._backup.Limit  = _backup.Limit;
				result._backup.UseConfirmationToRemove = _backup.UseConfirmationToRemove;
			}
			return result;
		}
		#endregion

	}
	public class BackupSettings : ICloneable
	{
		/// <summary>
		/// Copy count used when no limit has been loaded.
		/// </summary>
		public const int LimitDefault = 5;
		#region Constructors and Destructor
		public BackupSettings()
		{
		}
		#endregion
		public bool RemoveSurplusCopies = true;
		public bool UseLimitation = true;
		public int  Limit = LimitDefault;
		public bool UseConfirmationToRemove = false;

		/// <summary>
		/// Expects the reader to be on the backup start tag. Each known child sets nodeType, its
		/// text is kept, and the value is applied on the matching end tag. For example,
		/// &lt;limit&gt;7&lt;/limit&gt; sets Limit to 7, and
		/// &lt;uselimitation&gt;0&lt;/uselimitation&gt; clears UseLimitation, since any text other
		/// than "1" reads as false.
		/// </summary>
		public void Load(XmlTextReader reader)
		{
			int depth = reader.Depth;
			int nodeType = -1;
			string val = string.Empty;
			try
			{
				while( reader.Read() )
				{
					switch( reader.NodeType )
					{
						case XmlNodeType.Element:
							if( reader.LocalName.CompareTo( "uselimitation" ) == 0 )
							{
								nodeType = NodeElements.uselimitation;
							}
							else if( reader.LocalName.CompareTo( "limit" ) == 0 )
							{
								nodeType = NodeElements.limit;
							}
							else if( reader.LocalName.CompareTo( "removesurpluscopies" ) == 0 )
							{
								nodeType = NodeElements.removesurpluscopies;
							}
							else if( reader.LocalName.CompareTo( "useconfirmation" ) == 0 )
							{
								nodeType = NodeElements.useconfirmation;
							}
							break;
						case XmlNodeType.Text:
							if ( nodeType != -1 )
								val = reader.Value;
							break;
						case XmlNodeType.EndElement:
							if ( nodeType == NodeElements.uselimitation )
								UseLimitation = ( val.CompareTo("1") == 0 );
							else if ( nodeType == NodeElements.limit )
								Limit = Int32.Parse(val);
							else if ( nodeType == NodeElements.removesurpluscopies )
								RemoveSurplusCopies = ( val.CompareTo("1") == 0 );
							else if ( nodeType == NodeElements.useconfirmation )
								UseConfirmationToRemove = ( val.CompareTo("1") == 0 );
							// The end tag of the backup element itself sits at the starting depth,
							// which ends the read.
							if( depth >= reader.Depth )
							{
								return;
							}
							// Forgets the element so that text outside a known child is not
							// applied.
							nodeType = -1;
							break;
						case XmlNodeType.Attribute:
							break;
					}
				}
			}
			catch(System.Threading.ThreadAbortException)
			{
				// A thread abort is passed on. Any other failure, such as a non-numeric limit,
				// ends loading and keeps the values applied so far.
				throw; 
			}
			catch
			{
			}
		}
		public void Save( XmlTextWriter writer )
		{
			writer.WriteStartElement("backup");

			writer.WriteStartElement("removesurpluscopies");
			writer.WriteString( ( RemoveSurplusCopies ) ? "1" : "0" );
			writer.WriteEndElement();

			writer.WriteStartElement("uselimitation");
			writer.WriteString( ( UseLimitation ) ? "1" : "0" );
			writer.WriteEndElement();

			writer.WriteStartElement("limit");
			writer.WriteString(Limit.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("useconfirmation");
			writer.WriteString( ( UseConfirmationToRemove ) ? "1" : "0" );
			writer.WriteEndElement();

			writer.WriteEndElement();
		}
		#region ICloneable Members

		public object Clone()
		{
			BackupSettings clone = new BackupSettings();
			clone.Limit = Limit;
			clone.RemoveSurplusCopies = RemoveSurplusCopies;
			clone.UseLimitation = UseLimitation;
			clone.UseConfirmationToRemove = UseConfirmationToRemove;
			return clone;
		}
		#endregion
		internal class NodeElements
		{
			/// <summary>
			/// Codes compared against nodeType in Load; -1 means no known element is open.
			/// </summary>
			internal const int uselimitation = 0;
			internal const int limit = 1;
			internal const int removesurpluscopies = 2;
			internal const int useconfirmation = 3;
		}
	}
}
