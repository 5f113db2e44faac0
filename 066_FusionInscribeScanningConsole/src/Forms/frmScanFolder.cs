using DevExpress.XtraWaitForm;

namespace Fusion.Inscribe.Scanning.Console.Forms
{
    /// <summary>
    /// The wait form shown while the scan folder's files are read into documents; the folder scan's
    /// worker closes it when it completes.
    /// </summary>
    public partial class frmScanFolder : WaitForm
    {
        public frmScanFolder()
        {
            InitializeComponent();
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            progressPanel1.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            progressPanel1.Description = description;
        }
    }
}
