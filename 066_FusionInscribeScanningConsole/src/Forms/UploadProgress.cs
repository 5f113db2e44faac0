using DevExpress.XtraWaitForm;

namespace Fusion.Inscribe.Scanning.Console.Forms
{
    /// <summary>
    /// The wait form shown while pages are scanned and while documents are prepared and uploaded.
    /// </summary>
    public partial class UploadProgress : WaitForm
    {
        public UploadProgress()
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
