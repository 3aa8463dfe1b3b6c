/*
 * Steps a merge can take: none, save, copy to temp folder, delete or restore.
 */
namespace C1.D2H.Multiuser
{
	internal enum MergeAction
	{
		None,
		Save,
		CopyToTempFolder,
		Delete,
		Restore
	}
}
