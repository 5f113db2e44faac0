using System;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix.DMS
{
    /// <summary>
    /// The storage page of the DMS profile wizard: the storage's name and the provider's settings
    /// control for the storage's kind (transactions, receivables, payables, client documents or
    /// reports). Configured tells whether the storage can be saved: it has a name and the
    /// provider's control (if any) reports its settings complete.
    /// </summary>
    public class DMSFileSettingsControl : UserControl
    {
        private readonly TzLabel lbl_Name;
        private readonly TzTextBox tb_Name;
        private readonly Panel panelCustom;
        private IDMSFileSettings _settings;
        private DMSCustomSettingsControl _customControl;
        private bool _customConfigured;

        public DMSFileSettingsControl()
        {
            lbl_Name = new TzLabel { Name = "lbl_Name", Text = "Storage", Location = new Point(8, 11), Size = new Size(110, 20) };
            tb_Name = new TzTextBox { Name = "tb_Name", Location = new Point(124, 8), Size = new Size(260, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            var panelTop = new Panel { Name = "panelTop", Dock = DockStyle.Top, Height = 36 };
            panelTop.Controls.Add(lbl_Name);
            panelTop.Controls.Add(tb_Name);
            panelCustom = new Panel { Name = "panelCustom", Dock = DockStyle.Fill };
            Controls.Add(panelCustom);
            Controls.Add(panelTop);
            Name = "DMSFileSettingsControl";
            tb_Name.TextChanged += (s, e) =>
            {
                if (_settings == null)
                    return;
                _settings.Name = tb_Name.Text.Trim();
                RaiseConfigured();
            };
        }

        /// <summary>Whether the storage is complete.</summary>
        public event Action<bool> Configured;

        /// <summary>The provider's control for the storage; null when the provider has none for its kind.</summary>
        public DMSCustomSettingsControl CustomControl => _customControl;

        /// <summary>Shows the storage; loadedFromFile: the settings come from a saved file and are matched to the DMS again.</summary>
        public void Init(IDMSFileSettings settings, DMSEditorProviderItem editorItem, bool loadedFromFile)
        {
            _settings = null;
            if (_customControl != null)
            {
                _customControl.SettingsConfigured -= CustomControl_SettingsConfigured;
                panelCustom.Controls.Remove(_customControl);
                _customControl.Dispose();
            }
            tb_Name.Text = settings?.Name ?? string.Empty;
            _settings = settings;
            // Without a control of its own the provider needs nothing more than the name.
            _customConfigured = true;
            _customControl = settings == null || editorItem == null ? null : GetCustomControl(settings, editorItem, loadedFromFile);
            if (_customControl != null)
            {
                _customConfigured = false;
                _customControl.SettingsConfigured += CustomControl_SettingsConfigured;
                _customControl.Dock = DockStyle.Fill;
                panelCustom.Controls.Add(_customControl);
            }
            RaiseConfigured();
        }

        private static DMSCustomSettingsControl GetCustomControl(IDMSFileSettings settings, DMSEditorProviderItem editorItem, bool loadedFromFile)
        {
            switch (settings)
            {
                case IDMSTransactionFileSettings transaction:
                    return editorItem.GetTransactionControl(transaction, loadedFromFile);
                case IDMSInvoiceFileSettings invoice when invoice.PersonRole == TzPersonRole.DebtorPerson:
                    return editorItem.GetReceivablesControl(invoice, loadedFromFile);
                case IDMSInvoiceFileSettings invoice:
                    return editorItem.GetPayablesControl(invoice, loadedFromFile);
                case IDMSClientFileSettings client:
                    return editorItem.GetClientControl(client, loadedFromFile);
                case IDMSReportFileSettings report:
                    return editorItem.GetReportControl(report, loadedFromFile);
            }
            return null;
        }

        private void CustomControl_SettingsConfigured(bool configured)
        {
            _customConfigured = configured;
            RaiseConfigured();
        }

        private void RaiseConfigured()
        {
            Configured?.Invoke(_settings != null && !string.IsNullOrWhiteSpace(_settings.Name) && _customConfigured);
        }
    }
}
