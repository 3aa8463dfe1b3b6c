namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An unlock operation.
    /// </summary>
    public interface IUnlock : IVersionControlOperation
    {
    }
}
