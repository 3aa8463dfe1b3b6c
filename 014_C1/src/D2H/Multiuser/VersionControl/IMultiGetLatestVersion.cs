namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A get-latest-version operation on several files.
    /// </summary>
    public interface IMultiGetLatestVersion : IMultiVersionControlOperation
    {
    }
}
