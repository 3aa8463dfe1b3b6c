namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An operation that upgrades the project on the server or locally.
    /// </summary>
    public interface IUpgradeProject : IVersionControlOperation
    {
    }
}
