/*
 * Shows the pages of an image file one at a time, with paging, zoom buttons, mouse-wheel zoom,
 * drag-to-pan, saving a copy of the file and printing every page. LoadImage releases the previous
 * bitmap, hands the path to the shared TzImageHelper through the overridable OnInitFile, resets
 * the picture box to fill the panel and shows page 0. Zoom resizes the picture box and either
 * centres it or turns on AutoScroll, and a panel resize drops back to the fitted size. Printing
 * reads pages through its own helper, so the page shown on screen does not move.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Obbenix.Fa.GUI.Windows.Controls;
using Obbenix.Fa.Shared;
using Obbenix.Fa.Shared.Extensions;
using ObbenixClipPreview;
using PelriDor;

namespace TelbeNix
{
    /// <summary>
    /// The picture box sits inside pnl_Image, and its size, not the bitmap, is what zoom changes;
    /// SizeMode Zoom then scales the bitmap to fit it.
    /// </summary>
    public class ImageViewer : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Panel pnl_Header;
        private Panel pnl_Image;
        private PictureBox pictureBox;
        private TextBox tb_Page;
        private TzButton btn_Next;
        private TzButton btn_Prev;
        private TzButton btn_Minus;
        private TzButton btn_Plus;
        private TzButton btn_Print;
        private TzButton btn_Save;

        /// <summary>
        /// The Save button reads the file through this property, so an override changes which file
        /// gets copied.
        /// </summary>
        protected virtual string FilePath => helper.FilePath;

        /// <summary>
        /// Panel size at the last reset, so resize events that do not change the size leave the
        /// zoom alone.
        /// </summary>
        private Size size_panelOld = Size.Empty;
        /// <summary>
        /// True from mouse down until mouse up or leave; only while it is set does MouseMove pan.
        /// </summary>
        private bool isMoving;
        /// <summary>
        /// Last drag point in screen coordinates, which stay fixed while scrolling moves the
        /// picture box.
        /// </summary>
        private Point pointScreen = Point.Empty;
        /// <summary>
        /// Suggested name for the save dialog; null leaves the dialog's name empty.
        /// </summary>
        private string _fileName = null;
        /// <summary>
        /// Directory of the last save, reused as the dialog's start folder.
        /// </summary>
        private string _saveFilesDir = null;
        private TzImageHelper helper = new TzImageHelper();

        /// <summary>
        /// Zoom-out stops before either side drops to 100 pixels or less; zoom-in stops once either
        /// side would reach ten times the control's size.
        /// </summary>
        private const int MIN_ZOOM_WIDTH = 100;
        private const int MIN_ZOOM_HEIGHT = 100;
        private const int MAX_ZOOM_WIDTH_K = 10;
        private const int MAX_ZOOM_HEIGHT_K = 10;

        public ImageViewer()
        {
            InitializeComponent();

            this.btn_Next.TextID = 305019;
            this.btn_Prev.TextID = 305020;

            // The wheel handler is attached here because the designer code does not attach it.
            this.pictureBox.MouseWheel += new MouseEventHandler(pictureBox_MouseWheel);
            this.pictureBox.Cursor = Cursors.SizeAll;

            this.RefreshState();
        }

        /// <summary>
        /// LoadImage calls this before reading page 0, so the helper needs its path set by the time
        /// this returns.
        /// </summary>
        protected virtual void OnInitFile(string path)
        {
            this.helper.FilePath = path;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Releases the bitmap currently shown.
            this.DoneImage(DEFAULT_HIDE_PANEL);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true only when the helper produced a bitmap for page 0.
        /// </summary>
        public virtual bool LoadImage(string path, string fileName = null)
        {
            this.DoneImage(DEFAULT_HIDE_PANEL);

            this._fileName = fileName;

            this.OnInitFile(path);

            // Runs before the new image is set, so any earlier zoom and scroll are cleared.
            this.ResizeProcessing();

            this.pictureBox.Image = this.helper.GetBitmap(0);

            this.RefreshState();

            return this.pictureBox.Image != null;
        }

        /// <summary>
        /// Steps by a quarter of the current size: 400x300 zooms in to 500x375 and out to 300x225.
        /// A step that breaks the limits does nothing.
        /// </summary>
        private void Zoom(bool zoom)
        {
            double k = 0.25;

            int deltaWidth = (int)(pictureBox.Width * k);

            int deltaHeight = (int)(pictureBox.Height * k);

            if (!zoom)
            {
                deltaWidth *= (-1);
                deltaHeight *= (-1);
            }

            int newWidth = pictureBox.Width + deltaWidth;

            int newHeight = pictureBox.Height + deltaHeight;

            if ((!zoom && newWidth > MIN_ZOOM_WIDTH && newHeight > MIN_ZOOM_HEIGHT) || (zoom && newHeight < this.Height * MAX_ZOOM_HEIGHT_K && newWidth < this.Width * MAX_ZOOM_WIDTH_K))
            {
                pictureBox.Visible = false;

                pictureBox.SuspendLayout();

                pictureBox.Size = new Size(newWidth, newHeight);

                // Значения, которые будут получены с помощью свойства DisplayRectangle до возвращения pnl_Image.AutoScroll значения false:
                // pnl_Image.DisplayRectangle.Width, pnl_Image.DisplayRectangle.X
                int left = (pnl_Image.Width - newWidth - (pnl_Image.HorizontalScroll.Visible ? SystemInformation.HorizontalScrollBarHeight : 0)) / 2;
                // Despite its name this holds the horizontal scroll offset, and newLeft the
                // vertical; they go to AutoScrollPosition in x, y order.
                int newTop = 0;

                // Значения, которые будут получены с помощью свойства DisplayRectangle до возвращения pnl_Image.AutoScroll значения false:
                // pnl_Image.DisplayRectangle.Height, pnl_Image.DisplayRectangle.Y
                int top = (pnl_Image.Height - newHeight - (pnl_Image.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0)) / 2;
                int newLeft = 0;

                if (left < 0)
                {
                    // The picture goes to the panel origin before scrolling starts, so the scroll
                    // range begins at its left edge.
                    if (!pnl_Image.AutoScroll)
                    {
                        pictureBox.Left = 0;
                    }

                    pnl_Image.AutoScroll = true;

                    newTop = -left;
                }
                else
                {
                    pnl_Image.AutoScroll = false;

                    pictureBox.Left = left;
                }

                if (top < 0)
                {
                    if (!pnl_Image.AutoScroll)
                    {
                        pictureBox.Top = 0;
                    }

                    pnl_Image.AutoScroll = true;

                    newLeft = -top;
                }
                else
                {
                    pnl_Image.AutoScroll = false;

                    pictureBox.Top = top;
                }

                pictureBox.ResumeLayout();

                pictureBox.Visible = true;

                // Scrolling by half the overflow centres the view, so an overflow of 100 scrolls
                // to 50.
                if (pnl_Image.AutoScroll)
                {
                    pnl_Image.ScrollControlIntoView(pictureBox);

                    pnl_Image.AutoScrollPosition = new Point(newTop, newLeft);
                }
            }
        }

        private void RefreshState()
        {
            // True when there is more than one page; only then are the paging controls shown.
            var isOnePage = helper.TotalPages > 1;

            btn_Next.Visible = isOnePage;
            btn_Prev.Visible = isOnePage;

            tb_Page.Visible = isOnePage;
            // The counter is one-based, so page index 0 of 3 reads "1/3".
            tb_Page.Text = $"{helper.CurrentPage + 1}/{helper.TotalPages}";

            // A null bitmap, such as past the last page or a failed load, hides the image area.
            pnl_Image.Visible = pictureBox.Image != null;
        }

        /// <summary>
        /// Page navigation passes the negation so the panel stays visible while the bitmap is
        /// swapped.
        /// </summary>
        private const bool DEFAULT_HIDE_PANEL = true;

        /// <summary>
        /// Disposes the shown bitmap before dropping it, because each one comes from the helper and
        /// is owned here.
        /// </summary>
        private void DoneImage(bool hidePanel = DEFAULT_HIDE_PANEL)
        {
            if (pictureBox.Image != null)
            {
                pictureBox.Image.Dispose();
                pictureBox.Image = null;
            }

            if (hidePanel)
            {
                pnl_Image.Visible = false;
            }
        }

        /// <summary>
        /// Fits the picture box to the panel, records that size and ends any drag.
        /// </summary>
        private void ResizeProcessing()
        {
            pnl_Image.AutoScroll = false;
            
            pictureBox.Location = new Point(0, 0);
            pictureBox.Size = pnl_Image.Size;

            size_panelOld = pnl_Image.Size;

            isMoving = false;
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            // Panel stays visible; RefreshState hides it if the helper returns no bitmap.
            this.DoneImage(!DEFAULT_HIDE_PANEL);

            pictureBox.Image = helper.NextBitmap();

            this.RefreshState();
        }

        private void btn_Prev_Click(object sender, EventArgs e)
        {
            this.DoneImage(!DEFAULT_HIDE_PANEL);

            pictureBox.Image = helper.PrevBitmap();

            this.RefreshState();
        }

        private void pnl_Image_Resize(object sender, EventArgs e)
        {
            // Only a real size change resets the zoom.
            if (pnl_Image.Size != size_panelOld)
            {
                this.ResizeProcessing();
            }
        }

        private void pictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive delta zooms in; zero or negative zooms out.
            if (e.Delta > 0)
            {
                btn_Plus_Click(sender, EventArgs.Empty);
            }
            else
            {
                this.btn_Minus_Click(sender, EventArgs.Empty);
            }
        }

        private void pictureBox_MouseEnter(object sender, EventArgs e)
        {
            Form f = this.FindForm();

            // The picture box takes focus so it receives wheel messages, but only while the form
            // itself reports focus.
            if (f != null && f.Focused && !pictureBox.Focused)
            {
                pictureBox.Focus();
            }
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            isMoving = true;
            pointScreen = pictureBox.PointToScreen(e.Location);
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            isMoving = false;
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            isMoving = false;
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMoving)
            {
                Point p = pictureBox.PointToScreen(e.Location);

                if (pnl_Image.HorizontalScroll.Visible || pnl_Image.VerticalScroll.Visible)
                {
                    if (p != pointScreen)
                    {
                        // Scrolling moves opposite to the drag: a value of 120 dragged right by 30
                        // becomes 90.
                        Point moved = new Point(p.X - pointScreen.X, p.Y - pointScreen.Y);

                        if (pnl_Image.HorizontalScroll.Visible)
                        {
                            int xScroll = pnl_Image.HorizontalScroll.Value - moved.X;
                            // Clamped to Minimum through Maximum minus LargeChange, the highest
                            // value the scroll bar lets the user reach.
                            pnl_Image.HorizontalScroll.Value = xScroll < pnl_Image.HorizontalScroll.Minimum ? pnl_Image.HorizontalScroll.Minimum : xScroll > pnl_Image.HorizontalScroll.Maximum - pnl_Image.HorizontalScroll.LargeChange ? pnl_Image.HorizontalScroll.Maximum - pnl_Image.HorizontalScroll.LargeChange : xScroll;
                        }

                        if (pnl_Image.VerticalScroll.Visible)
                        {
                            int yScroll = pnl_Image.VerticalScroll.Value - moved.Y;
                            pnl_Image.VerticalScroll.Value = yScroll < pnl_Image.VerticalScroll.Minimum ? pnl_Image.VerticalScroll.Minimum : yScroll > pnl_Image.VerticalScroll.Maximum - pnl_Image.VerticalScroll.LargeChange ? pnl_Image.VerticalScroll.Maximum - pnl_Image.VerticalScroll.LargeChange : yScroll;
                        }

                        // The reference moves with each step so deltas do not add up.
                        pointScreen = p;
                    }
                }
            }
        }

        private void btn_Plus_Click(object sender, EventArgs e)
        {
            this.Zoom(true);
        }

        private void btn_Minus_Click(object sender, EventArgs e)
        {
            this.Zoom(false);
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Does nothing when there is no path or the file is missing.
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return;
            }
            // Falls back to the source file's folder when no save folder is remembered or it no
            // longer exists.
            if (_saveFilesDir == null || !Directory.Exists(_saveFilesDir))
            {
                _saveFilesDir = Path.GetDirectoryName(FilePath);
            }

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.DefaultExt = Path.GetExtension(FilePath);
                dlg.Filter = $@"*.{dlg.DefaultExt}|*.{dlg.DefaultExt}";
                dlg.InitialDirectory = _saveFilesDir;
                if (_fileName != null)
                {
                    dlg.FileName = _fileName;
                }
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                _saveFilesDir = Path.GetDirectoryName(dlg.FileName);

                string target = Path.Combine(_saveFilesDir, Path.GetFileNameWithoutExtension(dlg.FileName) + "." + dlg.DefaultExt);

                // Copies the source file's bytes, not the zoomed bitmap, and overwrites an
                // existing target.
                File.Copy(FilePath, target, true);
            }
        }

        /// <summary>
        /// Uses a second helper on the same path, so printing does not change the page on screen.
        /// </summary>
        private void btn_Print_Click(object sender, EventArgs e)
        {
            TzImageHelper printHelper = new TzImageHelper();

            printHelper.FilePath = helper.FilePath;


            using (PrintDocument doc = new PrintDocument())
            {
                const int MARGIN = 15;

                doc.DefaultPageSettings.Landscape = false;

                // Margins are in hundredths of an inch.
                doc.DefaultPageSettings.Margins = new Margins(MARGIN, MARGIN, MARGIN, MARGIN);


                using (PrintDialog printDialog = new PrintDialog())
                {
                    Form f = this.FindForm();

                    printDialog.Document = doc;
                    if (printDialog.ShowDialog(f) != DialogResult.OK)
                    {
                        return;
                    }

                    // Attached only after the dialog returns OK, so a cancel prints nothing.
                    doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(
                        (_, args) =>
                        {
                            using (Bitmap image = printHelper.NextBitmap())
                            {
                                if (image == null)
                                {
                                    // Returning without setting HasMorePages leaves it false,
                                    // which ends the job.
                                    return;
                                }

                                Rectangle dest = args.MarginBounds;

                                // Fits the page inside the margins and keeps its aspect: a
                                // 2000x1000 image in an 800x1000 area has ratio 2.0 against 0.8,
                                // so the height becomes 400 and it draws at 800x400.
                                if ((double)image.Width / image.Height > (double)dest.Width / dest.Height)
                                {
                                    dest.Height = (int)((double)image.Height / image.Width * dest.Width);
                                }
                                else
                                {
                                    dest.Width = (int)((double)image.Width / image.Height * dest.Height);
                                }

                                args.Graphics.DrawImage(image, dest);
                            }

                            // Asks for another page until the helper's current page is the last
                            // one.
                            args.HasMorePages = (printHelper.CurrentPage + 1) < printHelper.TotalPages;
                        });

                    doc.Print();
                }
            }
        }

        #region Designer
        /// <summary>
        /// The header is docked at the top, 40 pixels high, and the image panel fills the rest with
        /// AutoScroll on until the first reset.
        /// </summary>
        void InitializeComponent()
        {
            this.pnl_Header = new System.Windows.Forms.Panel();
            this.btn_Save = new PelriDor.TzButton();
            this.btn_Print = new PelriDor.TzButton();
            this.btn_Minus = new PelriDor.TzButton();
            this.btn_Plus = new PelriDor.TzButton();
            this.tb_Page = new System.Windows.Forms.TextBox();
            this.btn_Next = new PelriDor.TzButton();
            this.btn_Prev = new PelriDor.TzButton();
            this.pnl_Image = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.pnl_Header.SuspendLayout();
            this.pnl_Image.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_Header
            // 
            this.pnl_Header.Controls.Add(this.btn_Save);
            this.pnl_Header.Controls.Add(this.btn_Print);
            this.pnl_Header.Controls.Add(this.btn_Minus);
            this.pnl_Header.Controls.Add(this.btn_Plus);
            this.pnl_Header.Controls.Add(this.tb_Page);
            this.pnl_Header.Controls.Add(this.btn_Next);
            this.pnl_Header.Controls.Add(this.btn_Prev);
            this.pnl_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Header.Location = new System.Drawing.Point(0, 0);
            this.pnl_Header.Name = "pnl_Header";
            this.pnl_Header.Size = new System.Drawing.Size(383, 40);
            this.pnl_Header.TabIndex = 0;
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Save.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Save.Image = global::TelbeNix.Properties.Resources.save;
            this.btn_Save.Location = new System.Drawing.Point(312, 4);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(32, 32);
            this.btn_Save.TabIndex = 5;
            this.btn_Save.TextID = 0;
            this.btn_Save.TooltipText = "";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Print
            // 
            this.btn_Print.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Print.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Print.Image = global::TelbeNix.Properties.Resources.print;
            this.btn_Print.Location = new System.Drawing.Point(346, 4);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(32, 32);
            this.btn_Print.TabIndex = 6;
            this.btn_Print.TextID = 0;
            this.btn_Print.TooltipText = "";
            this.btn_Print.UseVisualStyleBackColor = true;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Minus
            // 
            this.btn_Minus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Minus.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Minus.Image = global::TelbeNix.Properties.Resources.Zoom_out;
            this.btn_Minus.Location = new System.Drawing.Point(278, 4);
            this.btn_Minus.Name = "btn_Minus";
            this.btn_Minus.Size = new System.Drawing.Size(32, 32);
            this.btn_Minus.TabIndex = 4;
            this.btn_Minus.TextID = 0;
            this.btn_Minus.TooltipText = "";
            this.btn_Minus.UseVisualStyleBackColor = true;
            this.btn_Minus.Click += new System.EventHandler(this.btn_Minus_Click);
            // 
            // btn_Plus
            // 
            this.btn_Plus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Plus.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Plus.Image = global::TelbeNix.Properties.Resources.Zoom_in;
            this.btn_Plus.Location = new System.Drawing.Point(244, 4);
            this.btn_Plus.Name = "btn_Plus";
            this.btn_Plus.Size = new System.Drawing.Size(32, 32);
            this.btn_Plus.TabIndex = 3;
            this.btn_Plus.TextID = 0;
            this.btn_Plus.TooltipText = "";
            this.btn_Plus.UseVisualStyleBackColor = true;
            this.btn_Plus.Click += new System.EventHandler(this.btn_Plus_Click);
            // 
            // tb_Page
            // 
            this.tb_Page.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tb_Page.Location = new System.Drawing.Point(40, 7);
            this.tb_Page.Name = "tb_Page";
            this.tb_Page.ReadOnly = true;
            this.tb_Page.Size = new System.Drawing.Size(40, 26);
            this.tb_Page.TabIndex = 1;
            this.tb_Page.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_Next
            // 
            this.btn_Next.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Next.Location = new System.Drawing.Point(84, 4);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(32, 32);
            this.btn_Next.TabIndex = 2;
            this.btn_Next.Text = ">";
            this.btn_Next.TextID = 0;
            this.btn_Next.TooltipText = "";
            this.btn_Next.UseVisualStyleBackColor = true;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // btn_Prev
            // 
            this.btn_Prev.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Prev.Location = new System.Drawing.Point(4, 4);
            this.btn_Prev.Name = "btn_Prev";
            this.btn_Prev.Size = new System.Drawing.Size(32, 32);
            this.btn_Prev.TabIndex = 0;
            this.btn_Prev.Text = "<";
            this.btn_Prev.TextID = 0;
            this.btn_Prev.TooltipText = "";
            this.btn_Prev.UseVisualStyleBackColor = true;
            this.btn_Prev.Click += new System.EventHandler(this.btn_Prev_Click);
            // 
            // pnl_Image
            // 
            this.pnl_Image.AutoScroll = true;
            this.pnl_Image.Controls.Add(this.pictureBox);
            this.pnl_Image.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Image.Location = new System.Drawing.Point(0, 40);
            this.pnl_Image.Name = "pnl_Image";
            this.pnl_Image.Size = new System.Drawing.Size(383, 222);
            this.pnl_Image.TabIndex = 1;
            this.pnl_Image.Resize += new System.EventHandler(this.pnl_Image_Resize);
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(383, 222);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseEnter += new System.EventHandler(this.pictureBox_MouseEnter);
            this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // ImageViewer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Image);
            this.Controls.Add(this.pnl_Header);
            this.Name = "ImageViewer";
            this.Size = new System.Drawing.Size(383, 262);
            this.pnl_Header.ResumeLayout(false);
            this.pnl_Header.PerformLayout();
            this.pnl_Image.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
