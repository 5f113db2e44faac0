using System;
using System.Windows.Forms;

static class Program
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // Disposing the TrayApp removes the tray icon when the message loop ends.
        using (var notification = new TrayApp())
        {
            notification.ShowTrayIcon();
            // Runs with no main form, so only Application.Exit from the menu ends the loop.
            Application.Run();
        }
    }
}
