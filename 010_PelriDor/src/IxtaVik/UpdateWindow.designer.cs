using System.Windows.Forms;

namespace IxtaVik
{
    public partial class UpdateWindow
    {
        enum UpdateStep { checkforupdates, downloadSetup, runSetup, completed }
        private UpdateStep step;

        private System.Windows.Forms.ProgressBar pb_Progress;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbl_Text;
    }
}
