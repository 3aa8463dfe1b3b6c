namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An operation that shows the version control properties.
    /// </summary>
    public interface IProperties : IVersionControlOperation
    {
    }
}
