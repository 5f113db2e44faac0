using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaVik
{
    /// <summary>What a LabelProgressBar writes over its bar.</summary>
    public enum ProgressBarDisplayText
    {
        None,
        Percentage,
        CustomText,
        TextAndPercentage
    }

    /// <summary>
    /// A progress bar that writes its percentage and/or a text over the bar; its timer moves the
    /// bar on by one step a tick, from the end back to the start, while a wait lasts.
    /// </summary>
    public class LabelProgressBar : ProgressBar
    {
        private const int WM_PAINT = 0x000F;
        private readonly Timer timer = new Timer { Interval = 100 };

        public LabelProgressBar()
        {
            timer.Tick += (sender, e) => Value = Value >= Maximum ? Minimum : Math.Min(Maximum, Value + Math.Max(1, Step));
        }

        public ProgressBarDisplayText DisplayStyle { get; set; }

        public string CustomText { get; set; }

        /// <summary>The text written over the bar, as DisplayStyle asks.</summary>
        public string DisplayText
        {
            get
            {
                int range = Maximum - Minimum;
                string percentage = (range > 0 ? (Value - Minimum) * 100 / range : 0) + "%";
                switch (DisplayStyle)
                {
                    case ProgressBarDisplayText.Percentage:
                        return percentage;
                    case ProgressBarDisplayText.CustomText:
                        return CustomText ?? string.Empty;
                    case ProgressBarDisplayText.TextAndPercentage:
                        return string.IsNullOrEmpty(CustomText) ? percentage : CustomText + " " + percentage;
                    default:
                        return string.Empty;
                }
            }
        }

        public void StartTimer() => timer.Start();

        public void StopTimer() => timer.Stop();

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && DisplayStyle != ProgressBarDisplayText.None)
            {
                using (Graphics graphics = CreateGraphics())
                {
                    TextRenderer.DrawText(graphics, DisplayText, Font, ClientRectangle, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
