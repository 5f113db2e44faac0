/*
 * Dialog asking whether to replace an existing party or add a new one. Replace returns Yes, New
 * returns No, and Cancel returns Cancel; the caption and message are set on each ShowDialog call.
 */
using System.Windows.Forms;
using PelriDor;
namespace TelbeNix
{
    public partial class TzFormPartyDVMessage : Form
    {
        public TzFormPartyDVMessage()
        {
            InitializeComponent();
            btn_Replace.TextID = 520079;
            btn_New.TextID = 520065;
            btn_Cancel.TextID = IxtaVik.TzLocStrings.BTN_CANCEL;
        }
        public DialogResult ShowDialog(IWin32Window owner, string caption, string msg)
        {
            this.Text = caption;
            lbl_Message.Text = msg;
            return base.ShowDialog(owner);
        }
    }
}
