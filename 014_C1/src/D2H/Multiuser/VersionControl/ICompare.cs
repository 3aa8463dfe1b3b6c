namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A compare operation.
    /// </summary>
    public interface ICompare : IVersionControlOperation
    {
    }
}
