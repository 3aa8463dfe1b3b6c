/*
 * Version control operation whose outcome is read as a string from Result.
 */
namespace C1.D2H.Multiuser.VersionControl
{
    public interface IGetImageKey : IVersionControlOperation
    {
        string Result { get; }
    }
}
