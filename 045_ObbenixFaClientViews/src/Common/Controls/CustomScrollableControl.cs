/*
 * Hosts scrollable content, hides the native vertical scrollbar and shows a skinned DevExpress
 * VScrollBar docked at the right instead. Layout and scroll events call SyncScrollBar, which shows
 * the bar only when the content is taller than the client area and copies the current offset into
 * it. Dragging the bar writes its value back into AutoScrollPosition. If RedirectMouseWheel is
 * set, an application-wide message filter sends wheel messages to the control under the cursor,
 * which scrolls by a pixel step.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// XtraScrollableControl replacement:
///  - AutoScrollPosition includes negative sign
///  - hides scrollbar to mimic the DynamicUserInterface
///  - uses DX VScrollBar for mimic the LibraryNavigationCategory (WinForms standard windows scrollbar is natives windows 10 scrollbar and not scalable)
/// </summary>
public class
    CustomScrollableControl : XtraScrollableControl
{
    /// <summary>
    /// Win32 message and scrollbar codes used by WndProc and ShowScrollBar; ScrollLinePixels is the
    /// pixel height of one wheel line, and WheelDelta is the delta of one wheel notch.
    /// </summary>
    private const int WM_NCCALCSIZE = 0x0083;
    private const int WM_NCPAINT = 0x0085;
    private const int WM_SIZE = 0x0005;
    private const int WM_MOUSEWHEEL = 0x020A;
    private const int SB_HORZ = 0;
    private const int SB_VERT = 1;
    private const int ScrollLinePixels = 60;
    private const int WheelDelta = 120;
    [DllImport("user32.dll")]
    private static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

    [DllImport("user32.dll")]
    private static extern IntPtr WindowFromPoint(System.Drawing.Point pt);

    /// <summary>
    /// Read only in OnHandleCreated, so it must be set before the handle exists to have any effect.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool RedirectMouseWheel { get; set; }

    private bool _filterEnabled;
    private readonly VScrollBar _skinnedScrollBar;
    private readonly MouseWheelFilter _wheelFilter = new();
        
    public CustomScrollableControl()
    {
        _skinnedScrollBar = new VScrollBar
        {
            LookAndFeel =
            {
                ParentLookAndFeel = DevExpress.LookAndFeel.UserLookAndFeel.Default
            },
            Dock = DockStyle.Right,
            Width = 16,
            Visible = false // Initial verstecken
        };
        _skinnedScrollBar.Scroll += OnSkinnedScroll;
        Controls.Add(_skinnedScrollBar);
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        if (RedirectMouseWheel)
        {
            _filterEnabled = true;
            System.Windows.Forms.Application.AddMessageFilter(_wheelFilter);
        }
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
        // The filter is removed only if it was added, because OnHandleCreated adds it only when
        // RedirectMouseWheel was true.
        if (_filterEnabled)
        {
            System.Windows.Forms.Application.RemoveMessageFilter(_wheelFilter);
        }
        base.OnHandleDestroyed(e);
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        // Nach dem normalen Layout die Größe passend setzen
        SyncScrollBar();
    }

    protected override void OnScroll(ScrollEventArgs se)
    {
        base.OnScroll(se);
        SyncScrollBar();
    }

    private void HandleMouseWheel(int delta)
    {
        // Multiplication runs before the division, so a delta below 120 (high-resolution wheels)
        // still gives a proportional step. Example: delta 120 with 3 lines gives
        // -(120*3*60/120) = -180 pixels, which scrolls up.
        int step = -(delta * SystemInformation.MouseWheelScrollLines * ScrollLinePixels / WheelDelta);
        // AutoScrollPosition reads back negative offsets but is set with positive ones, so both
        // coordinates are negated before the step is added.
        System.Drawing.Point current = AutoScrollPosition;
        AutoScrollPosition = new System.Drawing.Point(-current.X, -current.Y + step);
        SyncScrollBar();
    }

    private void OnSkinnedScroll(object sender, ScrollEventArgs e)
    {
        // The bar's value is used directly as the vertical offset, and the horizontal offset is
        // kept by negating its negative reading.
        AutoScrollPosition = new System.Drawing.Point(-AutoScrollPosition.X, e.NewValue);
    }

    private void SyncScrollBar()
    {
        // Initialer Abfangevent
        if (_skinnedScrollBar == null)
        {
            return;
        }
       
        int totalHeight = DisplayRectangle.Height;
        int clientHeight = ClientSize.Height;

        bool needsScroll = totalHeight > clientHeight;
        _skinnedScrollBar.Visible = needsScroll;

        if (!needsScroll)
        {
            return;
        }

        _skinnedScrollBar.Minimum = 0;
        _skinnedScrollBar.Maximum = totalHeight;
        _skinnedScrollBar.LargeChange = Math.Max(1, clientHeight);
        _skinnedScrollBar.SmallChange = SystemInformation.MouseWheelScrollLines;
        // Clamps the value so the thumb stays in range; with content 1000, client 400 and offset
        // 700, Min(700, 1000-400) gives 600.
        _skinnedScrollBar.Value = Math.Min(-AutoScrollPosition.Y, _skinnedScrollBar.Maximum - _skinnedScrollBar.LargeChange);
    }
    
    protected override void WndProc(ref System.Windows.Forms.Message msg)
    {
        // The native bar is hidden after the base handling, because the base processing of these
        // messages can show it again.
        base.WndProc(ref msg);
     
        // Native Scrollbalken triggernden Nachrichten, und dann wird praktisch der hintere Teil der normalen XtraScrollableControllogik wieder abgeschnitten
        if (msg.Msg == WM_SIZE || msg.Msg == WM_NCCALCSIZE || msg.Msg == WM_NCPAINT)
        {
            ShowScrollBar(Handle, SB_VERT, false);
        }
    }

    private sealed class MouseWheelFilter : System.Windows.Forms.IMessageFilter
    {
        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            if (m.Msg != WM_MOUSEWHEEL)
            {
                return false;
            }

            // Starts at the window under the cursor rather than the focused one, then walks up the
            // parents to the nearest CustomScrollableControl.
            Control? control = Control.FromHandle(WindowFromPoint(Cursor.Position));
            while (control != null && !(control is CustomScrollableControl))
            {
                control = control.Parent;
            }

            if (control is CustomScrollableControl csc)
            {
                // The delta is the signed high word of WParam, and the short cast keeps its sign,
                // so a high word of 0xFF88 becomes -120.
                int delta = (short)(m.WParam.ToInt64() >> 16);
                csc.HandleMouseWheel(delta);
                // Returning true consumes the message so it is not dispatched further; wheel
                // messages over other controls pass through unchanged.
                return true; 
            }

            return false;
        }
    }

}
