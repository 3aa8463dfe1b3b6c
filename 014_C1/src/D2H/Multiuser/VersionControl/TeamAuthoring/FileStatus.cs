/*
 * Flag set of file states; BothModified is 2 + 4 = 6, and the last member is Disabled plus
 * CheckOutedByAnotherUser, 64 + 32 = 96.
 */
using System;

namespace C1.D2H.Multiuser.VersionControl.TeamAuthoring
{
    [Flags]
    internal enum FileStatus
    {
        Unknown     = 0,
        NotModified = 1,
        LocalModified = 2,
        ServerModified = 4,
        BothModified = 6,
        Added = 8,
        CheckOutedByCurrentUser = 16,
        CheckOutedByAnotherUser = 32,
        Disabled = 64,
        DisabledAndCheckOutedByAnotherUser = 64 + 32
    }
}
