/*
 * Where a change happened; Both and ServerAndClient are 3, the sum of 1 and 2.
 */
namespace C1.D2H.Multiuser
{
	public enum Modified
	{
		None = 4,
		Remote = 1,
		Local = 2,
		Both = 3
	}

	internal enum ModifiedOn
	{
		NotModified = 0,
		Server = 1,
		Client = 2,
		ServerAndClient = 3,
		ServerDeleted = 4
	}

}
