namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A check-in operation on several files.
    /// </summary>
    public interface IMultiCheckIn : IMultiVersionControlOperation
    {
    }
}
