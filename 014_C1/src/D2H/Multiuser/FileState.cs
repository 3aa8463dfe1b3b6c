/*
 * Whether a file exists, was added or was removed.
 */
namespace C1.D2H.Multiuser
{
	public enum FileState
	{
		Existing,
		Added,
		Removed
	}
}
