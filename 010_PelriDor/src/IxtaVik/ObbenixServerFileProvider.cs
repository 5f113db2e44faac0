/*
 * Implements IFileProvider against an application server through a TzBaseClientManager. The folder
 * list is the set of setup versions the server reports for the chosen bitness, and copying
 * downloads one version's setup as a query attachment and moves it into place. The manager is
 * either built and logged in here, or supplied already connected by the caller, in which case
 * Connect and Disconnect leave it alone. FileSize and CopyStatus report progress for the current
 * download, and CombinePath clears both before a new path is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PelvaTor;

namespace IxtaVik
{
    public class ObbenixServerFileProvider : IFileProvider
    {
        /// <summary>
        /// Set by the second constructor or created by InitManager; Disconnect sets it back to null
        /// for a manager built here.
        /// </summary>
        public TzBaseClientManager m_manager;

        private Form m_owner;
        private string m_login;
        private string m_password;
        private string m_server;
        private string m_passKey;
        private string m_certThumbprint;
        private bool m_useSSL;
        /// <summary>
        /// True when the manager came from the caller; Connect then returns true at once and
        /// Disconnect returns without closing it.
        /// </summary>
        private bool _isExternalManager;
        private bool _isx64Mode = Environment.Is64BitProcess;

        public ObbenixServerFileProvider(Form owner, string server, string login, string password, string passKey, string certThumbprint, bool useSSL, bool isx64Mode)
        {
            m_owner = owner;
            m_server = server;
            m_login = login;
            m_password = password;
            m_passKey = passKey;
            m_certThumbprint = certThumbprint;
            m_useSSL = useSSL;
            _isx64Mode = isx64Mode;

            InitManager();
        }

        /// <summary>
        /// Copies the connection settings from the given manager; InitManager then returns early
        /// because m_manager is already set.
        /// </summary>
        public ObbenixServerFileProvider(Form owner, TzBaseClientManager manager, bool isx64Mode)
        {
            _isExternalManager = true;
            m_manager = manager;
            m_owner = owner;
            m_server = manager.ServerAddress;
            m_login = manager.LoginName;
            m_password = manager.Password;
            m_passKey = manager.PassKey;
            m_certThumbprint = manager.CertThumbprint;
            m_useSSL = manager.UseSSL;
            _isx64Mode = isx64Mode;
            InitManager();
        }

        public int FileSize { get; private set; }
        public int CopyStatus { get; private set; }

        /// <summary>
        /// Creates and configures a manager only when none exists, so it can run from the
        /// constructor and again from Connect after Disconnect cleared the field.
        /// </summary>
        private void InitManager()
        {
            if (m_manager != null)
            {
                return;
            }

            m_manager = new TzBaseClientManager(false, false)
            {
                IsStandaloneAllow = false
            };
            m_manager.InitManager();
            m_manager.UseMessageFiltering = false;
            m_manager.AllowNonCompatibleLogin = true;
            m_manager.UseAutoReconnect = true;
            m_manager.UseDefaults = false;
            // Off before any login, so another session is dropped only after the user agrees in
            // Connect.
            m_manager.IsDropUser = false;
        }

        public string[] GetFolders()
        {
            List<string> res = new List<string>();

            // Sends a one-row "Version" table with a fixed version string and the bitness, so
            // the server lists versions for the requested platform only.
            using (TzQuery query = new TzQuery(this, TzCommand.TzGetVersions))
            {
                DataTable dtq = new DataTable("Version");
                dtq.Columns.Add("version", typeof(string));
                dtq.Columns.Add("is64", typeof(bool));
                DataRow dr = dtq.NewRow();
                dtq.Rows.Add(dr);
                dr["version"] = "12.0";
                dr["is64"] = _isx64Mode;
                query.DS.Tables.Add(dtq);

                using (TzQuery answer = m_manager.ProcessQuery(query, false))
                {
                    if (answer.Result != TzCommandError.cmd_OK)
                    {
                        throw new Exception(TzErrorProvider.ErrorMessage(answer.Result));
                    }

                    // Each row of the returned "Versions" table gives one folder name from its
                    // "version" column; an empty table yields an empty array.
                    DataTable folders = answer.DS.Tables["Versions"];

                    res = new List<string>(folders.Rows.Count);
                    for (int i = 0; i < folders.Rows.Count; i++)
                    {
                        res.Add(folders.Rows[i]["version"].ToString());
                    }
                }
            }

            return res.ToArray();
        }

        public void Cancel()
        {
            if (m_manager != null && m_manager.IsProcessing)
            {
                m_manager.Abort();
            }
        }

        public void CopyFile(string pathFrom, string pathTo)
        {
            // The expected length is taken from the manager's value for the selected bitness
            // before the request starts, while CopyStatus is updated during the query.
            FileSize = _isx64Mode ? m_manager.SetupX64FileLength : m_manager.SetupX86FileLength;
            using (TzQuery query = new TzQuery(this, TzCommand.TzUpdateFile))
            {
                bool withZip = false;
                DataTable dtq = new DataTable("Version");
                dtq.Columns.Add("version", typeof(string));
                dtq.Columns.Add("withZip", typeof(bool));
                dtq.Columns.Add("is64", typeof(bool));
                DataRow dr = dtq.NewRow();
                dtq.Rows.Add(dr);
                // pathFrom is sent as the version value of the request row, not as a file path.
                dr["version"] = pathFrom;
                dr["withZip"] = withZip;
                dr["is64"] = _isx64Mode;
                query.DS.Tables.Add(dtq);

                // The callback given to ProcessQuery stores the status reported for this query's
                // CmdGUID in CopyStatus.
                using (TzQuery answer = m_manager.ProcessQuery(query, false, () => CopyStatus = TzQuery.GetCopyStatus(query.CmdGUID)))
                {
                    if (answer.Result != TzCommandError.cmd_OK)
                    {
                        throw new Exception(TzErrorProvider.ErrorMessage(answer.Result));
                    }

                    // The setup arrives as the "updateFile" attachment; with withZip false, a
                    // missing attachment raises cmd_CustomError and a present one is moved from
                    // its temporary path to pathTo.
                    TzQueryAttachment fattachment = answer.Attachments["updateFile"];
                    if (withZip)
                    {
                        string zipFile = TzTypesSettings.GetTempFileName(false);
                        TzUtils.UnZipFile(fattachment.filePath, pathTo);
                        TzUtils.DeleteFile(zipFile);
                    }
                    else
                    {
                        if (fattachment == null)
                        {
                            throw new Exception(TzErrorProvider.ErrorMessage(TzCommandError.cmd_CustomError));
                        }
                        else
                        {
                            System.IO.File.Move(fattachment.filePath, pathTo);
                        }
                    }
                }
            }
        }

        public string CombinePath(string path1, string path2)
        {
            FileSize = 0;
            CopyStatus = 0;
            return System.IO.Path.Combine(path1, path2);
        }

        /// <summary>
        /// Returns true at once for a caller's manager. Otherwise it applies the stored settings
        /// and logs in; when the server reports cmd_DuplicateUsers the user is asked to drop the
        /// other session. On OK, IsDropUser is set and the login repeats, while on Cancel the loop
        /// ends with message set to null.
        /// </summary>
        public bool Connect(out string message)
        {
            message = string.Empty;
            if (_isExternalManager)
            {
                return true;
            }

            InitManager();

            bool success = false;
            bool dropUser = false;
            do
            {
                dropUser = false;
                // Settings are reapplied on every pass, so the retry uses the same values as the
                // first login.
                m_manager.ServerAddress = m_server;
                m_manager.LoginName = m_login;
                m_manager.Password = m_password;
                m_manager.PassKey = m_passKey;
                m_manager.CertThumbprint = m_certThumbprint;
                m_manager.UseSSL = m_useSSL;

                success = m_manager.Login(m_owner, true);
                message = m_manager.LoginMsg;
                if (m_manager.CmdError == TzCommandError.cmd_DuplicateUsers)
                {
                    if (MessageBox.Show(message + Environment.NewLine + TzLocalization.CreateText(252013, "Drop user ?"), TzLocalization.CreateText(252012, "Login message"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        m_manager.IsDropUser = true;
                        dropUser = true;
                    }
                    else
                    {
                        dropUser = false;
                        message = null;
                    }
                }
            } while (dropUser);

            return success;
        }

        /// <summary>
        /// Closes and releases only a manager built here; clearing the field lets the next Connect
        /// build a new one through InitManager.
        /// </summary>
        public void Disconnect()
        {
            if (_isExternalManager)
            {
                return;
            }

            if (m_manager != null)
            {
                if (m_manager.IsConnected)
                {
                    m_manager.Disconnect(false);
                }
                m_manager.Close();
                m_manager = null;
            }
        }
    }
}
