// Opens 010's database backup dialog against the legacy server that the setting LegacyServer
// (App.config) names: the caller logs in with the legacy client manager, then shows the dialog.
using System;
using System.Configuration;
using System.Windows.Forms;
using PelvaTor;
using TelbeNix;

static class Program
{
    [STAThread]
    static void Main()
    {
        string server = ConfigurationManager.AppSettings["LegacyServer"] ?? "127.0.0.1:9600";
        using (var manager = new TzBaseClientManager(true, false))
        {
            // The database screens are the instance administrator's: a system login.
            manager.IsSysLogin = true;
            if (!manager.ConnectAndLogin(server, "sys", "", out string message))
            {
                Console.WriteLine("No login at " + server + ": " + message);
                return;
            }
            using (var dialog = new TzFormDBBackup(manager))
                dialog.ShowDialog();
        }
    }
}
