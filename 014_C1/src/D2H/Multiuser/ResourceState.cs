namespace C1.D2H.Multiuser
{
	/// <summary>
	/// Tells whether a resource can be reached.
	/// </summary>
	internal enum ResourceState
	{
		Unknown = 0,    // it is impossible to use resourse, because there is authorization problem
		Exist = 1,      // resource exist
		NotExist = 2    // resource does not exist
	}
}
