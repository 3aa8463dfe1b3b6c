namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An operation that shows the pending changes.
    /// </summary>
    public interface IViewPendingChanges : IVersionControlOperation
    {
    }
}
