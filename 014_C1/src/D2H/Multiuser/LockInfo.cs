/*
 * Holds the lock state of a checked-out item: a lock token plus the user and computer names tied
 * to it, with empty strings meaning not locked. Assigning Token records the current Windows user
 * and machine, while the three-argument SetLockToken stores the given values as they are. GetXml
 * writes all three fields as a lockinfo element.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace C1.D2H.Multiuser
{
	public class LockInfo : ICloneable
	{
		#region Constructors and Destructor
		public LockInfo()
		{
			Clear();
		}
		#endregion

		#region Interface
		public string Token
		{
			get
			{
				return _lockToken;
			}
			set
			{
				// A null or empty token clears all three fields, so IsCheckOut then returns false
				// and the old names do not outlive the lock.
				if (value == null || value.Length == 0)
				{
					Clear();
					return;
				}
				this.SetLockToken(value);
			}
		}
		public string UserName
		{
			get
			{
				return _userName;
			}
		}
		public string ComputerName
		{
			get
			{
				return _computerName;
			}
		}
		public bool IsCheckOut()
		{
			// Checked out means any non-empty token; the user and computer names are not
			// consulted.
			return (_lockToken.Length > 0);
		}
		/// <summary>
		/// Stores the values verbatim with no lookup of the current user, so Clone and other
		/// callers can copy another lock's owner.
		/// </summary>
		public void SetLockToken(string lockToken, string userName, string computerName)
		{
			_lockToken = lockToken;
			_userName = userName;
			_computerName = computerName;
		}

		#endregion
	
		#region ICloneable Members

		public object Clone()
		{
			LockInfo clone = new LockInfo();
			clone.SetLockToken(_lockToken, _userName, _computerName);
			return clone;
		}
		#endregion


		public void GetXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("lockinfo");
			// token
			writer.WriteStartElement("tokenuri");
			writer.WriteString(Token);
			writer.WriteEndElement();
			// userinfo
			writer.WriteStartElement("userinfo");
			// name
			writer.WriteStartElement("name");
			writer.WriteString(UserName);
			writer.WriteEndElement();
			// computer
			writer.WriteStartElement("computer");
			writer.WriteString(ComputerName);
			writer.WriteEndElement();
			// userinfo
			writer.WriteEndElement();
			// end lockinfo
			writer.WriteEndElement();
		}

		#region Object Members

		public override string ToString()
		{
			return string.Format("{{ Token: \"{0}\" UserName:  \"{1}\" ComputerName:  \"{2}\" }}", Token, UserName, ComputerName);
		}
		#endregion

		#region Implementation
		private void Clear()
		{
			_lockToken = string.Empty;
			_userName = string.Empty;
			_computerName = string.Empty;
		}
		private void SetLockToken(string token)
		{
			_lockToken = token;
			GetCurrentUserInfo();
		}
		private void GetCurrentUserInfo()
		{
			// Reads the names of the user and machine running this process, not those of whoever
			// first set the lock.
			_userName     = SystemInformation.UserName;
			_computerName = SystemInformation.ComputerName;
		}
		#endregion
		#region Members
		private string _lockToken;
		private string _userName;
		private string _computerName;
		#endregion
	}
}
