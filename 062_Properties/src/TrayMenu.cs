/*
 * Builds the tray's context menu and sends start and stop commands to the web API. TrayApp
 * rebuilds the menu for each status, so the handlers read the clicked item's text rather than
 * stored state. Every command is a blocking JSON POST to the WebApiURL setting, and failures are
 * ignored.
 */
using Fusion.Inscribe.Printing.Model;
using System;
using System.Configuration;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.ServiceProcess;
using System.Windows.Forms;


internal class TrayMenu
{
    /// <summary>
    /// "Connected" yields a Stop item. Any other value, including "Disconnected", yields Start, and
    /// the item's image is picked the same way.
    /// </summary>
    public ContextMenuStrip CreateContextMenu(string currentServiceStatus)
    {

        ContextMenuStrip contextMenu = new ContextMenuStrip();

        ToolStripMenuItem startStopMenuItem = new ToolStripMenuItem();

        startStopMenuItem.Text = (currentServiceStatus == "Connected") ? "Stop" : "Start";

        startStopMenuItem.Click += new EventHandler(serviceAction_Click);

        startStopMenuItem.Image = (currentServiceStatus == "Connected") ? Fusion.Inscribe.Printing.Console.Properties.Resources.PrinterErrorIcon : Fusion.Inscribe.Printing.Console.Properties.Resources.NotificationPrinterIcon;


        contextMenu.Items.Add(startStopMenuItem);

        ToolStripMenuItem resyncServiceMenuItem = new ToolStripMenuItem();

        resyncServiceMenuItem.Text = "Re-Sync";

        resyncServiceMenuItem.Click += new EventHandler(ReSyncService_Click);

        resyncServiceMenuItem.Image = Fusion.Inscribe.Printing.Console.Properties.Resources.NotificationPrinterIcon;

        contextMenu.Items.Add(resyncServiceMenuItem);

        ToolStripMenuItem exitMenuItem = new ToolStripMenuItem();

        exitMenuItem.Text = "Exit";

        exitMenuItem.Click += new EventHandler(exit_Click);

        contextMenu.Items.Add(exitMenuItem);

        return contextMenu;
    }

    private void ReSyncService_Click(Object sender, EventArgs e)
    {
        try
        {
            WebApiRequest newRequest = new WebApiRequest();

            // ToString on a menu item returns its text. For this item that text is "Re-Sync", so
            // the first request is Stop and the second is Start, which restarts the service.
            if (sender.ToString() == "Start")
            {
                newRequest.Type = "Start";
            }
            else
            {
                newRequest.Type = "Stop";
            }

            using (var client = new HttpClient())
            {
                // The response is read and then discarded. A failure throws into the catch, which
                // also skips the second request.
                var response = client.PostAsync<WebApiRequest>(ConfigurationManager.AppSettings.Get("WebApiURL"), newRequest,
                new JsonMediaTypeFormatter()).Result.Content.ReadAsAsync<WebApiResponse>();

                var t = response.Result;

            }

            // Flips the type so that the second POST reverses the first.
            if (sender.ToString() == "Start")
            {
                newRequest.Type = "Stop";
            }
            else
            {
                newRequest.Type = "Start";
            }

            using (var client = new HttpClient())
            {
                var response = client.PostAsync<WebApiRequest>(ConfigurationManager.AppSettings.Get("WebApiURL"), newRequest,
                new JsonMediaTypeFormatter()).Result.Content.ReadAsAsync<WebApiResponse>();

                var t = response.Result;

            }




        }
        catch (Exception ex) { }
    }

    private void serviceAction_Click(Object sender, EventArgs e)
    {
        try
        {
            WebApiRequest newRequest = new WebApiRequest();

            // The item's text, "Start" or "Stop", was chosen from the status in CreateContextMenu,
            // so the request matches the label the user clicked.
            if (sender.ToString() == "Start")
            {
                newRequest.Type = "Start";
            }
            else
            {
                newRequest.Type = "Stop";
            }

            using (var client = new HttpClient())
            {
                var response = client.PostAsync<WebApiRequest>(ConfigurationManager.AppSettings.Get("WebApiURL"), newRequest,
                new JsonMediaTypeFormatter()).Result.Content.ReadAsAsync<WebApiResponse>();

                var t = response.Result;
            }




        }
        catch (Exception ex) { }
    }

    /// <summary>
    /// Ends the message loop started in Main, after which its using block disposes the tray icon.
    /// </summary>
    private void exit_Click(Object sender, EventArgs e)
    {
        // Quit without further ado.
        Application.Exit();
    }
}
