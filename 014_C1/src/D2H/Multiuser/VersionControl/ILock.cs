namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A lock operation.
    /// </summary>
    public interface ILock : IVersionControlOperation
    {
    }
}
