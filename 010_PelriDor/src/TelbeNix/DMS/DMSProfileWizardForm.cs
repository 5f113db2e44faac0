using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix.DMS
{
    /// <summary>
    /// The window of the DMS profile wizard (DMSProfileWizardControl): a profile's login, a new
    /// storage of a kind, or an existing storage. Each Show method runs the wizard modally and
    /// answers whether it was finished; the wizard works on the manager's profiles and storages
    /// themselves.
    /// </summary>
    public class DMSProfileWizardForm : TzForm
    {
        private readonly DMSProfileWizardControl wizardControl;

        public DMSProfileWizardForm()
        {
            wizardControl = new DMSProfileWizardControl { Name = "wizardControl", Dock = DockStyle.Fill };
            Controls.Add(wizardControl);
            Name = "DMSProfileWizardForm";
            Text = "DMS Profile";
            ClientSize = new Size(774, 525);
            MinimumSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        public DMSProfileWizardControl WizardControl => wizardControl;

        /// <summary>Runs the wizard on the profile, the storage or a new storage of the kind.</summary>
        public static bool ShowWizard(DMSManager manager, IQueryManager clientManager, DMSProfileSettings profile, IDMSFileSettings settings, DMSStorageType storageType)
        {
            using (var form = new DMSProfileWizardForm())
            {
                form.wizardControl.Init(manager, clientManager, profile, settings, storageType);
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>Edits the profile's login; without a profile the user picks or creates one.</summary>
        public static bool ShowProfileWizard(DMSManager manager, IQueryManager clientManager, DMSProfileSettings profile = null) =>
            ShowWizard(manager, clientManager, profile, null, DMSStorageType.None);

        /// <summary>Edits an existing storage.</summary>
        public static bool ShowSettingsWizard(DMSManager manager, IQueryManager clientManager, IDMSFileSettings settings) =>
            ShowWizard(manager, clientManager, null, settings, DMSHelper.GetDMSType(settings));

        /// <summary>A new storage of the kind; without a profile the user picks or creates one.</summary>
        public static bool ShowNewStorageWizard(DMSManager manager, IQueryManager clientManager, DMSStorageType storageType) =>
            ShowWizard(manager, clientManager, null, null, storageType);

        public static bool ShowTransactionSettingsWizard(DMSManager manager, IQueryManager clientManager, DMSProfileSettings profile) =>
            ShowWizard(manager, clientManager, profile, null, DMSStorageType.Transaction);

        public static bool ShowPayablesSettingsWizard(DMSManager manager, IQueryManager clientManager, DMSProfileSettings profile) =>
            ShowWizard(manager, clientManager, profile, null, DMSStorageType.Payables);

        public static bool ShowReceivablesSettingsWizard(DMSManager manager, IQueryManager clientManager, DMSProfileSettings profile) =>
            ShowWizard(manager, clientManager, profile, null, DMSStorageType.Receivables);

        public static bool ShowClientSettingsWizard(DMSManager manager, IQueryManager clientManager, DMSProfileSettings profile) =>
            ShowWizard(manager, clientManager, profile, null, DMSStorageType.Client);

        public static bool ShowReportSettingsWizard(DMSManager manager, IQueryManager clientManager, DMSProfileSettings profile) =>
            ShowWizard(manager, clientManager, profile, null, DMSStorageType.Report);
    }
}
