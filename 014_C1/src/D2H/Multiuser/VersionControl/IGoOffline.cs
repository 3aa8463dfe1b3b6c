namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An operation that takes the project offline.
    /// </summary>
    public interface IGoOffline : IVersionControlOperation
    {
    }
}
