namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An operation that takes the project back online.
    /// </summary>
    public interface IGoOnline : IVersionControlOperation
    {
    }
}
