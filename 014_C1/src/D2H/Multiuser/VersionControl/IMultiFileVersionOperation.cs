/*
 * Handler delegates for team log events and team events.
 */
namespace C1.D2H.Multiuser.VersionControl
{
    public delegate void TeamLogEventHandler(object sender, TeamLogEventArgs e);
    public delegate void TeamEventHandler(object sender, TeamEventArgs e);
}
