namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A get-specific-version operation on several files.
    /// </summary>
    public interface IMultiGetSpecificVersion : IMultiVersionControlOperation
    {
    }
}
