namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A check-in operation.
    /// </summary>
    public interface ICheckIn : IVersionControlOperation
    {
    }
}
