using System.ComponentModel;
using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;

namespace Obbenix.Fa.Client.Views.Common.Forms
{
    partial class BladeView
    {
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BladeViewModel? ViewModel { get; set; }
    }
}
