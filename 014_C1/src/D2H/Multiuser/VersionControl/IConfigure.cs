namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An operation that edits the connection settings.
    /// </summary>
    public interface IConfigure : IVersionControlOperation
    {
    }
}
