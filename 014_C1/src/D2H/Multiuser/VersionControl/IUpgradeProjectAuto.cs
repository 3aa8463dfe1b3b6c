namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// An upgrade operation whose action is read from the team settings file.
    /// </summary>
    public interface IUpgradeProjectAuto : IUpgradeProject
    {
    }
}
