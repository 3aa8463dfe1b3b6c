namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An undo check-out operation.
    /// </summary>
    public interface IUndoCheckOut : IVersionControlOperation
    {
    }
}
