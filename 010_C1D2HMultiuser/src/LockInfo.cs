/*
 * Records a lock token together with the user and computer that own it; an empty token means
 * nothing is checked out. Assigning a non-empty Token stamps the current Windows user and machine
 * through SystemInformation, while the public SetLockToken stores the names it is given. GetXml
 * writes the three values as nested elements.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace C1.D2H.Multiuser
{
	/// <summary>
	/// Summary description for LockInfo.
	/// </summary>
	public class LockInfo : ICloneable
	{
		public LockInfo()
		{
			Clear();
		}

		public string Token 
		{ 
			get {  return _lockToken; }
			// A null or empty value clears all three fields; any other value also replaces the
			// owner with the current user and computer.
			set {  
				if (value == null || value.Length == 0)
					Clear();
				else
					SetLockToken(value); 
			}
		}

		public string UserName
		{
			get { return _userName; }
		}

		public string ComputerName
		{
			get { return _computerName; }
		}

        public bool IsCheckOut()
        {
            return _lockToken.Length > 0;
        }

		//--- Membe variables
		private string _lockToken;
		private string _userName;
		private string _computerName;

		#region ICloneable Members

		/// <summary>
		/// Copies the three values directly, bypassing the Token setter so the clone keeps the
		/// original owner.
		/// </summary>
		public object Clone()
		{
			LockInfo obj = new LockInfo();
			obj.SetLockToken(_lockToken, _userName, _computerName);
			return obj;
		}

		#endregion

		#region Xml serialization
		/// <summary>
		/// Writes lockinfo containing tokenuri and a userinfo holding name and computer; the caller
		/// owns the document around this element.
		/// </summary>
		public void GetXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("lockinfo");
			writer.WriteStartElement("tokenuri");
			writer.WriteString(Token);
			writer.WriteEndElement();
			writer.WriteStartElement("userinfo");
			writer.WriteStartElement("name");
			writer.WriteString(UserName);
			writer.WriteEndElement();
			writer.WriteStartElement("computer");
			writer.WriteString(ComputerName);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		#endregion

		/// <summary>
		/// Unlike the Token setter, stores the names exactly as given, with no empty check.
		/// </summary>
		public void SetLockToken(string lockToken, string userName, string computerName)
		{
			_lockToken = lockToken;
			_userName = userName;
			_computerName = computerName;
		}

		public override string ToString()
		{
			return String.Format("{{ Token: \"{0}\" UserName:  \"{1}\" ComputerName:  \"{2}\" }}",
				Token, UserName, ComputerName);
		}

		#region Helper methods
		private void Clear()
		{
			_lockToken = String.Empty;
			_userName = String.Empty;
			_computerName = String.Empty;
		}

		private void SetLockToken(string token)
		{
			_lockToken = token;
			GetCurrentUserInfo();
		}

		private void GetCurrentUserInfo()
		{
			_userName = SystemInformation.UserName;
			_computerName = SystemInformation.ComputerName;
		}

		#endregion

	}
}
