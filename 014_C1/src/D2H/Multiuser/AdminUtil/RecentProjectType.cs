/*
 * Kinds of recent project; the repository stores the member name as text.
 */
namespace C1.D2H.Multiuser.AdminUtil
{
	internal enum RecentProjectType
	{
		Remote,
		Local
	}
}
