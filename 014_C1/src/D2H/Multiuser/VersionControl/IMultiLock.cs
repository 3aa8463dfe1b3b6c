namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A lock operation on several files.
    /// </summary>
    public interface IMultiLock : IMultiVersionControlOperation
    {
    }
}
