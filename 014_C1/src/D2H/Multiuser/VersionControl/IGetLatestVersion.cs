namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A get-latest-version operation.
    /// </summary>
    public interface IGetLatestVersion : IVersionControlOperation
    {
    }
}
