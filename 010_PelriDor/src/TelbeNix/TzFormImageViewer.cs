/*
 * Shows a document either in an embedded image viewer or through the operating system. The
 * settings and transaction overloads of ShowDocument build a one-row DataTable. The DataTable
 * overload sends it as a query and unzips the returned documentFile attachment into a fresh temp
 * file. The path overload then opens known image types in this form and starts other files
 * externally. When removable is true, the viewer deletes its file before loading another one and
 * again when the form is done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RenvaVex;
using PelriDor;
using IxtaVik;
using IxtaVik.Shared.Helpers;

namespace TelbeNix
{
    public class TzFormImageViewer : TzForm
    {
        private String filePath;

        public TzFormImageViewer()
        {
            InitializeComponent();
        }

        protected override void Localization()
        {
            TextID = 306084;
            base.Localization();
        }

        /// <summary>
        /// Disposes the embedded viewer, then deletes the shown file if removable.
        /// </summary>
        protected override void DoneForm()
        {
            base.DoneForm();
            if (imageViewer != null)
            {
                imageViewer.Dispose();
                imageViewer = null;
            }
            DeleteFile();
        }

        /// <summary>
        /// Deletes the previous file, when removable, before taking the new path, so a reused
        /// viewer leaves no earlier temp file behind.
        /// </summary>
        public void LoadImage(String path)
        {
            DeleteFile();
            filePath = path;
            imageViewer.LoadImage(path, null);
        }

        private void DeleteFile()
        {
            if (removable)
            {
                TzUtils.DeleteFile(filePath);
            }
        }

        /// <summary>
        /// Sends the client name and the serialized file settings as table FileSettings with
        /// GetOfflineXDocumentFile.
        /// </summary>
        public static void ShowDocument(Form owner, IQueryManager netClient, string clientName, ISettings fileSettings)
        {
            var dt = new DataTable("FileSettings");
            dt.Columns.Add("fileSettings", typeof(String));
            dt.Columns.Add("clientName", typeof(String));

            var row = dt.NewRow();
            dt.Rows.Add(row);
            row["clientName"] = clientName;
            row["fileSettings"] = Settings.Serialize(fileSettings);

            ShowDocument(owner, netClient, dt, TzCommand.GetOfflineXDocumentFile);
        }

        /// <summary>
        /// The same transaction id is sent as both transactionID and invoiceID.
        /// </summary>
        public static void ShowDocument(Form owner, IQueryManager netClient, Guid transactionID, Boolean removable)
        {
            DataTable dt = new DataTable("Transaction");
            dt.Columns.Add("transactionID", typeof(Guid));
            dt.Columns.Add("invoiceID", typeof(Guid));
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
            dr["transactionID"] = transactionID;
            dr["invoiceID"] = transactionID;
            ShowDocument(owner, netClient, dt, TzCommand.GetTransactionDocumentFile);
        }

        /// <summary>
        /// Returns silently when the result is not OK. The temp name is a new Guid plus the
        /// extension of the archive's first root entry, e.g. a pdf entry gives a .pdf name. The
        /// unzipped file is then shown with removable set to true.
        /// </summary>
        public static void ShowDocument(Form owner, IQueryManager netClient, DataTable dt, TzCommand command, bool handleKnwonFormats = true)
        {
            string path = string.Empty;
            using (var q = new TzQuery(command))
            {
                q.DS.Tables.Add(dt);

                using (var ans = netClient.ProcessQuery(q, true, null))
                {
                    if (ans.Result != TzCommandError.OK)
                        return;

                    TzQueryAttachment attach = ans.Attachments["documentFile"];

                    string name = TzUtils.GetRootEntryNames(attach.filePath)[0];
                    string tmp = TzTypesSettings.GetTempFileFullPath(Guid.NewGuid().ToString() + Path.GetExtension(name), true);

                    path = TzUtils.UnZipFile(attach.filePath, tmp, true);
                    attach.Remove();
                }
            }
            ShowDocument(owner, path, true, handleKnwonFormats);
        }

        /// <summary>
        /// Empty paths do nothing. With handleKnownFormat true, names ending in a listed image
        /// extension, in any case, open in a new non-modal viewer owned by owner. Other files, or
        /// every file when the flag is false, go to ProcessHelper.Start if they exist; a missing
        /// file is ignored.
        /// </summary>
        public static void ShowDocument(Form owner, String path, Boolean removable, bool handleKnownFormat = true)
        {
            if (string.IsNullOrEmpty(path))
                return;

            if (handleKnownFormat)
            {
                if (path.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                   path.EndsWith(".tif", StringComparison.OrdinalIgnoreCase) ||
                   path.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase) ||
                   path.EndsWith(".gif", StringComparison.OrdinalIgnoreCase) ||
                   path.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) ||
                   path.EndsWith(".tiff", StringComparison.OrdinalIgnoreCase) ||
                   path.EndsWith(".jfif", StringComparison.OrdinalIgnoreCase) ||
                   path.EndsWith(".png", StringComparison.OrdinalIgnoreCase) )
                {
                    TzFormImageViewer frm = new TzFormImageViewer();
                    // removable is set before LoadImage because it decides whether this file is
                    // deleted later.
                    frm.removable = removable;
                    frm.LoadImage(path);
                    frm.Show(owner);
                    return;
                }
            }

            if (File.Exists(path))
            {
                // Открываем с помощью Windows
                ProcessHelper.Start(path);
            }
        }

        /// <summary>
        /// Whether this form deletes the file it shows; true unless ShowDocument sets it otherwise.
        /// </summary>
        private Boolean removable = true;

        private ImageViewer imageViewer;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.imageViewer = new ImageViewer();
            this.SuspendLayout();
            // 
            // imageViewer1
            // 
            this.imageViewer.Dock = DockStyle.Fill;
            this.imageViewer.Location = new System.Drawing.Point(0, 0);
            this.imageViewer.Name = "imageViewer1";
            this.imageViewer.Size = new System.Drawing.Size(690, 529);
            this.imageViewer.TabIndex = 0;
            // 
            // TzFormImageViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 529);
            this.Controls.Add(this.imageViewer);
            this.Name = "TzFormImageViewer";
            this.Text = "Documents Viewer";
            this.ResumeLayout(false);

        }
    }
}
