/*
 * Decides whether the TFS project needs an upgrade and, if so, hands that decision to the owner.
 * Configure fills Files with the main project file and its version file and stores the decision in
 * _action, and DoIt passes both to the owner's UpgradeProject, so Configure must run first. The
 * base class compares version numbers from the local version file, a server copy and the
 * application's target version. The Auto subclass takes the decision from a team settings XML file
 * instead.
 */
using System;
using System.Windows.Forms;
using System.IO;
using C1.D2H.Multiuser.GUI;
using Microsoft.TeamFoundation.VersionControl.Client;
using System.Xml;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
    class OpUpgradeProject : TFSOperation, IUpgradeProject
    {
        /// <summary>
        /// Written by Configure and read by DoIt, so it holds the result of the most recent
        /// Configure call.
        /// </summary>
        protected UpgradeActionRequired _action;

        public OpUpgradeProject(TFSVersionControlProject owner, bool isEnabled)
            : base(true, isEnabled, owner, "")
        {
            m_owner = owner;
            m_ignoreSpecificFiles = false;
        }

        #region implementation of Base Operation

        /// <summary>
        /// Caption of the button / operation
        /// </summary>
        public override string Caption
        {
            get
            {
                return Const.Messages.UpgradeProjectCaption;
            }
        }

        /// <summary>
        /// Configurate the operation with the owner -
        /// prepare it to go !
        /// </summary>
        /// <returns>Succeeded</returns>
        public override bool Configure(Form parentForm)
        {
            Files = new string[] {
                m_owner.ProjectFullPath,            // main project file
                m_owner.GetVersionFileName(true, false)     // cpj-file
            };

            // check the situation
            _action = GetRequiredAction();

            // Returning false when no action is needed stops the operation before DoIt runs.
            return _action != UpgradeActionRequired.None;
        }

        public override bool DoIt(Form parentForm, frmProgressSimple progress)
        {
            return m_owner.UpgradeProject(parentForm, progress, Files, _action);
        }

        /// <summary>
        /// Direction of the operation  - to the server OR FROM the server
        /// </summary>
        public override OperationDirection Direction
        {
            get
            {
                return OperationDirection.ToServer;
            }
        }
        #endregion

        protected override void RefreshEnableState()
        {
            // Enabled only while the owner is online, since the base decision downloads a file
            // from the server.
            m_Enabled = !m_owner.IsOffline;
        }

        /// <summary>
        /// Example with target version 5: local file at 5 and latest gives None without contacting
        /// the server; server copy at 4 gives UpgradeServer; local 4 with server 5 gives
        /// UpgradeLocal; local 5 with server 5 but not latest gives None.
        /// </summary>
        protected virtual UpgradeActionRequired GetRequiredAction()
        {            
            int TargetVersion = Workaround.ProjectVersion;
            UpgradeActionRequired action = UpgradeActionRequired.None;

            try
            {
                string path = m_owner.GetVersionFileName(true, false);
                int Version = m_owner.GetVersionNumber(path);

                // Get status of local file
                VersionInfo local_status = m_owner.GetVersion(path);

                // Local version is the latest version, and the version in the local file and the target version are identical
                if (Version == TargetVersion && local_status != null && local_status.IsLatest)
                    return UpgradeActionRequired.None;

                // Get status of server files
                Workspace workspace = m_owner.GetWorkspace();
                string item_server_path = workspace.GetServerItemForLocalItem(path);
                // The server copy goes to the system temp folder under the version file's own
                // name, so it can be read with the same GetVersionNumber call as the local file.
                string tmp_path = Path.Combine(Path.GetTempPath(), Path.GetFileName(path));

                m_owner.GetVersionControlServer().DownloadFile(
                    item_server_path,
                    tmp_path);

                int ServerVersion = m_owner.GetVersionNumber(tmp_path);

                // A server copy behind the target wins over a local copy behind the server,
                // because this branch is tested first.
                if (ServerVersion < TargetVersion)
                {
                    action = UpgradeActionRequired.UpgradeServer;
                }
                else if (Version < ServerVersion)
                {
                    action = UpgradeActionRequired.UpgradeLocal;
                }
            }
            catch
            {
            }

            // An exception anywhere above skips the remaining checks and leaves the result at
            // None, so Configure then returns false.
            return action;
        }
    }

    class OpUpgradeProjectAuto : OpUpgradeProject, IUpgradeProjectAuto
    {
        public OpUpgradeProjectAuto(TFSVersionControlProject owner, bool isEnabled)
            : base(owner, isEnabled)
        {
            m_ignoreSpecificFiles = false;
        }

        /// <summary>
        /// Reads the integer at /ts/upgradeproject and casts it straight to the enum. A missing
        /// settings file, a missing node or non-integer text gives None, while an exception from
        /// loading the XML is not caught here.
        /// </summary>
        protected override UpgradeActionRequired GetRequiredAction()
        {
            UpgradeActionRequired action = UpgradeActionRequired.None;
            // The settings path is relative to the project folder.
            string settings = Path.Combine(m_owner.ProjectFolder, "D2HTeamInfo\\TeamSettings");

            if (File.Exists(settings))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(settings);

                XmlNode nData = doc.SelectSingleNode(string.Format("/{0}/{1}", "ts", "upgradeproject"));
                int iAction;
                if (nData != null && int.TryParse(nData.InnerText, out iAction))
                {
                    action = (UpgradeActionRequired)iAction;
                }
            }

            return action;
        }
    }

}
