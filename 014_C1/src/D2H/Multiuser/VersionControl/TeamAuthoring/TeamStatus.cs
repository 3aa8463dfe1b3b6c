/*
 * Team authoring mode of a project: none, shared or exclusive.
 */
namespace C1.D2H.Multiuser.VersionControl.TeamAuthoring
{
    internal enum TeamStatus
    {
        None,
        Shared,
        Exclusive
    }
}
