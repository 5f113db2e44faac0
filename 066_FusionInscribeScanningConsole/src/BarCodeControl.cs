/*
 * Shows one barcode string in a label inside a fill-docked layout control, as a 100-pixel strip
 * docked to the top of its parent; callers change the shown text with SetBarcodeText.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.Windows.Forms;

namespace Fusion.Inscribe.Scanning.Console
{
    public class BarCodeControl : DevExpress.XtraEditors.XtraUserControl
    {
        private LabelControl teBarcode;
        
        public BarCodeControl()
        {
            LayoutControl layoutControl1 = new LayoutControl();
            layoutControl1.Dock = DockStyle.Fill;
            teBarcode = new LabelControl();
            SeparatorControl separatorControl1 = new SeparatorControl();
            // The empty caption leaves only the label's own text in the layout item.
            layoutControl1.AddItem(string.Empty, teBarcode);
            this.Controls.Add(layoutControl1);

            this.Height = 100;
            this.Dock = DockStyle.Top;
        }

        public void SetBarcodeText(string text) {
            // Replaces whatever text was shown before.
            teBarcode.Text = text;
        }

    }
}
