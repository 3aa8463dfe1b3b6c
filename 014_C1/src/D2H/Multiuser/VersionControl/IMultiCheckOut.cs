namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A check-out operation on several files.
    /// </summary>
    public interface IMultiCheckOut : IMultiVersionControlOperation
    {
    }
}
