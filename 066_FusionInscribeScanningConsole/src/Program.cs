using System;
using System.Windows.Forms;

namespace Fusion.Inscribe.Scanning.Console
{
    internal static class Program
    {
        /// <summary>
        /// The scanning console: the main form is ScannerForm. The TWAIN pipe service ("Fusion Scanning
        /// Service") is restarted as the form starts, so its scanner commands reach a fresh service.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var form = new ScannerForm();
            form.RestartServiceOnStartup();
            Application.Run(form);
        }
    }
}
