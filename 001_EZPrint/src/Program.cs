/*
 * Handles /install and /uninstall switches by writing or deleting an EZPrint value under the
 * current user's Run registry key, then launches EZPrintForm only if SingleInstance.Start
 * succeeds. Uninstall exits right away, while install continues into a normal launch.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace EZPrint
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Boolean install = false;
            Boolean uninstall = false;
            if (args.Length != 0)
            {
                // Matching ignores case, and any other argument is ignored.
                foreach (var value in args)
                {
                    if (value.ToUpper() == "/INSTALL") install = true;
                    if (value.ToUpper() == "/UNINSTALL") uninstall = true;
                }
            }

            // Checked first, so passing both switches only uninstalls.
            if (uninstall)
            {
                SingleInstance.TerminateApp();
                RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                var applicationPath = rk.GetValue("EZPrint");
                // With false, a missing value raises no exception.
                rk.DeleteValue("EZPrint", false);
                MessageBox.Show("Uninstalled successfully!!", "EZPrint", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (install)
            {
                SingleInstance.TerminateApp();
                RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                var applicationPath = rk.GetValue("EZPrint");
                rk.SetValue("EZPrint", Application.ExecutablePath);
                MessageBox.Show("Installed successfully!!", "EZPrint", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // On false, this process shows an error, asks the first instance to appear, and exits
            // without creating a form.
            if (!SingleInstance.Start())
            {
                MessageBox.Show("Is already running!!", "EZPrint", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SingleInstance.ShowFirstInstance();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new ApplicationContext { MainForm = new EZPrintForm(install) });
            // Reached once the main form closes and the message loop ends.
            SingleInstance.Stop();
        }
    }
}
