using System;
using System.IO;
using System.Runtime;

using System.Security;
using System.Security.Principal;
using System.Security.AccessControl;

using System.Windows.Forms;


using C1.Util;
using Microsoft.Win32;

namespace C1.D2H
{
	/// <summary>
	/// Base class for the permission checks. The two flags let callers tell "resource missing" and
	/// "ACL unreadable" apart from "rights insufficient".
	/// </summary>
	internal class Permissions
	{
		/// <summary>
		/// Set when reading the ACL threw an access or privilege error. In that case the rights
		/// masks stay zero and mean nothing.
		/// </summary>
		internal bool		_readPermissionsDenied = false;
		/// <summary>
		/// Set when the file, folder or registry key does not exist. The rights masks stay zero.
		/// </summary>
		internal bool		_notFound = false;

		/// <summary>
		/// Check computer owner has role of Administrator
		/// </summary>
		/// <returns>bool</returns>
		public static bool CheckForAdminRole()
		{
			// Not silent: a failed check shows a message box.
			return CheckForAdminRole(false);
		}
		/// <summary>
		/// Check computer owner has role of Administrator
		/// </summary>
		/// <param name="silentMode">silent mode - true, else - false</param>
		/// <returns>bool</returns>
		public static bool CheckForAdminRole(bool silentMode)
		{
			// Checks the role of the process token. With UAC, a member of Administrators running
			// unelevated is not reported as being in the Administrator role.
			WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
			WindowsPrincipal currentPrincipal = new WindowsPrincipal(currentUser);

			// group identifiers:
			//  http://support.microsoft.com/default.aspx?scid=kb;en-us;243330

			if (!currentPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
			{
				if (!silentMode)
				{
					MessageBox.Show(D2HConst.AdminRole, 
						            D2HConst.D2HProductName, 
						            MessageBoxButtons.OK, 
						            MessageBoxIcon.Asterisk);
				}
				// The message is shown only when not silent. The return value is the same either
				// way.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true when the user IS a guest. The sense is the opposite of CheckForAdminRole.
		/// </summary>
		public static bool CheckForGuestRole()
		{
			return CheckForGuestRole(false);
		}

		public static bool CheckForGuestRole(bool silentMode)
		{
			WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
			WindowsPrincipal currentPrincipal = new WindowsPrincipal(currentUser);

			// group identifiers:
			//  http://support.microsoft.com/default.aspx?scid=kb;en-us;243330

			if (currentPrincipal.IsInRole(WindowsBuiltInRole.Guest))
			{
				if (!silentMode)
				{
					MessageBox.Show(D2HConst.GuestRole, 
						            D2HConst.D2HProductName, 
						            MessageBoxButtons.OK, 
						            MessageBoxIcon.Asterisk);
				}
				// True means "guest", which callers treat as the restricted case.
				return true;
			}
			
			return false;
		}



		/// <summary>
		/// Gets the flag denied or not read permission to access resource
		/// </summary>
		public bool ReadPermissionsDenied
		{
			get
			{
				return _readPermissionsDenied;
			}
		}

		/// <summary>
		/// Gets the flag not found or not resource
		/// </summary>
		public bool NotFound
		{
			get
			{
				return _notFound;
			}
		}
	}

	/// <summary>
	/// Works out the effective file-system rights the given identity holds on a path by folding the
	/// ACL entries for the user SID and for each group SID.
	/// </summary>
	internal class FilePermissions : Permissions
	{
		/// <summary>
		/// Both masks start at zero and only ever gain bits through OR. When an error or a missing
		/// path occurs, they stay zero.
		/// </summary>
		FileSystemRights _fileAllow	= 0;
		FileSystemRights _fileDeny	= 0;

		/// <summary>
		/// Creates an instance of the class
		/// </summary>
		/// <param name="path">full path to file or folder</param>
		public FilePermissions(string path): this(path, WindowsIdentity.GetCurrent())
		{
		}

		/// <summary>
		/// Creates an instance of the class
		/// </summary>
		/// <param name="path">full path to file or folder</param>
		/// <param name="principal">Currnt user info</param>
		public FilePermissions(string path, WindowsIdentity principal)
		{
			// Only PrivilegeNotHeldException and UnauthorizedAccessException are caught. Any other
			// exception, such as one caused by a malformed path, passes out to the caller of the
			// constructor.
			try 
			{
				// FileInfo is built even when the path is a folder. Existence is checked both ways
				// so that either kind counts as found.
				FileInfo fileInfo = new FileInfo(path);

				// When the path is missing, _notFound is set and the masks stay zero. The Check
				// methods treat this case as passing.
				if (!fileInfo.Exists && !Directory.Exists(path))
				{
					this._notFound = true;
					return;
				}

				// Both explicit and inherited rules are read, and the identities are translated to
				// SIDs so they can be compared with WindowsIdentity.User and Groups.
				AuthorizationRuleCollection fileRules;
				try
				{
					fileRules = fileInfo.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
				}
				catch (PlatformNotSupportedException)
				{
					// The file system keeps no access lists on this platform (Mono): the rights are the
					// ones the read-only attribute leaves.
					this._fileAllow = fileInfo.Exists && fileInfo.IsReadOnly ? FileSystemRights.ReadAndExecute : FileSystemRights.FullControl;
					return;
				}

				// get access rights to file for User Name
				foreach (FileSystemAccessRule rule in fileRules)
				{
					// Rules are merged only by OR. Rule order, inheritance precedence and special
					// identities such as Everyone, when absent from Groups, are not weighed.
					if (principal.User.Equals(rule.IdentityReference))
					{
						if (AccessControlType.Deny.Equals(rule.AccessControlType))
						{
							this._fileDeny = this._fileDeny | rule.FileSystemRights;
						}
						else if (AccessControlType.Allow.Equals(rule.AccessControlType))
						{
							this._fileAllow = this._fileAllow | rule.FileSystemRights;
						}
					}
				}

				// get access rights to file for User Groups
				foreach (IdentityReference userGroup in principal.Groups)
				{
					// The group rules are folded into the same masks, so any Deny bit from any
					// group removes that bit in SummaryAllow.
					foreach (FileSystemAccessRule rule in fileRules)
					{
						if (userGroup.Equals(rule.IdentityReference))
						{
							if (AccessControlType.Deny.Equals(rule.AccessControlType))
							{
								this._fileDeny = this._fileDeny | rule.FileSystemRights;
							}
							else if (AccessControlType.Allow.Equals(rule.AccessControlType))
							{
								this._fileAllow = this._fileAllow | rule.FileSystemRights;
							}
						}
					}
				}
			}
			catch (PrivilegeNotHeldException) 
			{
				this._readPermissionsDenied = true;
			}
			catch (UnauthorizedAccessException) 
			{
				this._readPermissionsDenied = true;
			}
		}

		/// <summary>
		/// Gets the rights that has currect user on resource
		/// </summary>
		public FileSystemRights Allow
		{
			get
			{
				return this._fileAllow;
			}
		}

		/// <summary>
		/// Gets the rights that haven't currect user on resource
		/// </summary>
		public FileSystemRights Deny
		{
			get
			{
				return this._fileDeny;
			}
		}

		/// <summary>
		/// Gets the summary rights to resource
		/// </summary>
		public FileSystemRights SummaryAllow
		{
			get
			{
				// Effective rights are the allowed bits with every denied bit removed. For
				// example, with Allow = Read|Write and Deny = Write, the result is Read.
				return (this._fileAllow & ~this._fileDeny);
			}
		}

		/// <summary>
		/// Compare rights that has currect user with rights to resourse
		/// </summary>
		/// <param name="rights">FileSystemRights</param>
		/// <returns>true or false</returns>
		private bool Contains(FileSystemRights rights)
		{
			// Every requested bit must be present. A partial overlap fails. Composite flags such
			// as Read need all of their component bits.
			return ((this.SummaryAllow & rights) == rights);
		}


		public override string ToString()
		{
			return this.SummaryAllow.ToString();
		}

		/// <summary>
		/// Check access for writing to path
		/// </summary>
		/// <param name="path"></param>
		/// <param name="silentMode"></param>
		/// <returns></returns>
		public static bool CheckByWrite(string path, bool silentMode)
		{
			bool access = true;

			// Walks up toward the root until a folder exists. When no ancestor exists, or the path
			// is null or empty, no test is made and the result is true.
			while (!String.IsNullOrEmpty(path) && !Directory.Exists(path))
			{
				path = Path.GetDirectoryName(path);
			}

			if(Directory.Exists(path))
			{
				// A GUID name avoids colliding with any existing file in the folder.
				string fileName = Guid.NewGuid().ToString();
				string fullFileName = Path.Combine(path, fileName);

				string ErrMsg1 = String.Empty;

				try
				{
					using(FileStream ft = new FileStream(fullFileName, FileMode.Create))
					{
						ft.Close();
					}
				}
				catch(Exception ex)
				{
					// The random file name is removed from the message so the text shown to the
					// user names only the folder.
					ErrMsg1 = ex.Message.Replace(fileName, string.Empty);
					access = false;
				}
				finally
				{
					string ErrMsg2 = String.Empty;
					try
					{
						// Runs even when creation failed. The delete error then usually repeats
						// the create error, which is why equal messages are merged below.
						File.Delete(fullFileName);
					}
					catch(Exception ex)
					{
						ErrMsg2 = ex.Message.Replace(fileName, string.Empty);
						access = false;
					}

					if(!silentMode)
					{
						// Identical messages are shown once. Distinct messages are joined with a
						// newline.
						if(ErrMsg2 != ErrMsg1)
						{
							ErrMsg1 += "\n" + ErrMsg2;
						}
						
						if(!String.IsNullOrEmpty(ErrMsg1))
						{
							MessageBox.Show(ErrMsg1, D2HConst.D2HProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
				}
			}

			return access;
		}

		/// <summary>
		/// Check access to file
		/// </summary>
		/// <param name="path">full path to file</param>
		/// <returns>true or false</returns>
		public static bool CheckFileAccess(string path)
		{
			return CheckFileAccess(path, false);
		}
		/// <summary>
		/// Check access to file
		/// </summary>
		/// <param name="path">full path to file</param>
		/// <param name="silentMode">if silent mode is true - messages are hide</param>
		/// <returns>true or false</returns>
		public static bool CheckFileAccess(string path, bool silentMode)
		{
			// The ACL check runs first. Because of short-circuit evaluation, the temporary-file
			// test runs only when the ACL check passes.
			return CheckFileSpecificAccess(path, 
				FileSystemRights.Read | FileSystemRights.Write | FileSystemRights.Delete, silentMode)
				&&
				CheckByWrite(path, silentMode);
		}

		/// <summary>
		/// Check access to file for Read Only
		/// </summary>
		/// <param name="path">full path to file</param>
		/// <returns>true or false</returns>
		public static bool CheckFileAccessForReadOnly(string path)
		{
			return CheckFileAccessForReadOnly(path, false);
		}
		/// <summary>
		/// Check access to file for Read Only
		/// </summary>
		/// <param name="path">full path to file</param>
		/// <param name="silentMode">if silent mode is true - messages are hide</param>
		/// <returns>true or false</returns>
		public static bool CheckFileAccessForReadOnly(string path, bool silentMode)
		{
			return CheckFileSpecificAccess(path, FileSystemRights.Read, silentMode);
		}

		/// <summary>
		/// Check access to file for specific
		/// </summary>
		/// <param name="path">full path to file</param>
		/// <param name="rights">FileSystemRights</param>
		/// <param name="silentMode">if silent mode is true - messages are hide</param>
		/// <returns>true or false</returns>
		public static bool CheckFileSpecificAccess(string path, FileSystemRights rights, bool silentMode)
		{
			FilePermissions fsr = new FilePermissions(path);

			// A missing path or an unreadable ACL counts as access granted. The decision is left
			// to the actual operation, or to CheckByWrite.
			if (fsr.NotFound || fsr.ReadPermissionsDenied)
			{
				return true;
			}

			if (!fsr.Contains(rights))
			{
				if (!silentMode)
				{
					ShowNotEnoughRightsInfo(fsr.SummaryAllow, rights, path);
				}
				return false;
			}

			return true;
		}


		/// <summary>
		/// Recursively checks a folder, its files and its subfolders. On failure, lastPath holds
		/// the item that failed, and it is used for the user message.
		/// </summary>
		public static bool CheckDirectoryAccessDeepInto(string path, FileSystemRights rights, out string lastPath)
		{
			lastPath = path;
			FilePermissions fsr = new FilePermissions(path);

			// A missing path or an unreadable ACL at this level passes, the same as in
			// CheckFileSpecificAccess.
			if (fsr.NotFound || fsr.ReadPermissionsDenied)
			{
				return true;
			}

			if (!fsr.Contains(rights))
			{
				return false;
			}

			// Without ReadData the contents cannot be listed, so the walk stops here and the
			// result is success.
			if (!fsr.Contains(FileSystemRights.ReadData))
			{
				return true;
			}

			// Files
			foreach (string fileName in Directory.GetFiles(path))
			{
				lastPath = fileName;
				fsr = new FilePermissions(fileName);
				
				// Unlike the folder level, a file whose ACL cannot be read fails the check here.
				if (!fsr.Contains(rights) || fsr.ReadPermissionsDenied) 
				{
					return false;
				}
				
			}

			// Folders
			foreach (string dirName in Directory.GetDirectories(path))
			{
				lastPath = dirName;
				// The recursion overwrites lastPath, so on failure it points at the deepest
				// failing item.
				if (!CheckDirectoryAccessDeepInto(dirName, rights, out lastPath))
				{
					return false;
				}

			}

			return true;
		}

		public static bool CheckDirectoryWriteAccessDeepInto(string path)
		{
			string lastPath;
			FileSystemRights rights = 
			    FileSystemRights.Read | 
			    FileSystemRights.Write |
			    FileSystemRights.DeleteSubdirectoriesAndFiles;

			if (!CheckDirectoryAccessDeepInto(path, rights, out lastPath))
			{
				MessageBox.Show(string.Format(D2HConst.NotEnoughRights, lastPath), D2HConst.D2HProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			return CheckByWrite(path, false);
		}

		public static bool CheckDirectoryReadAccessDeepInto(string path)
		{
			string lastPath;
			FileSystemRights rights = FileSystemRights.Read;

			if (!CheckDirectoryAccessDeepInto(path, rights, out lastPath))
			{
				MessageBox.Show(string.Format(D2HConst.NotEnoughRights, lastPath), D2HConst.D2HProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			return true;
		}

		public static bool CheckDirectoryAccess(string path)
		{
			return CheckFileSpecificAccess(path, 
				FileSystemRights.Read | 
				FileSystemRights.Write |
				FileSystemRights.DeleteSubdirectoriesAndFiles,
				false)
				&&
				CheckByWrite(path, false);
		}

		/// <summary>
		/// Lists only the demanded bits that are missing. For example, with Demand = Read|Write and
		/// Exist = Read, lack = Write.
		/// </summary>
		public static void ShowNotEnoughRightsInfo(
			FileSystemRights ExistRights, 
			FileSystemRights DemandRights,
			string path)
		{
			using (InfoBox ib = new InfoBox())
			{
				FileSystemRights lack = ((~ExistRights) & DemandRights);
				ib.DetailsText = string.Format(D2HConst.NotEnoughRightsNeeds, lack.ToString());
				ib.StartPosition = FormStartPosition.CenterScreen;
				ib.Caption = D2HConst.D2HProductName;
				ib.Show(string.Format(D2HConst.NotEnoughRights, path));
			}

		}
	}

	/// <summary>
	/// Registry counterpart of FilePermissions, using the same Allow, Deny and SummaryAllow folding
	/// over the key's ACL.
	/// </summary>
	internal class RegistryPermissions : Permissions
	{
		RegistryRights _regAllow	= 0;
		RegistryRights _regDeny		= 0;

		string _key										= null;

		/// <summary>
		/// Creates an instance of the class
		/// </summary>
		public RegistryPermissions(RegistryKey key): this(key, WindowsIdentity.GetCurrent())
		{
		}
		/// <summary>
		/// Creates an instance of the class
		/// </summary>
		/// <param name="key">main registry</param>
		/// <param name="subKey">SubKey</param>
		public RegistryPermissions(RegistryKey key, string subKey): this(key, subKey, WindowsIdentity.GetCurrent())
		{
		}
		/// <summary>
		/// Creates an instance of the class
		/// </summary>
		/// <param name="key">main registry</param>
		/// <param name="principal">user info</param>
		public RegistryPermissions(RegistryKey key, WindowsIdentity principal)
		{
			InitRegistryPermissions(key, principal);
		}
		/// <summary>
		/// Creates an instance of the class
		/// </summary>
		/// <param name="key">main registry</param>
		/// <param name="subKey">SubKey</param>
		/// <param name="principal">user info</param>
		public RegistryPermissions(RegistryKey key, string subKey, WindowsIdentity principal)
		{
			// create value of key for display
			this._key = key.Name + Const.PathSeparators[0] + subKey.Trim(Const.PathSeparators[0]);

			RegistryKey newKey;
			try 
			{
				// get sub key for more information
				newKey = key.OpenSubKey(subKey, RegistryKeyPermissionCheck.Default, RegistryRights.ReadPermissions);
			}
			catch (SecurityException) 
			{
				this._readPermissionsDenied = true;
				return;
			}

			InitRegistryPermissions(newKey, principal);

			if (newKey != null) 
			{
				newKey.Close();
			}
		}

		/// <summary>
		/// Gets a key under which we work
		/// </summary>
		public string Key
		{
			get
			{
				return this._key;
			}
		}

		/// <summary>
		/// Gets the rights that has currect user on resource
		/// </summary>
		public RegistryRights Allow
		{
			get
			{
				return this._regAllow;
			}
		}

		/// <summary>
		/// Gets the rights that haven't currect user on resource
		/// </summary>
		public RegistryRights Deny
		{
			get
			{
				return this._regDeny;
			}
		}

		/// <summary>
		/// Gets the summary rights to resource
		/// </summary>
		public RegistryRights SummaryAllow
		{
			get
			{
				return (this._regAllow & ~this._regDeny);
			}
		}
		/// <summary>
		/// Compare rights that has currect user with rights to resourse
		/// </summary>
		/// <param name="rights">RegistryRights</param>
		/// <returns>true or false</returns>
		private bool Contains(RegistryRights rights)
		{
			return ((this.SummaryAllow & rights) == rights);
		}

		public override string ToString()
		{
			return this.SummaryAllow.ToString();
		}

		/// <summary>
		/// Get rights for current user of resource
		/// </summary>
		/// <param name="key">registry key</param>
		/// <param name="principal">User info</param>
		private void InitRegistryPermissions(RegistryKey key, WindowsIdentity principal)
		{
			// A null key means the key does not exist. The masks stay zero and _notFound is set.
			if(key == null)
			{
				this._notFound = true;
				return;
			}

			// Overwrites the display name set by the constructor with the opened key's own name.
			this._key = key.ToString();

			// Unlike the file case, exceptions here are not caught and propagate to the caller.
			AuthorizationRuleCollection keyRules;
			try
			{
				keyRules = key.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
			}
			catch (PlatformNotSupportedException)
			{
				// The registry keeps no access lists on this platform (Mono): the rights are the
				// ones opening the key for writing grants.
				RegistryKey writable = key.OpenSubKey(string.Empty, true);
				this._regAllow = writable != null ? RegistryRights.FullControl : RegistryRights.ReadKey;
				if (writable != null)
					writable.Close();
				return;
			}

			// get access rigts for User Name
			foreach (RegistryAccessRule rule in keyRules)
			{
				if (principal.User.Equals(rule.IdentityReference))
				{
					if (AccessControlType.Deny.Equals(rule.AccessControlType))
					{
						this._regDeny = this._regDeny | rule.RegistryRights;
					}
					else if (AccessControlType.Allow.Equals(rule.AccessControlType))
					{
						this._regAllow = this._regAllow | rule.RegistryRights;
					}
				}
			}

			// get access rigts for User Groups
			foreach (IdentityReference userGroup in principal.Groups)
			{
				foreach (RegistryAccessRule rule in keyRules)
				{
					if (userGroup.Equals(rule.IdentityReference))
					{
						if (AccessControlType.Deny.Equals(rule.AccessControlType))
						{
							this._regDeny = this._regDeny | rule.RegistryRights;
						}
						else if (AccessControlType.Allow.Equals(rule.AccessControlType))
						{
							this._regAllow = this._regAllow | rule.RegistryRights;
						}
					}
				}
			}
		}

		/// <summary>
		/// Recursively checks a key and all its subkeys. Any exception, including one from an
		/// unreadable ACL, gives false, with lastKey set to the last key examined.
		/// </summary>
		public static bool CheckRegistryKeyDeepInto(RegistryKey rootKey, string sKey, RegistryRights rights, out string lastKey)
		{
			lastKey = String.Empty;
			if (rootKey == null)
			{
				return false;
			}

			try
			{
				RegistryPermissions perK = new RegistryPermissions(rootKey, sKey);
				lastKey = perK.Key;

				if (!perK.Contains(rights))
				{
					return false;
				}

				// Without query and enumerate rights the subkeys cannot be walked, so the key is
				// accepted as it is.
				if(!perK.Contains(RegistryRights.QueryValues | RegistryRights.EnumerateSubKeys))
				{
					return true;
				}

				RegistryKey regK = rootKey.OpenSubKey(sKey, RegistryKeyPermissionCheck.Default, RegistryRights.QueryValues | RegistryRights.EnumerateSubKeys);

				// recursive walk through all members
				foreach (string subKey in regK.GetSubKeyNames())
				{
					if (!CheckRegistryKeyDeepInto(regK, subKey, rights, out lastKey))
					{
						return false;
					}
				}

				// Close is reached only on success. The early returns in the loop leave regK open.
				regK.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Checks each level of the path from the root down, then the whole subtree. With
		/// allowNotFound, a missing level passes when its parent grants the rights plus
		/// CreateSubKey, so the key could be created.
		/// </summary>
		public static bool CheckRegistryKeyHierarchicaly(RegistryKey rootKey, string sKey, RegistryRights rights, bool allowNotFound, out string lastKey)
		{
			lastKey = String.Empty;
			if (rootKey == null)
			{
				return false;
			}

			string tmpKey = String.Empty;
			RegistryPermissions perK = new RegistryPermissions(rootKey);
			lastKey = rootKey.ToString();
			if (perK.ReadPermissionsDenied)
			{
				return true;
			}

			if (!perK.Contains(rights))
			{
				return false;
			}

			foreach (string sub in sKey.Split(Const.PathSeparators))
			{
				// tmpKey grows one segment at a time. For example, "SOFTWARE\" and then
				// "SOFTWARE\VelteNor\". The trailing separator is trimmed for display in the
				// constructor.
				tmpKey = tmpKey + sub + Const.PathSeparators[0];

				// The parent is kept so that a missing child can be judged by the parent's
				// CreateSubKey right.
				RegistryPermissions perKHold = perK;

				perK = new RegistryPermissions(rootKey, tmpKey);
				lastKey = perK.Key;

				// Special check for denied access
				if (perK.NotFound)
				{
					return (allowNotFound ? perKHold.Contains(rights | RegistryRights.CreateSubKey) : false);
				}

				// An unreadable ACL ends the walk as success, and the deep subtree check is
				// skipped.
				if (perK.ReadPermissionsDenied)
				{
					return true;
				}

				if (!perK.Contains(rights))
				{
					return false;
				}
			}

			return CheckRegistryKeyDeepInto(rootKey, sKey, rights, out lastKey);
		}

		public static bool CheckForMinimumRegistryAccess()
		{
			string otherHKCU;
			string otherHKLM;
			bool hkcuOk, hklmOk;

			// The per-user branch needs full control, and may be absent when it can be created.
			// The machine branch needs only read and execute, and must exist.
			hkcuOk = CheckRegistryKeyHierarchicaly(Registry.CurrentUser, @"SOFTWARE\VelteNor\Doc-To-Help", RegistryRights.FullControl, true, out otherHKCU);
			hklmOk = CheckRegistryKeyHierarchicaly(Registry.LocalMachine, @"SOFTWARE\VelteNor\Doc-To-Help", RegistryRights.ExecuteKey, false, out otherHKLM);

			if (hkcuOk && hklmOk)
			{
				return true;
			}

			// A guest sees the guest-role message only, not the registry details.
			if (CheckForGuestRole())
			{
				return false;
			}

			using(InfoBox ib = new InfoBox())
			{
				ib.DetailsText = string.Format(
					D2HConst.NotEnoughRegistryRights, 
					(hkcuOk ? string.Empty : otherHKCU + "\r\n") 
					+ (hklmOk ? string.Empty : otherHKLM));
				ib.StartPosition = FormStartPosition.CenterScreen;
				ib.Caption = D2HConst.D2HProductName;
				ib.Show(D2HConst.NotEnoughRightsForD2H);
			}

			return false;
		}

		public static bool CheckForRegistryKeyFullAccess(RegistryKey key, string subKey, bool deepInto)
		{
			string RegKey;
			if (deepInto == false)
			{
				RegistryPermissions perK	= new RegistryPermissions(key, subKey);
				if(perK.NotFound)
				{// not found - open allowed
					return true;
				}
				if (perK.Contains(RegistryRights.FullControl))
				{
					return true;
				}
				else
				{
					RegKey = perK.Key;
				}
			}
			else if (CheckRegistryKeyDeepInto(key, subKey, RegistryRights.FullControl, out RegKey))
			{
				return true;
			}

			// A non-administrator gets the admin-role message and returns false. The registry
			// details are shown only to administrators who still lack rights.
			if (!CheckForAdminRole())
			{
				return false;
			}

			using(InfoBox ib = new InfoBox())
			{
				ib.DetailsText = string.Format(D2HConst.NotEnoughRegistryRights, RegKey);
				ib.Caption = D2HConst.D2HProductName;
				ib.Show(Form.ActiveForm, D2HConst.NotEnoughRightsForD2H);
			}

			return false;
		}

		public static bool CheckForHKLMFullAccess()
		{
			return CheckForRegistryKeyFullAccess(Registry.LocalMachine, @"SOFTWARE\VelteNor\Doc-To-Help", true);
		}

		public static bool CheckForHKCRFullAccess()
		{
			// An empty subkey checks the root of HKEY_CLASSES_ROOT itself, without descending into
			// it.
			return CheckForRegistryKeyFullAccess(Registry.ClassesRoot, String.Empty, false);
		}
	}
}
