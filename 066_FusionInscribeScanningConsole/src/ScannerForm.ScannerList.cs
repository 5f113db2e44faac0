/*
 * Handles a pick from the scanner list. The scan button is turned off, the chosen name is checked,
 * saved as the default scanner and then connected to. Bad input is logged and ignored. Any
 * exception, including one from the awaited connection, is logged and shown in a message box.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Fusion.Inscribe.Scanning.Console.Helpers;
using System;

namespace Fusion.Inscribe.Scanning.Console
{
    public partial class ScannerForm : XtraForm
    {
        private async void barListScanner_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            try
            {
                //Disable scan toggle until new scanner is selected.
                barButtonScan_Item.Enabled = false;

                // Validate index and retrieve the string safely from barListScanner.Strings
                if (e.Index < 0 || e.Index >= barListScanner.Strings.Count)
                {
                    LogDebug("Invalid index in barListScanner_ListItemClick event.");
                    return;
                }

                var scannerItem = barListScanner.Strings[e.Index];

                // Validate the scanner item before proceeding
                if (scannerItem == null)
                {
                    LogDebug("Null scanner item encountered.");
                    return;
                }

                // The name is saved as the default before connecting, so it stays saved even if
                // the connection then fails.
                var scannerName = scannerItem.ToString();

                //Save the selected scanner as default.
                configHelper.SetScannerName(scannerName);

                //Set Scanner
                await ConnectToSource(scannerName);
            }
            catch (Exception ex)
            {
                LogError(ex, $"Exception occurred in barListScanner_ListItemClick: {ex.Message}");
                XtraMessageBox.Show("Error displaying the list of scanners.", "Error", 
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
    }

}
