/*
 * Static helpers: one publishes a dialogs entry point through remoting, and the others read and
 * write per-user flags in the registry.
 */
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace DocToHelpUI
{
	public class D2HMLSupport
	{
		public static void InitRemoting()
		{
			try
			{
				// The instance is assigned before registration, so if registration fails with one
				// of the three swallowed exceptions it stays set but unpublished.
				D2HMLDialogsStarter._dialogs = new D2HMLDialogs();
				D2HMLDialogsStarter._dialogs.UseInvoke = true;
				RemotingConfiguration.RegisterWellKnownServiceType(
					typeof(D2HMLDialogsStarter), "DialogsStarter", System.Runtime.Remoting.WellKnownObjectMode.Singleton);
			}
			catch (ArgumentException)
			{
			}
			catch (RemotingException)
			{
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		public static bool GetDisplayPrompt()
		{
			bool r = false;
			using (Microsoft.Win32.RegistryKey rk = 
				Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Dialogs"))
			{
				if (rk != null)
				{
					// Read as a nullable int, so only a DWORD of -1 counts as true; a missing key,
					// a missing value, a string value or 0 all give false.
					int? v = rk.GetValue("InvisibleHotspotPrompt") as int?;
					r = v.HasValue && v.Value == -1;
				}
			}
			return r;
		}

		public static void SetDisplayPrompt(bool value)
		{
			try
			{
				using (Microsoft.Win32.RegistryKey rk = 
					Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Dialogs"))
				{
					if (rk != null)
					{
						// True is stored as -1 to match the test in GetDisplayPrompt; registry and
						// permission errors are ignored.
						rk.SetValue("InvisibleHotspotPrompt", value ? -1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
					}
				}
			}
			catch (System.IO.IOException)
			{
			}
			catch (ArgumentException)
			{
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (System.UnauthorizedAccessException)
			{
			}
		}

		public static void SetThunderbolt(bool value)
		{
			try
			{
				using (Microsoft.Win32.RegistryKey rk = 
					Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Dialogs"))
				{
					if (rk != null)
					{
						// Stored as the string "1" or "0", unlike the DWORD prompt flag; failures
						// are ignored in the same way.
						rk.SetValue("Thunderbolt", value ? "1" : "0", Microsoft.Win32.RegistryValueKind.String);
					}
				}
			}
			catch (System.IO.IOException)
			{
			}
			catch (ArgumentException)
			{
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (System.UnauthorizedAccessException)
			{
			}
		}

		public D2HMLSupport()
		{
		}
	}
}
