using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TelbeNix
{
    /// <summary>
    /// RichTextBox that raises ScrolledToTop or ScrolledToBottom when a scroll, wheel or key-up
    /// leaves it at either end.
    /// </summary>
    public class TzRichTextBoxScrolled : RichTextBox
    {
        public enum ScrollBarType : uint
        {
            SbHorz = 0,
            SbVert = 1,
            SbCtl = 2,
            SbBoth = 3

        }

        //Constant values which were found in the winuser.h header file
        private const int WM_VSCROLL = 0x115;
        private const int WM_MOUSEWHEEL = 0x20A;
        private const int WM_USER = 0x400;
        private const int SB_VERT = 1;
        private const int SB_THUMBPOSITION = 4;
        private const int EM_SETSCROLLPOS = (WM_USER + 222);
        private const int EM_GETSCROLLPOS = (WM_USER + 221);
        // Here is where we import that function.
        [DllImport("user32.dll")]
        private static extern Boolean GetScrollRange(IntPtr hWnd, Int32 nBar, out Int32 lpMinPos, out Int32 lpMaxPos);

        // Import the necessary methods
        [DllImport("User32.dll")]
        private static extern Int32 GetScrollPos(IntPtr hWnd, Int32 nBar);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, int wParam, ref Point lParam);

        // Create custom events
        public event EventHandler ScrolledToBottom;

        public event EventHandler ScrolledToTop;

        // Check if the box has been scrolled to the bottom or the top, and fire an event if it has been
        public void CheckScrollEvent()
        {
            Int32 nMin, nMax;
            // nMax is the scroll range's upper end and is compared with the pixel offset plus the
            // visible height.
            GetScrollRange(this.Handle, (Int32)ScrollBarType.SbVert, out nMin, out nMax);
            Point point = new Point();
            SendMessage(this.Handle, EM_GETSCROLLPOS, 0, ref point);
            // Top is checked first, so text that does not scroll reports only top. E.g. nMax 1000
            // with client height 300 reports bottom from Y 700.
            if (point.Y == 0)
            {
                OnScrolledToTop(new EventArgs());
            }
            else if (point.Y + this.ClientSize.Height >= nMax)
            {
                OnScrolledToBottom(new EventArgs());
            }
        }

        // Event handlers for subscribers
        protected virtual void OnScrolledToBottom(EventArgs e)
        {
            if (ScrolledToBottom != null)
            {
                ScrolledToBottom(this, e);
            }
        }

        protected virtual void OnScrolledToTop(EventArgs e)
        {
            if (ScrolledToTop != null)
            {
                ScrolledToTop(this, e);
            }
        }

        // Trigger events on scroll and keypress
        protected override void OnKeyUp(KeyEventArgs e)
        {
            this.CheckScrollEvent();

            base.OnKeyUp(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
            {
                // Runs after base has handled the message, so it sees the position this scroll
                // has reached.
                this.CheckScrollEvent();
            }
        }

        // The current scroll position
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Int32 ScrollPosition
        {
            get
            {
                return GetScrollPos(this.Handle, SB_VERT);
            }

            set
            {
                // Moves the text in the rich textbox to the provided y position
                Int32 iLeft = value;
                // The position goes in the high word and SB_THUMBPOSITION in the low word, e.g. 50
                // gives 0x00320004.
                iLeft = iLeft << 16;
                int wParam = SB_THUMBPOSITION | iLeft;

                Point point = new Point();
                SendMessage(this.Handle, WM_VSCROLL, wParam, ref point);
            }
        }
    }
}
