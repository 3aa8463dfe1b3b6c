using System;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// Possible teamprovider's commands
    /// </summary>
    public enum TeamCommand
    {
        /// <summary>
        /// The numbers match the member order, from 0 up to 10.
        /// </summary>
        None		  = 0,
        Get           = 1,	
        CheckIn		  = 2,	
        CheckOut	  = 3,
        UndoCheckOut  = 4,
        ShareProject  = 5,
        Lock          = 6,	
        Unlock        = 7,
        Compare		  = 8,
        DeleteTeamAuthoring = 9,
        /// <summary>Deleting files: those only added, not yet under version control, are deleted by the program.</summary>
        Delete        = 10
    }

    /// <summary>
    /// Lock levels for files
    /// </summary>
    public enum D2HLockLevel
    {
        /// <summary>
        /// Current lock must stay unchanged
        /// </summary>
        Unchanged = 0,

        /// <summary>
        /// Files must be locked to the checkout mode
        /// </summary>
        CheckOut = 1,

        /// <summary>
        /// Files must be lock for the checkin
        /// </summary>
        CheckIn = 2
    }

    /// <summary>
    /// Direction of version control operation
    /// </summary>
    public enum OperationDirection
    {
        /// <summary>
        /// Change a status on the local project
        /// </summary>
        FromServer,

        /// <summary>
        /// Change a status on the remote project
        /// </summary>
        ToServer,

        /// <summary>
        /// Can change both remote and local projects
        /// </summary>
        Update
    }

    /// <summary>
    /// Type of update action requried by project status
    /// </summary>
    public enum UpgradeActionRequired
    {
        /// <summary>
        /// Tells which side needs an upgrade, the server or the local copy.
        /// </summary>
        None = 0,
        UpgradeServer = 1,
        UpgradeLocal = 2,
    }
}
