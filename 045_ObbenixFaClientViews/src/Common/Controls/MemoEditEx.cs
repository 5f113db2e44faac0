/*
 * A memo editor that starts without scroll bars and, after every text change, measures its text
 * and shows only the scroll bars that text needs. The measuring runs through Invoke on the
 * control's thread and stops once the control is disposed.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public class MemoEditEx : DevExpress.XtraEditors.MemoEdit
{
    public MemoEditEx()
    {
        Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
        Font = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Point);
    }
        
    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        if (IsDisposed) return;
            
        var g = CreateGraphics();
        Invoke(new MethodInvoker(() =>
        {
            try
            {
                if (IsDisposed) { return; }
                var text = Text;
                // A trailing line break gets a space, so the empty final line counts in the
                // measured height.
                if(text.EndsWith(Environment.NewLine))
                    text += " ";
                var vi = GetViewInfo() as MemoEditViewInfo;
                var cache = new GraphicsCache(g);
                var args = new ObjectInfoArgs();
                var formattedSize = TextRenderer.MeasureText(text, vi.Appearance.Font);
                // Six pixels of padding are added, then the border painter grows the box to full
                // editor bounds. For example, text measuring 300x25 in a 229x96 editor overflows
                // only in width, provided the border adds under 65 pixels of height, which gives
                // Horizontal.
                var paddingWidth = formattedSize.Width + 6;
                var paddingHeight = formattedSize.Height + 6;
                args.Bounds = new Rectangle(0, 0, paddingWidth, paddingHeight);
                var clientBounds = vi.BorderPainter.CalcBoundsByClientRectangle(args);
                cache.Dispose();

                ScrollBars scrollBars = System.Windows.Forms.ScrollBars.None;
                if (clientBounds.Width > Width && clientBounds.Height > Height)
                    scrollBars = System.Windows.Forms.ScrollBars.Both;
                else if (clientBounds.Width > Width)
                    scrollBars = System.Windows.Forms.ScrollBars.Horizontal;
                else if (clientBounds.Height > Height)
                    scrollBars = System.Windows.Forms.ScrollBars.Vertical;

                // Assigned only when the value changes, so a keystroke that needs no change leaves
                // the property alone.
                if (Properties.ScrollBars != scrollBars)
                    Properties.ScrollBars = scrollBars;
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                // The graphics object is released here even when a disposed-object exception is
                // swallowed.
                g.Dispose();
            }
                
        }));
            
    }
    
}
