// Stand-in for the product activation web service behind the activation wizard's calls
// (TrueHelpContext.ActivateMethod / DeactivateMethod, int result per serial number). The real service
// can't be had here: this one refuses every request, with the "licence refused" result code.
namespace ActivationService
{
	public class LicenseServer
	{
		/// <summary>Result the service gives for a serial number it does not accept.</summary>
		public const int LicenseRefused = unchecked((int)0x88000005);

		public int Activate(string serialNumber)
		{
			return LicenseRefused;
		}

		public int Deactivate(string serialNumber)
		{
			return LicenseRefused;
		}
	}
}
