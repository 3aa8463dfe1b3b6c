using System;
using System.Windows.Forms;
using C1.D2H.Multiuser.Log;
using C1.D2H.Multiuser.VersionControl.TeamAuthoring;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
    /// <summary>
    /// Action for different editing states
    /// </summary>
    public enum EditingAction
    {
        /// <summary>
        /// Check out or work offline before simple editing 
        /// and undo checkout or exit offline after saving
        /// </summary>
        PromptForCheckOut,

        /// <summary>
        /// Same as previous. Default character of file can be overridden 
        /// from the version control properties dialog
        /// </summary>
        PromptForExclusiveCheckouts,

        /// <summary>
        /// Automatically check out or work offline before simple editing 
        /// and undo checkout or exit offline after saving
        /// </summary>
        CheckOutAutomatically,

        /// <summary>
        /// Do nothing
        /// </summary>
        DoNothing
    }

    /// <summary>
    /// Action performed when a file under version control is saved
    /// </summary>
    internal enum SavingAction
    {
        /// <summary>
        /// The name is spelled as shown, so renaming it would change the text that ToString
        /// returns.
        /// </summary>
        PromtForCheckOut,
        CheckOutAutomatically,
        SaveAs
    }

    /// <summary>
    /// Asks for credentials again after failed ones, showing the given caption and message to the
    /// user.
    /// </summary>
    internal interface ICredentialsProvider2010 : Microsoft.TeamFoundation.Client.ICredentialsProvider
    {
        System.Net.ICredentials GetCredentials(Uri uri, System.Net.ICredentials failedCredentials, string caption, string messageText);
    }

    /// <summary>
    /// Raised when a server is being added.
    /// </summary>
    internal delegate void OnAddServerEventHandler(object sender, OnAddServerEventArgs e);

    /// <summary>
    /// Raised after a server has been added.
    /// </summary>
    public delegate void ServerAddedEventHandler(object sender, ServerAddedEventArgs e);

    /// <summary>
    /// Raised after a server has been removed.
    /// </summary>
    public delegate void ServerRemovedEventHandler(object sender, ServerRemovedEventArgs e);
}
