/*
 * An empty placeholder user control with a fixed designer size.
 */
namespace Obbenix.Fa.Client.Views.Common.Controls
{
    public partial class ControlEmpty : DevExpress.XtraEditors.XtraUserControl
    {
        public ControlEmpty()
        {
            InitializeComponent();
        }
    }
}
