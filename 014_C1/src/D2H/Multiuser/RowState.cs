/*
 * Row edit state: unmodified, modified, new or deleted, numbered 0 to 3.
 */
namespace C1.D2H.Multiuser
{
	internal enum RowState
	{
		Unmodified = 0,
		Modified = 1,
		New = 2,
		Deleted = 3
	}
}
