/*
 * Base contract for version control operations: disposable, with enabled, progress and cancel
 * flags and a direction.
 */
using System;

namespace C1.D2H.Multiuser.VersionControl
{
    public interface IVersionControlOperation : IDisposable
    {
        bool Enabled { get; }
        bool NeedProgress { get; set; }
        bool AllowCancel { get; set; }
        OperationDirection Direction { get; }
    }
}
