/*
 * Keeps a tray icon in step with a Windows service and a web API by polling both in the
 * background. A UI timer starts a background worker on every tick unless one is still running. The
 * worker reads the service state and then fetches the web status, setting the icon in that order,
 * so the web result wins. On completion the context menu is rebuilt only when the web status has
 * changed. ShowTrayIcon must run before the message loop so that the timer starts, and left clicks
 * open the main form modally.
 */
using Fusion.Inscribe.Printing.Console;
using Fusion.Inscribe.Printing.Model;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Net.Http;
using System.ServiceProcess;
using System.Windows.Forms;

class TrayApp : IDisposable
{
    /// <summary>
    /// This component is an icon on the task bar
    /// that has a context menu for exiting.
    /// </summary>
    private const string ServiceName = "Fusion Inscribe Print Server";

    /// <summary>
    /// Shared by the worker and the UI thread: both checks write its icon, and the completion
    /// handler replaces its menu.
    /// </summary>
    private NotifyIcon notifyIcon;

    /// <summary>
    /// Created on the first left click and reused afterwards.
    /// </summary>
    private frmMain NotifyForm;

    private BackgroundWorker bgSyncManager;

    private Timer tmrCheckServiceStatus;

    bool bWorking = false;

    // Menu status chosen by the last web check, and the status the current menu was built for.
    private string menuStatus;
    private string shownMenuStatus;
    /// <summary>
    /// Wires the worker's handlers and a 100 ms timer but starts nothing; polling begins in
    /// ShowTrayIcon.
    /// </summary>
    public TrayApp()
    {
        notifyIcon = new NotifyIcon();
        bgSyncManager = new BackgroundWorker();

        bgSyncManager.DoWork += new DoWorkEventHandler(syncManager_dowork);

        bgSyncManager.RunWorkerCompleted += new RunWorkerCompletedEventHandler(syncManager_workcompleted);


        tmrCheckServiceStatus = new Timer();

        tmrCheckServiceStatus.Tick += new EventHandler(this.CheckServiceStatus_Tick);

        tmrCheckServiceStatus.Interval = 100;
    }

    private void CheckServiceStatus_Tick(Object sender, EventArgs e)
    {
        // Skipping busy ticks keeps at most one check running, so a slow web call delays the next
        // check rather than queuing more.
        if (!bgSyncManager.IsBusy)
        {
            bgSyncManager.RunWorkerAsync();
        }
    }

    private void syncManager_workcompleted(Object sender, RunWorkerCompletedEventArgs e)
    {
        bWorking = false;

        // menuStatus is null until the first web check sets it, so the icon has no context menu
        // before then. Two "Connected" results in a row build the menu only once.
        if (menuStatus != null && menuStatus != shownMenuStatus)
        {
            var oldMenu = notifyIcon.ContextMenuStrip;
            notifyIcon.ContextMenuStrip = new TrayMenu().CreateContextMenu(menuStatus);
            shownMenuStatus = menuStatus;
            // The old menu is disposed only after the new one is attached, so the icon never
            // points at a disposed menu.
            if (oldMenu != null)
            {
                oldMenu.Dispose();
            }
        }

        System.Windows.Forms.Application.DoEvents();
    }

    private void syncManager_dowork(Object sender, DoWorkEventArgs e)
    {
        bWorking = true;
        try
        {
            // Order matters because CheckWebAppStatus sets the icon last. A running service with a
            // "Disconnected" API still ends on the error icon.
            CheckWindowsService();
            CheckWebAppStatus();
        }
        catch (Exception ex)
        {
        }
    }

    private void CheckWindowsService()
    {
        try
        { 
            ServiceController sc = new ServiceController(ServiceName);

            // Only Running gives the normal icon; every other state, pending ones included, shows
            // the error icon. If the service can't be queried, the empty catch leaves the icon as
            // it was.
            switch (sc.Status)
            {
                case ServiceControllerStatus.Running:

                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.NotificationStatusIcon;
                    break;


                case ServiceControllerStatus.Stopped:
                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;
                    break;


                case ServiceControllerStatus.Paused:
                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;
                    break;


                case ServiceControllerStatus.StopPending:
                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;
                    break;


                case ServiceControllerStatus.StartPending:
                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;
                    break;


                default:
                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;
                    break;

            }
        }
        catch { }

        System.Windows.Forms.Application.DoEvents();
    }

    private void CheckWebAppStatus()
    {
        try
        {

            using (var client = new HttpClient())
            {
                // Blocks the worker thread on the GET to the configured WebApiURL and on reading
                // the body as a WebApiResponse.
                var response = client.GetAsync(ConfigurationManager.AppSettings.Get("WebApiURL")).Result.Content.ReadAsAsync<WebApiResponse>();

                var statusResponse = response.Result;

                if (statusResponse.Status == "Connected")
                {
                    menuStatus = "Connected";

                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.NotificationStatusIcon;
                }
                else if (statusResponse.Status == "Disconnected")
                {
                    menuStatus = "Disconnected";

                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;
                }
                else
                {
                    // Any other status sets the error icon but leaves menuStatus unchanged, so the
                    // menu keeps its last shape.
                    notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;
                }
            }

           





        }
        catch (Exception ex) {
            // Any failure, such as an unreachable URL, counts as disconnected, so the rebuilt menu
            // offers Start.
            notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;

            menuStatus = "Disconnected";
        }
    }

    /// <summary>
    /// Displays the icon in the system tray
    /// </summary>
    public void ShowTrayIcon()
    {
        //----Add Mouse Click Event Handler
        notifyIcon.MouseClick += new MouseEventHandler(Notification_Click);

        // Place the icon in the system tray
        notifyIcon.Icon = Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorStatusIcon;

        // Create text for the Mouse hover
        notifyIcon.Text = ServiceName;

        // The error icon set above stays until the first check replaces it. The timer is started
        // last, after the icon is visible.
        notifyIcon.Visible = true;
        tmrCheckServiceStatus.Start();
    }

    /// <summary>
    /// When the application closes, this will remove the icon from the system tray immediately.
    /// </summary>
    public void Dispose()
    {
        // Disposing the icon removes it from the tray; Main calls this once Application.Run
        // returns.
        notifyIcon.Dispose();
    }

    private void Notification_Click(Object sender, MouseEventArgs e)
    {
        // Right clicks are left to the context menu.
        if (e.Button == MouseButtons.Left)
        {
            if (NotifyForm == null)
            {
                NotifyForm = new frmMain();
            }

            if (!NotifyForm.Visible)
            {
                // ShowDialog is modal, so this handler does not return until the form closes. The
                // Visible check stops a second show of the same form.
                NotifyForm.ShowDialog();
            }
        }
    }
}
