using System;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace EZPrint
{
    /// <summary>
    /// EZPrint's window: the report times (Jobs) and the configuration (server IP address, printer,
    /// PDF output), read from and saved to EZPrint.ini beside the program. Closing the window leaves
    /// EZPrint running in the tray; Exit there quits.
    /// </summary>
    public partial class EZPrintForm : Form
    {
        public const string IniFileName = "EZPrint.ini";
        private const string ConfigSection = "Config";
        private const string TankSection = "TankTimes";
        private const string EtotSection = "ETOTTimes";

        private readonly CINIFile _ini = new CINIFile(Path.Combine(Application.StartupPath, IniFileName));
        private bool _exiting;

        /// <summary>
        /// constructor - install is set when EZPrint was just registered to start with Windows.
        /// </summary>
        public EZPrintForm(bool install)
        {
            InitializeComponent();
            ShowTexts();
            LoadSettings();
            // Just installed: open on the configuration.
            if (install)
                MainTC.SelectedTab = ConfigTP;
            TrayNI.Icon = Icon;
            SingleInstance.Requested += SingleInstance_Requested;
        }

        /// <summary>
        /// The text of a string table key: Spanish for a Spanish user interface where the text exists,
        /// else English.
        /// </summary>
        internal static string T(string key)
        {
            string text = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? StringsES.ResourceManager.GetString(key) : null;
            return text ?? StringsEN.ResourceManager.GetString(key);
        }

        private void ShowTexts()
        {
            JobsTP.Text = T(nameof(StringsEN.IDS_PRINT_JOBS));
            ConfigTP.Text = T(nameof(StringsEN.IDS_CONFIGURATION));
            TankGB.Text = T(nameof(StringsEN.IDS_TANKS_REPORT));
            EtotGB.Text = T(nameof(StringsEN.IDS_ETOTS_REPORT));
            AddTankBN.Text = AddEtotBN.Text = T(nameof(StringsEN.IDS_ADD));
            EditTankBN.Text = EditEtotBN.Text = T(nameof(StringsEN.IDS_CHANGE));
            RemoveTankBN.Text = RemoveEtotBN.Text = T(nameof(StringsEN.IDS_REMOVE));
            IpLB.Text = T(nameof(StringsEN.IDS_IP_ADDRESS));
            PrinterLB.Text = T(nameof(StringsEN.IDS_PRINTER));
            SavePdfCB.Text = T(nameof(StringsEN.IDS_SAVE_TO_PDF));
            PdfLocationLB.Text = T(nameof(StringsEN.IDS_PDF_LOCATION));
            SaveBN.Text = T(nameof(StringsEN.IDS_SAVE));
            ExitMI.Text = T(nameof(StringsEN.IDS_EXIT));
        }

        private void LoadSettings()
        {
            _ini.GoToSection(ConfigSection);
            IpTB.Text = _ini.GetValue("IPAddress");
            foreach (string printer in PrinterSettings.InstalledPrinters)
                PrinterCB.Items.Add(printer);
            PrinterCB.Text = _ini.GetValue("Printer");
            SavePdfCB.Checked = _ini.GetValue("SaveToPDF") == "Y";
            PdfLocationTB.Text = _ini.GetValue("PDFLocation");
            LoadTimes(TankSection, TankTimesLB);
            LoadTimes(EtotSection, EtotTimesLB);
        }

        /// <summary>
        /// Lists the times of a section, one key each ("Time1=06:00").
        /// </summary>
        private void LoadTimes(string section, ListBox list)
        {
            string keys = "";
            _ini.GoToSection(section);
            _ini.GetKeys(ref keys);
            foreach (string key in keys.Split(','))
            {
                if (key.Length > 0)
                    list.Items.Add(_ini.GetValue(key));
            }
        }

        private void SaveTimes(string section, ListBox list)
        {
            _ini.GoToSection(section);
            // A null key removes the section, so times taken out of the list go too.
            _ini.PutValue(null, null);
            for (int i = 0; i < list.Items.Count; i++)
                _ini.PutValue("Time" + (i + 1), (string)list.Items[i]);
        }

        /// <summary>
        /// Click event of Save Button.
        /// </summary>
        private void SaveBN_Click(object sender, EventArgs e)
        {
            if (!IPAddress.TryParse(IpTB.Text, out _))
            {
                MainTC.SelectedTab = ConfigTP;
                MessageBox.Show(this, T(nameof(StringsEN.IDS_INVALID_IP_ADDRESS)), T(nameof(StringsEN.IDS_ERROR)), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _ini.GoToSection(ConfigSection);
            _ini.PutValue("IPAddress", IpTB.Text);
            _ini.PutValue("Printer", PrinterCB.Text);
            _ini.PutValue("SaveToPDF", SavePdfCB.Checked ? "Y" : "N");
            _ini.PutValue("PDFLocation", PdfLocationTB.Text);
            SaveTimes(TankSection, TankTimesLB);
            SaveTimes(EtotSection, EtotTimesLB);
            MessageBox.Show(this, T(nameof(StringsEN.IDS_CONFIG_SAVED)), T(nameof(StringsEN.IDS_INFORMATION)), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void AddTime(ListBox list, string titleKey)
        {
            using (var dlg = new TimeDlg("00:00", T(titleKey)))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    list.Items.Add(dlg._timeStr);
            }
        }

        private void EditTime(ListBox list, string titleKey)
        {
            if (list.SelectedIndex < 0)
                return;
            using (var dlg = new TimeDlg((string)list.SelectedItem, T(titleKey)))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    list.Items[list.SelectedIndex] = dlg._timeStr;
            }
        }

        private static void RemoveTime(ListBox list)
        {
            if (list.SelectedIndex >= 0)
                list.Items.RemoveAt(list.SelectedIndex);
        }

        private void AddTankBN_Click(object sender, EventArgs e) => AddTime(TankTimesLB, nameof(StringsEN.IDS_ADD_TANK_TIME));
        private void EditTankBN_Click(object sender, EventArgs e) => EditTime(TankTimesLB, nameof(StringsEN.IDS_EDIT_TANK_TIME));
        private void RemoveTankBN_Click(object sender, EventArgs e) => RemoveTime(TankTimesLB);
        private void AddEtotBN_Click(object sender, EventArgs e) => AddTime(EtotTimesLB, nameof(StringsEN.IDS_ADD_ETOT_TIME));
        private void EditEtotBN_Click(object sender, EventArgs e) => EditTime(EtotTimesLB, nameof(StringsEN.IDS_EDIT_ETOT_TIME));
        private void RemoveEtotBN_Click(object sender, EventArgs e) => RemoveTime(EtotTimesLB);

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window leaves EZPrint running; Exit in the tray menu quits.
            if (!_exiting && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                TrayNI.ShowBalloonTip(3000, Text, T(nameof(StringsEN.IDS_EZPRINT_MINIMIZED)), ToolTipIcon.Info);
            }
            base.OnFormClosing(e);
        }

        private void ExitMI_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(T(nameof(StringsEN.IDS_EZPRINT_EXIT)), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Quit();
        }

        private void TrayNI_DoubleClick(object sender, EventArgs e) => ShowWindow();

        private void ShowWindow()
        {
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void Quit()
        {
            _exiting = true;
            TrayNI.Visible = false;
            Close();
        }

        /// <summary>
        /// Another start of EZPrint asks this one to show its window, or (install, uninstall) to quit.
        /// </summary>
        private void SingleInstance_Requested(char request)
        {
            BeginInvoke(request == SingleInstance.QuitRequest ? Quit : ShowWindow);
        }
    }
}
