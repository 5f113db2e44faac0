using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fusion.Inscribe.Scanning.Console.Helpers;
using Fusion.Inscribe.Scanning.Console.Models;

namespace Fusion.Inscribe.Scanning.Console.Forms
{
    /// <summary>
    /// The settings: the Inscribe server, the X3 folder, upload and scan-folder options, when history is
    /// cleared, and where the local database lives. The scanner's own settings (DPI, depth, paper size) are
    /// kept as they are.
    /// </summary>
    public partial class ConfigForm : XtraForm
    {
        private readonly ConfigHelper configHelper;

        public ConfigForm(LocalDataAccess database, List<string> x3Folders)
        {
            InitializeComponent();

            configHelper = ConfigHelper.Instance(database);

            // A null folder list counts as empty.
            cmbX3Folder.Properties.Items.AddRange((x3Folders ?? new List<string>()).ToArray());
            cmbClearHistory.Properties.Items.AddRange(new object[] { ClearHistoryItem.Never, ClearHistoryItem.OnUpload, ClearHistoryItem.OnSchedule });
            cmbClearSchedule.Properties.Items.AddRange(new object[] { ClearScheduleItem.None, ClearScheduleItem.TwentyFourHours, ClearScheduleItem.ThreeDays, ClearScheduleItem.OneWeek, ClearScheduleItem.OneMonth });
            cmbClearType.Properties.Items.AddRange(new object[] { ClearScheduleTypeItem.ClearAll, ClearScheduleTypeItem.ClearUploaded });

            ConfigSettingsRecord config = configHelper.GetConfig;
            txtServerURL.Text = config.InscribeWebSocketURL;
            // A stored folder missing from the list is added, so it still shows as selected and is
            // written back unchanged on save.
            if (!string.IsNullOrEmpty(config.X3Folder) && !cmbX3Folder.Items.Contains(config.X3Folder))
                cmbX3Folder.Items.Add(config.X3Folder);
            // An empty stored folder shows as no selection and is saved back as an empty string.
            cmbX3Folder.EditValue = string.IsNullOrEmpty(config.X3Folder) ? null : config.X3Folder;
            chkAutoUpload.Checked = config.AutoUpload;
            chkUseWS.Checked = config.UseWS;
            txtScanFolder.Text = config.ScanFolderLocation;
            chkIgnoreFirstPage.Checked = config.IgnoreFirstPage;
            chkConsolidate.Checked = config.ConsolidateMatchingDocuments;
            chkSkipValidation.Checked = config.SkipUploadValidation;
            // Unset clear-history settings show as Never, None and ClearAll.
            cmbClearHistory.EditValue = config.ClearHistroy ?? ClearHistoryItem.Never;
            cmbClearSchedule.EditValue = config.ClearHistorySchedule ?? ClearScheduleItem.None;
            cmbClearType.EditValue = config.ClearHistoryType ?? ClearScheduleTypeItem.ClearAll;
            txtDatabaseFolder.Text = configHelper.DatabaseLocation;
        }

        /// <summary>
        /// Stores the settings. When the database folder changed, the database is copied there, the old
        /// file is removed and true is returned: the program must start again to open it.
        /// </summary>
        public bool SaveSettings()
        {
            // Read before writing so DPI, Scale and PaperSize are written back unchanged; this
            // form has no controls for them.
            ConfigSettingsRecord config = configHelper.GetConfig;
            configHelper.SetConfigSettings(txtServerURL.Text, cmbX3Folder.EditValue?.ToString() ?? string.Empty, chkAutoUpload.Checked, chkUseWS.Checked,
                txtScanFolder.Text, chkIgnoreFirstPage.Checked, chkConsolidate.Checked, chkSkipValidation.Checked,
                cmbClearHistory.EditValue?.ToString(), cmbClearSchedule.EditValue?.ToString(), cmbClearType.EditValue?.ToString(),
                config.DPI, config.Scale, config.PaperSize);

            string oldLocation = configHelper.DatabaseLocation;
            string newLocation = txtDatabaseFolder.Text;
            // Nothing moves when the new folder is blank, the old one is unknown, or both resolve
            // to the same full path. Settings above are already stored either way.
            if (string.IsNullOrWhiteSpace(newLocation) || string.IsNullOrEmpty(oldLocation)
                || string.Equals(Path.GetFullPath(oldLocation), Path.GetFullPath(newLocation), StringComparison.Ordinal))
                return false;

            // The target folder must exist before the copy; this does nothing if it already does.
            Directory.CreateDirectory(newLocation);
            // The copy comes before the removal, so a failed copy throws and leaves the old file
            // in place.
            configHelper.ChangeDBLocation(oldLocation, newLocation);
            configHelper.RemoveOldDBFile(oldLocation);
            // Stored as a full path, so the comparison above sees later saves of the same folder
            // as unchanged.
            configHelper.DatabaseLocation = Path.GetFullPath(newLocation);
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveSettings())
                {
                    XtraMessageBox.Show("The database has moved to " + txtDatabaseFolder.Text + ". Start the program again to use it.", "Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The running program still has the database at the old location open, so it
                    // has to start again.
                    Application.Exit();
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Instance().WriteLog(Microsoft.Extensions.Logging.LogLevel.Error, ex, "Exception occurred saving the settings. Exception in btnSave_Click method.");
                XtraMessageBox.Show("Error saving the settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnBrowseScanFolder_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtScanFolder.Text })
            {
                // Cancel leaves the folder as it was.
                if (dialog.ShowDialog(this) == DialogResult.OK) txtScanFolder.Text = dialog.SelectedPath;
            }
        }
    }
}
