// The older copies of ten ScannerForm members, moved here from ScannerForm.Upload.cs (the first eight) and
// ScannerForm.History.cs (the last two). They were written for an earlier scanner pipe API (OpenDeviceAsync,
// SetDuplexSettings, PipeMessage/HandleCommand, GetScanSettings) and for Settings.Default,
// DocumentUploadWorker and UploadHistoryRecordsAsync, none of which exist. The current copies, written
// for today's TwainPipeClient, are in ScannerForm.Toolbar.cs and ScannerForm.ScannerList.cs. This file stays out of the build.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using Newtonsoft.Json;
using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.Console.Forms;
using Fusion.Inscribe.Scanning.Console.Helpers;
using Fusion.Inscribe.Scanning.Console.Models;
using Fusion.Inscribe.Scanning.Console.Properties;
using Fusion.Inscribe.Printing.Model;
using DrabeRelCode;
using Fusion.Inscribe.Scanning.API;
using Fusion.Inscribe.Scanning.FluentAPI;
using DevExpress.Data.Filtering;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashForm;
using System.ComponentModel;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Formatting;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace Fusion.Inscribe.Scanning.Console
{
    public partial class ScannerForm : XtraForm
    {
        private async void barButtonScan_ItemClick(object sender, EventArgs e)
        {
            try
            {
                // An empty source list still returns true. In that case Strings[0] throws, and the
                // catch below reports it.
                if (await GetSourceList())
                {
                    barListScanner.ItemIndex = 0;
                    // The first listed source is always opened, whatever was chosen before.
                    await _twainPipeClient.OpenDeviceAsync(this.Handle, barListScanner.Strings[0]);
                }
                else
                {
                    LogWarning("Failed to read a source list");
                    XtraMessageBox.Show("No Scanner found. Please make sure the scanner is on and connected.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Error occurred. Failed to enumerate sources. Exception in barButtonScan_ItemClick method.");
                XtraMessageBox.Show("Error occurred. Failed to enumerate source.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Uploads each selected history record separately. A failure on one record is logged and
        /// the loop goes on to the next.
        /// </summary>
        private async void barButtonUpload_Item_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                var records = grdViewMain.GetSelectedRows().Select(a => grdViewMain.GetRow(a) as HistoryRecord).ToList();
                if (records.Count > 0)
                {
                    foreach (var record in records)
                    {
                        var documents = documentHelper.GetDocumentsForHistory(record.Id);
                        var processingHelper = new DocumentProcessingHelper();
                        try
                        {
                            LogDebug("Starting document upload process (single).");
                            var worker = new DocumentUploadWorker(record, documents, configHelper.GetConfig, _twainPipeClient, loggerHelper);
                            worker.UploadDocument(grdViewMain, calendarControl1);
                        }
                        catch (Exception ex)
                        {
                            LogError(ex, "Exception has occurred whilst single uploading. Exception in barButtonUpload_Item_ItemClick method.");
                        }
                    }
                }
                else
                {
                    LogDebug("Documents hasn't been uploaded and no records selected for upload.");
                    Cursor = Cursors.Default;
                    XtraMessageBox.Show("No records were selected to upload documents.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception has occurred whilst uploading single document. Exception in barButtonUpload_Item_ItemClick method.");
                this.Cursor = Cursors.Default;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private async void barButtonUploadAll_Item_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The focused row and date range are read before the upload, so the same view can
                // be restored after reloading.
                int selectedRowNo = grdViewMain.FocusedRowHandle;
                var calendarDateRange = calendarControl1.SelectedRanges;
                LogDebug($"Uplod all selected with {calendarDateRange.Start} and {calendarDateRange.End}");

                await documentUploadHelper.UploadHistoryRecordsAsync(grdViewMain, calendarControl1);

                // The end date is moved forward one day before loading. For example, a range
                // ending on the 10th loads up to the 11th.
                LoadHistory(calendarDateRange.Start, calendarDateRange.End.AddDays(1));
                grdViewMain.FocusedRowHandle = selectedRowNo;
            }
            catch (Exception ex)
            {
                LogError(ex, "Error occurred. Uploading all documents. Exception in barButtonUploadAll_Item_ItemClick method.");
                this.Cursor = Cursors.Default;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private async void barListItemDPI_ItemClick(object sender, ListItemClickEventArgs e)
        {
            // A DPI is sent by its text, so an empty entry is skipped. Paper size and depth are
            // sent by position.
            if (!string.IsNullOrEmpty(barListItemDPI.Strings[e.Index]))
            {
                await _twainPipeClient.SetDPISettings(barListItemDPI.Strings[e.Index]);
            }
        }

        private async void barListItemPaperSize_ItemClick(object sender, ListItemClickEventArgs e)
        {
            await _twainPipeClient.SetPaperSizes(e.Index);
        }

        private async void barListItemScale_ItemClick(object sender, ListItemClickEventArgs e)
        {
            await _twainPipeClient.SetDepthSettings(e.Index);
        }

        /// <summary>
        /// The setting is saved and the button is updated before the device call. If the device
        /// call fails, the saved value stays and the failure is only logged.
        /// </summary>
        private async void barCheckItemDuplex_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                var _bool = barCheckItemDuplex.Checked;
                Settings.Default.DuplexMode = _bool;
                Settings.Default.Save();
                configHelper.SetScannerSettings(ScannerSettingType.DuplexMode, _bool.ToString());
                UpdateDuplexButtonAppearance(Settings.Default.DuplexMode);
                await _twainPipeClient.SetDuplexSettings(_bool);
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception has occured while changing value of Duplex checkitem. Opertion in barCheckItemDuplex_CheckedChanged method.");
            }
        }

        /// <summary>
        /// Same order as duplex: the setting is saved and the button updated first, then the device
        /// is called.
        /// </summary>
        private async void barCheckItemDiscardBlankPages_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                var _bool = barCheckItemDiscardBlankPages.Checked;
                Settings.Default.DiscardBlankPageMode = _bool;
                Settings.Default.Save();
                configHelper.SetScannerSettings(ScannerSettingType.DiscardBlankPages, _bool.ToString());
                UpdateDiscardBlankPagesButtonAppearance(Settings.Default.DiscardBlankPageMode);
                await _twainPipeClient.SetDiscardBlankPagesSettings(_bool);
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception has occured while changing value of DiscardBlankPages checkitem. Opertion in barCheckItemDiscardBlankPages_CheckedChanged method.");
            }
        }

        private async void barListScanner_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            bool connected;
            string[] sources;

            try
            {
                // The source name is read from the clicked item's appearance text.
                string updatedSource = e.Item.AppearanceItem.Normal.GetStringValue();
                // The client reconnects only when there is no client, it is disconnected, or a
                // different source was picked. Picking the current connected source skips the
                // connect. When _twainPipeClient is null, ConnectToSource dereferences it and
                // throws into the catch below.
                if (_twainPipeClient == null)
                    connected = await ConnectToSource(updatedSource);
                else if (!_twainPipeClient.IsConnected)
                    connected = await ConnectToSource(updatedSource);
                else if (!_twainPipeClient.ConnectedSource.Equals(updatedSource))
                    connected = await ConnectToSource(updatedSource);
                else
                    connected = true;

                if (connected)
                {
                    // After a successful connect, the list is cut down to just the chosen source.
                    if (!barListScanner.Strings.Contains(updatedSource))
                    {
                        barListScanner.Strings.Clear();
                        barListScanner.Strings.Add(updatedSource);
                        barListScanner.ItemIndex = 0;
                    }
                }
                // Scan settings are loaded for the chosen source whether or not the connection
                // succeeded.
                Program._customScannerSettings = configHelper.GetScanSettings(updatedSource);
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred trying to select scanner! Exception in barListScanner_ListItemClick method");
                XtraMessageBox.Show("Error selecting scanner.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Always returns true, even for an empty source or when the command gets no useful reply.
        /// The reply assigned to message is never looked at.
        /// </summary>
        private async Task<bool> ConnectToSource(string source)
        {
            // if there's a source registered
            if (!string.IsNullOrEmpty(source))
            {
                _twainPipeClient.InitializePipeClient(source);
                PipeMessage message;

                // HandleCommand runs on a pool thread so the UI stays responsive. 1000 is passed
                // as the second argument alongside the Connect message.
                await Task.Run(() => message = _twainPipeClient.HandleCommand(new PipeMessage
                {
                    Action = "Connect",
                    Width = 1300,
                    Height = 60,

                }, 1000));
            }
            
            return true;
        }
    }
}
