/*
 * Provides the marker shown while a column is dragged within a read-only grid. The form is as
 * large as the primary screen, but its Region is cut to four polygons, so only a pair of small
 * green arrows shows. Show starts with an empty shape, and SetCoordArrows then places the default
 * 10×44 shape at a point and rebuilds the path and region. The form also takes the drop: a
 * TzFieldInfoReadOnly from the same grid is passed to the grid's MakeDragDrop, and the form then
 * disposes itself.
 */
using System;
using System.Data;
using IxtaVik;

namespace PelriDor
{
    internal class TzFormArrowsReadOnly : TzGridFormNoFocus
    {
        /// <summary>
        /// Marker bounds in the form's own coordinates. An empty size means no arrows are shaped.
        /// </summary>
        public System.Drawing.Rectangle ArrowsRectangle;

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public System.Drawing.Point ArrowsLocation
        {
            get
            {
                return ArrowsRectangle.Location;
            }
            // Moves the rectangle only. The path and region are not rebuilt, so the visible arrows
            // stay where they were until SetCoordArrows or Show runs.
            set
            {
                if (ArrowsRectangle.Location != value)
                {
                    ArrowsRectangle.Location = value;
                }
            }
        }

        private System.Drawing.Size ArrowsDefSize;
        private System.Drawing.Graphics ArrowsGraphics;
        private System.Drawing.Drawing2D.GraphicsPath path;
        private TzGridReadOnly m_grid;
        private System.Drawing.SolidBrush brush;

        /// <summary>
        /// Sized to the primary screen so the marker can be placed anywhere over it. AllowDrop lets
        /// the drag events below reach this form.
        /// </summary>
        public TzFormArrowsReadOnly(TzGridReadOnly grid)
        {
            ArrowsRectangle = System.Drawing.Rectangle.Empty;
            ArrowsDefSize = new System.Drawing.Size(10, 44);
            brush = new System.Drawing.SolidBrush(System.Drawing.Color.LimeGreen);
            this.m_grid = grid;
            Size = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;
            this.AllowDrop = true;
        }
        private void MakeDefRect()
        {
            ArrowsRectangle.Size = this.ArrowsDefSize;
            this.CreateControls();
        }
        /// <summary>
        /// Clears the shape before showing, so the arrows appear only once SetCoordArrows supplies
        /// a position.
        /// </summary>
        public new void Show()
        {
            MakeEmptyRect();
            base.Show();
        }
        private void MakeEmptyRect()
        {
            ArrowsRectangle.Size = System.Drawing.Size.Empty;
            this.CreateControls();
        }
        /// <summary>
        /// Rebuilds when the point has moved, and also when the shape is empty, so the first call
        /// after Show draws even at the previous point.
        /// </summary>
        public void SetCoordArrows(System.Drawing.Point p)
        {
            if (ArrowsRectangle.Location != p || ArrowsRectangle.Size == System.Drawing.Size.Empty)
            {
                ArrowsRectangle.Location = p;
                MakeDefRect();
            }
        }
        /// <summary>
        /// Builds a stem and a downward triangle at the top, and a stem and an upward triangle at
        /// the bottom, pointing at each other. With 10×44 at (0,0), the top stem spans x 3–7 and y
        /// 0–7 and the top tip is at (5,14). The bottom tip is at (4,29) and the bottom stem spans
        /// y 37–44.
        /// </summary>
        private void CreateControls()
        {
            if (path != null)
            {
                path.Dispose();
            }
            path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Point hh = ArrowsRectangle.Location;
            int w = ArrowsRectangle.Width;
            int h = ArrowsRectangle.Height;
            System.Drawing.Point[] arrowUp = new System.Drawing.Point[5];
            arrowUp[0] = new System.Drawing.Point(hh.X + w / 3, hh.Y + h / 6);
            arrowUp[1] = new System.Drawing.Point(hh.X + w / 3, hh.Y + 0);
            arrowUp[2] = new System.Drawing.Point(hh.X + w - w / 3, hh.Y + 0);
            arrowUp[3] = new System.Drawing.Point(hh.X + w - w / 3, hh.Y + h / 6);
            arrowUp[4] = new System.Drawing.Point(hh.X + w / 3, hh.Y + h / 6);
            System.Drawing.Point[] arrowUpCenter = new System.Drawing.Point[4];
            arrowUpCenter[0] = new System.Drawing.Point(hh.X + w / 2, hh.Y + h / 3);
            arrowUpCenter[1] = new System.Drawing.Point(hh.X + 0, hh.Y + h / 6);
            arrowUpCenter[2] = new System.Drawing.Point(hh.X + w, hh.Y + h / 6);
            arrowUpCenter[3] = new System.Drawing.Point(hh.X + w / 2, hh.Y + h / 3);
            System.Drawing.Point[] arrowDn = new System.Drawing.Point[5];
            arrowDn[0] = new System.Drawing.Point(hh.X + w / 3, hh.Y + h - (h / 6));
            arrowDn[1] = new System.Drawing.Point(hh.X + w / 3, hh.Y + h);
            arrowDn[2] = new System.Drawing.Point(hh.X + w - w / 3, hh.Y + h);
            arrowDn[3] = new System.Drawing.Point(hh.X + w - w / 3, hh.Y + h - (h / 6));
            arrowDn[4] = new System.Drawing.Point(hh.X + w / 3, hh.Y + h - (h / 6));
            System.Drawing.Point[] arrowDnCenter = new System.Drawing.Point[4];
            arrowDnCenter[0] = new System.Drawing.Point(hh.X + w / 2 - 1, hh.Y + h - h / 3 - 1);
            arrowDnCenter[1] = new System.Drawing.Point(hh.X - 1, hh.Y + h - (h / 6));
            arrowDnCenter[2] = new System.Drawing.Point(hh.X + w, hh.Y + h - h / 6);
            arrowDnCenter[3] = new System.Drawing.Point(hh.X + w / 2 - 1, hh.Y + h - h / 3 - 1);
            path.AddPolygon(arrowUp);
            path.AddPolygon(arrowUpCenter);
            path.AddPolygon(arrowDn);
            path.AddPolygon(arrowDnCenter);
            // The region becomes the form's window area, so anything painted outside the arrows is
            // clipped away.
            System.Drawing.Region rgn = new System.Drawing.Region(path);
            this.Region = rgn;
            this.Refresh();
        }
        /// <summary>
        /// Accepts a move only for a TzFieldInfoReadOnly that belongs to this form's grid. The
        /// cursor's screen Y must also lie strictly between the grid's top and bottom on screen.
        /// The horizontal position isn't checked.
        /// </summary>
        protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
        {
            System.Drawing.Rectangle rect = System.Drawing.Rectangle.Empty;
            rect.Location = m_grid.PointToScreen(new System.Drawing.Point(0, 0));
            rect.Size = m_grid.Size;
            if (drgevent.Data.GetDataPresent(typeof(TzFieldInfoReadOnly)) && (drgevent.Data.GetData(typeof(TzFieldInfoReadOnly)) as TzFieldInfoReadOnly).Grid == m_grid
                && drgevent.Y > rect.Top && drgevent.Y < rect.Bottom)
                drgevent.Effect = System.Windows.Forms.DragDropEffects.Move;
            else
                drgevent.Effect = System.Windows.Forms.DragDropEffects.None;
        }
        /// <summary>
        /// After handing the drop to the grid, the form disposes itself, so this instance can't be
        /// shown again.
        /// </summary>
        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(typeof(TzFieldInfoReadOnly)))
            {
                m_grid.MakeDragDrop(drgevent);
                this.Dispose();
            }
            else
            {
                base.OnDragDrop(drgevent);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (path != null)
                {
                    path.Dispose();
                }
                if (ArrowsGraphics != null)
                {
                    ArrowsGraphics.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams Params = base.CreateParams;
                Params.ClassStyle = 0x00000008;
                Params.Style = unchecked((int)0x56000000);
                Params.ExStyle = 0x80;
                // A zero Parent keeps the form from being parented to another window.
                Params.Parent = System.IntPtr.Zero;
                return Params;
            }

        }
        /// <summary>
        /// Fills only the marker rectangle, and the region set in CreateControls trims that fill to
        /// the arrow shapes.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            System.Drawing.Graphics g = pevent.Graphics;
            this.ArrowsGraphics = g;
            g.FillRectangle(brush, ArrowsRectangle);
        }
    }
}
