namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An unlock operation on several files.
    /// </summary>
    public interface IMultiUnlock : IMultiVersionControlOperation
    {
    }
}
