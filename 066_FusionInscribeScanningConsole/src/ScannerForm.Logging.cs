using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using Fusion.Inscribe.Scanning.API;
using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.Console.Forms;
using Fusion.Inscribe.Scanning.Console.Helpers;
#if DRABERELCODE
using DrabeRelCode;
#endif
using Newtonsoft.Json;
using System;
using System.ServiceProcess;

namespace Fusion.Inscribe.Scanning.Console
{
    public partial class ScannerForm : XtraForm
    {
        private void barBtnRotate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RotatePicture(pictureEdit1);
        }

        /// <summary>
        /// Each call fetches the shared logger again and overwrites the loggerHelper field.
        /// </summary>
        private void LogError(Exception ex, string msg)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(Microsoft.Extensions.Logging.LogLevel.Error, ex, msg);
        }
        private void LogError(string msg)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(Microsoft.Extensions.Logging.LogLevel.Error, msg);
        }
        private void LogDebug(string msg)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(Microsoft.Extensions.Logging.LogLevel.Debug, msg);
        }


        private void ScanType_EditValueChanged(object sender, EventArgs e)
        {
            // The cast assumes this handler is only attached to a BarEditItem; any other sender
            // throws InvalidCastException.
            var item = (DevExpress.XtraBars.BarEditItem)sender;

            // A null or empty selection is ignored, so the previous barcode type stays both in
            // memory and in the saved settings.
            if (!string.IsNullOrEmpty(item.EditValue?.ToString()))
            {
                // The field is updated before the setting is written, so the current session uses
                // the new type even if saving fails.
                ScanSettingType = item.EditValue.ToString();
                configHelper.SetAppConfigSetting("BarcodeType", item.EditValue.ToString());
            }
        }

        /// <summary>
        /// Components are disposed only on explicit disposal, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
