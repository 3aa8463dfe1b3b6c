namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A get-specific-version operation.
    /// </summary>
    public interface IGetSpecificVersion : IVersionControlOperation
    {
    }
}
