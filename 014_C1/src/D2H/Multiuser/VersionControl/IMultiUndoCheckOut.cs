namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An undo check-out operation on several files.
    /// </summary>
    public interface IMultiUndoCheckOut : IMultiVersionControlOperation
    {
    }
}
