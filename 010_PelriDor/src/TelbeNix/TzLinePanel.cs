/*
 * Draws a caption at the top-left and thin lines along chosen edges. Line colour, width and dash
 * style are held in one shared Pen; each property setter updates it and then invalidates the
 * control, and OnPaintBackground draws with it. The caption comes from a localization string whose
 * events can rewrite Caption, even from another thread, and supply tooltip text when the mouse
 * enters. Dispose releases the tooltip, the localization string and the pen through DoneControl.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using PelriDor;
using IxtaVik;

namespace TelbeNix
{
    public class TzLinePanel : UserControl
    {
        /// <summary>
        /// These defaults match the new pen's colour, width of 1 and solid dash style, so painting
        /// is consistent before any property is set.
        /// </summary>
        private Color lineColor = Color.DarkGray;
        private int lineWidth = 1;
        private AnchorStyles lineOriantation = AnchorStyles.Top;
        private DashStyle lineStyle;

        private TzLocalizationString m_Text;
        private ToolTip tooltip;

        private Pen pen = new Pen(Color.DarkGray);

        public TzLinePanel()
        {
            ForeColor = System.Drawing.Color.Black;
            this.LineColor = Color.DarkGray;
            InitControl();
        }

        #region Dizajnerske funkcije

        [System.ComponentModel.DesignerSerializationVisibility
        (System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Color LineColor
        {
            get { return lineColor; }
            set
            {
                // Only a real change updates the pen and repaints. The chained assignment keeps
                // lineColor and pen.Color equal.
                if (value != lineColor)
                {
                    this.pen.Color =
                    this.lineColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
        (System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public int LineWidth
        {
            get { return lineWidth; }
            set
            {
                if (value != lineWidth)
                {
                    // LineWidth sets both the pen width and the line offsets used in
                    // OnPaintBackground, so changing it moves the lines as well as thickening
                    // them.
                    this.pen.Width = this.lineWidth = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
        (System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public AnchorStyles LineOrientation
        {
            get { return lineOriantation; }
            set
            {
                if (value != lineOriantation)
                {
                    // Read as a bit mask: each of Top, Right, Bottom and Left that is set draws
                    // one line.
                    lineOriantation = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
        (System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public DashStyle LineStyle
        {
            get { return lineStyle; }
            set
            {
                if (value != lineStyle)
                {
                    this.pen.DashStyle = lineStyle = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
        (System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string Caption
        {
            get { return this.Text; }
            set
            {
                // Caption is Text plus a repaint, because the caption is painted in
                // OnPaintBackground rather than by a child label.
                this.Text = value;
                Invalidate();
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
        (System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Int32 TextID
        {
            // Forwards to the localization string, which exists only after InitControl has run.
            get { return m_Text.LocalizationID; }
            set { m_Text.LocalizationID = value; }
        }

        #endregion

        #region Helper functions

        private void InitControl()
        {
            // InitializeComponent runs first and sets a 689 by 330 size, which the Size assignment
            // at the end replaces with 100 by 10.
            InitializeComponent();

            tooltip = new ToolTip();

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // ResizeRedraw makes every resize repaint the edge lines, and Selectable false keeps
            // the panel from taking focus.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.FixedWidth, true);
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.UpdateStyles();

            // Created with the current caption and this control as owner. Both event handlers are
            // unhooked again in DoneControl.
            this.m_Text = new TzLocalizationString(0, this.Caption, this);
            this.m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
            this.m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);


            this.Size = new Size(100, 10);
        }

        /// <summary>
        /// Each resource is disposed and set to null, so a second call finds nothing left to
        /// release.
        /// </summary>
        private void DoneControl()
        {
            if (this.tooltip != null)
            {
                this.tooltip.Dispose();
                this.tooltip = null;
            }

            if (this.m_Text != null)
            {
                this.m_Text.LocalizeString -= new IxtaVik.TzLocalizeStringEventHandler(Text_LocalizeString);
                this.m_Text.UpdateBoundsRequired -= new IxtaVik.TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
                this.m_Text.Dispose();
                this.m_Text = null;
            }

            if (this.pen != null)
            {
                this.pen.Dispose();
                this.pen = null;
            }
        }

        public void SetTooltip(string text)
        {
            this.tooltip.SetToolTip(this, text);
        }

        public void DelTooltip()
        {
            this.tooltip.RemoveAll();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Rebuilds the tooltip from the localization string on every mouse enter; OnMouseLeave
            // removes it again.
            SetTooltip(this.m_Text.ToolTipText);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            DelTooltip();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            Graphics g = pevent.Graphics;
            StringFormat text_format = new StringFormat();
            text_format.Alignment = StringAlignment.Near;
            text_format.LineAlignment = StringAlignment.Center;
            SolidBrush foreBrush = new SolidBrush(this.ForeColor);
            // The caption is measured within the control's width, and the top line starts where
            // the text ends so the two do not overlap.
            Size sz = UIUtils.TextSize(this.Text, this.Font, this.Width, text_format);

            Rectangle rect = new Rectangle(0, 0, sz.Width, sz.Height);
            g.DrawString(this.Text, this.Font, foreBrush, rect, text_format);

            if ((this.lineOriantation & AnchorStyles.Top) > 0)//Top line
            {
                // Centres the top line on the first text line. With Font.Height 13 and LineWidth
                // 3, integer division gives 6 - 1 = 5, so the line runs at y 5 from x = text width
                // to the right edge.
                g.DrawLine(pen, sz.Width, this.Font.Height / 2 - this.LineWidth / 2,
                                    this.Width, this.Font.Height / 2 - this.LineWidth / 2);
            }

            if ((this.lineOriantation & AnchorStyles.Right) > 0)//Right line
            {
                // The side lines run from Font.Height + LineWidth down to Font.Height above the
                // bottom, inset LineWidth from their edge.
                g.DrawLine(pen, Width - LineWidth, this.Font.Height + this.LineWidth,
                                Width - LineWidth, Height - this.Font.Height);
            }

            if ((this.lineOriantation & AnchorStyles.Bottom) > 0)//Bottom line
            {
                // Mirrors the top line: it sits Font.Height / 2 - LineWidth / 2 above the bottom
                // edge and runs from LineWidth to Width - LineWidth.
                g.DrawLine(pen, LineWidth, Height - this.Font.Height / 2 - this.LineWidth / 2,
                                Width - LineWidth, Height - this.Font.Height / 2 - this.LineWidth / 2);
            }

            if ((this.lineOriantation & AnchorStyles.Left) > 0)//Left line
            {
                g.DrawLine(pen, LineWidth, this.Font.Height + this.LineWidth,
                                LineWidth, Height - this.Font.Height);
            }

            // The format and brush are created on every paint, so they are disposed here; the
            // shared pen is kept.
            text_format.Dispose();
            foreBrush.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DoneControl();
            }
            base.Dispose(disposing);
        }

        void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            // When called off the UI thread, the caption update is posted with BeginInvoke and
            // this call returns without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate()
                    {
                        this.Caption = args.Text;
                    });
                return;
            }
            this.Caption = args.Text;
        }

        void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
            // Answers the bounds request with the control's position on screen and its size.
            args.Bounds = new Rectangle(PointToScreen(Point.Empty), Size);
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TzLinePanel
            // 
            this.Name = "TzLinePanel";
            this.Size = new System.Drawing.Size(689, 330);
            this.ResumeLayout(false);
        }
    }
}
