/*
 * Version control operation over several files, set through Files or added singly with AddFile.
 */
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl
{
    public interface IMultiVersionControlOperation : IVersionControlOperation
    {
        string[] Files
        {
            get;
            set;
        }

        void AddFile(string filePath);
    }
}
