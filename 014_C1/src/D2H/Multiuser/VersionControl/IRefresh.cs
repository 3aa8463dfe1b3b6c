namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// A refresh operation.
    /// </summary>
    public interface IRefresh : IVersionControlOperation
    {
    }
}
