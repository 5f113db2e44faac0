/*
 * Hosts a LoadingCircle inside tool strips, menu strips, context menus and status strips, so the
 * spinner can be placed as a strip item in the designer; the item's preferred size comes from the
 * hosted circle.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CYRERIO.Controls.UI
{
    [ToolStripItemDesignerAvailability(
        ToolStripItemDesignerAvailability.ToolStrip |
        ToolStripItemDesignerAvailability.MenuStrip |
        ToolStripItemDesignerAvailability.ContextMenuStrip |
        ToolStripItemDesignerAvailability.StatusStrip)]
    public class LoadingCircleToolStripMenuItem : ToolStripControlHost
    {
        /// <summary>
        /// Returns the hosted control typed as LoadingCircle; Content serialization lets the
        /// designer write the circle's own properties into the form code.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LoadingCircle LoadingCircleControl => Control as LoadingCircle;

        /// <summary>
        /// Each item creates its own LoadingCircle and hands it to the base host, which keeps it as
        /// Control.
        /// </summary>
        public LoadingCircleToolStripMenuItem() : base(new LoadingCircle())
        { }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            return LoadingCircleControl.GetPreferredSize(constrainingSize);
        }

        protected override void OnSubscribeControlEvents(Control control)
        {
            base.OnSubscribeControlEvents(control);
        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
        }
    }
}
