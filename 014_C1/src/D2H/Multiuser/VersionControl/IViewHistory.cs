namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An operation that shows the history.
    /// </summary>
    public interface IViewHistory : IVersionControlOperation
    {
    }
}
