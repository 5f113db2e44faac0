/*
 * Builds a 100-pixel strip docked at the top that shows two text labels, the document count above
 * the page count, in a layout that fills the control.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.Windows.Forms;


namespace Fusion.Inscribe.Scanning.Console
{
    public class UploadControl : XtraUserControl
    {
        LabelControl tePages;
        LabelControl teDocumentCount;

        public UploadControl()
        {
            LayoutControl layoutControl = new LayoutControl();
            layoutControl.Dock = DockStyle.Fill;

            tePages = new LabelControl();
            teDocumentCount = new LabelControl();
            var labelControl2 = new SeparatorControl();

            layoutControl.AddItem(String.Empty, teDocumentCount);
            layoutControl.AddItem(string.Empty, tePages);

            Controls.Add(layoutControl);

            this.Height = 100;
            this.Dock = DockStyle.Top;

        }

        /// <summary>
        /// Both setters only replace label text; the caller does any formatting of the counts.
        /// </summary>
        public void SetPageText(string text)
        {
            tePages.Text = text;
        }
        public void SetDocumentText(string text)
        {
            teDocumentCount.Text = text;
        }
    }
}
