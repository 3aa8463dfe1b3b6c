/*
 * File state: control disabled, added or removed locally, added on server, or existing.
 */
namespace C1.D2H.Multiuser
{
	internal enum LocalState
	{
		ControlDisabled,
		AddedLocally,
		RemovedLocally,
		AddedOnServer,
		Existing
	}
}
