/*
 * Paints a tree-style grid cell from a TzTreeNodeInfo: indentation from the node's stored Level, a
 * plus or minus box when it has sub-nodes, its image and its text. The same Draw serves grid
 * painting and the control's own OnPaint, which draws the node set through Value. No rows are
 * inserted or removed here, and a mouse click only repaints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzGridTreeViewControl : Control, IControlsInfo
    {
        TzTreeNodeInfo info;

        /// <summary>
        /// Draw resets Alignment and LineAlignment to Near on every call, so only the constructor's
        /// Trimming and FormatFlags carry through.
        /// </summary>
        StringFormat stringFormat = StringFormat.GenericTypographic;
        /// <summary>
        /// One cached brush per text colour, kept for the life of the control.
        /// </summary>
        Dictionary<Color, Brush> ht_Brushes = new Dictionary<Color, Brush>();
       
        public TzGridTreeViewControl()
        {   
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
        }
        /// <summary>
        /// Only repaints; Expanded is not toggled here.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Refresh();
        }
        /// <summary>
        /// Color.Blue as the background makes Draw use white text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, this.ClientRectangle, this.info, this.Font,
                this.ForeColor, Color.Blue, true);
        }

        /// <summary>
        /// Uses 6 pixels per Level, a 9-pixel slot for the 7x7 box, an image square of the cell's
        /// Height, then text if more than 8 pixels remain. Example: Left 10, Level 1, Height 16,
        /// width 60 puts the box at x 18, the image at 27 and the text at 45 with width 23. A value
        /// that is not a TzTreeNodeInfo leaves only the background fill.
        /// </summary>
        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font,
            Color foreColor, Color backColor, bool editable)
        {
            g.FillRectangle(new SolidBrush(backColor), DisplayRectangle);
            string text = "";
            int level = 0;
            Image image = null;
            bool expanded = true;
            bool hasSubNodes = false;
            if (value != null && value is TzTreeNodeInfo)
            {
                TzTreeNodeInfo info = (TzTreeNodeInfo)value;
                text = info.Text;
                image = info.Image;
                level = info.Level;
                expanded = info.Expanded;
                hasSubNodes = info.Nodes.Count > 0;
            }

            int x = DisplayRectangle.Left + 2 + level * 6;
            // A cell too narrow for the box loses it but still shifts everything after it by 9
            // pixels.
            if (hasSubNodes && x + 9 < DisplayRectangle.Right)
            {
                g.DrawRectangle(Pens.Gray, x, DisplayRectangle.Top + DisplayRectangle.Height / 2 - 3, 6, 6);
                g.DrawLine(Pens.Gray, x, DisplayRectangle.Top + DisplayRectangle.Height / 2,
                    x + 6, DisplayRectangle.Top + DisplayRectangle.Height / 2);
                if (!expanded)
                {
                    g.DrawLine(Pens.Gray, x + 3, DisplayRectangle.Top + DisplayRectangle.Height / 2 - 3,
                        x + 3, DisplayRectangle.Top + DisplayRectangle.Height / 2 + 3);
                }
            }
            x += 9;

            if (image != null)
            {
                if (x + DisplayRectangle.Height + 2 < DisplayRectangle.Right)
                {
                    g.DrawImage(image, x, DisplayRectangle.Top,
                        DisplayRectangle.Height, DisplayRectangle.Height);
                    x += DisplayRectangle.Height + 2;
                }
            }
            int x0 = x - DisplayRectangle.X;
            if (DisplayRectangle.Width - x0 > 8)
            {
                if (!ht_Brushes.ContainsKey(foreColor))
                {
                    ht_Brushes.Add(foreColor, new SolidBrush(foreColor));
                }
                RectangleF rectText = new RectangleF(x, DisplayRectangle.Top + 2,
                    DisplayRectangle.Width - x0 - 2, DisplayRectangle.Height);
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Near;
                // A Color.Blue background gets white text; any other background uses the cached
                // brush for foreColor.
                Brush brush = (backColor == Color.Blue) ? Brushes.White : ht_Brushes[foreColor];
                g.DrawString(text, font, brush, rectText, stringFormat);
            }
        }

        #region IControlsInfo

        public string ToolTipText => string.Empty;

        public TzFilterControl FilterControl => null;

        public event EventHandler ValueChanged;
        
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get
            {
                return info;
            }
            set
            {
                // Accepts only null or a TzTreeNodeInfo; any other value is ignored and the
                // previous node stays.
                if (value == null || value is TzTreeNodeInfo)
                {
                    info = (TzTreeNodeInfo)value;
                }
            }
        }

        public bool GenerateValueChangedOnLeaving => false;

        public bool IsDefaultDrawing => false;
        public bool EmulateMouseClick => true;
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public object DefaultValue { get { return null; } set { } }

        /// <summary>
        /// Returns a boxed bool: true for null or a node info, false for anything else.
        /// </summary>
        public object IsCorrectValue(object value)
        {
            if (value == null) { return true; }
            if (value is TzTreeNodeInfo)
            {
                return true;
            }
            return false;
        }

        public string TextValue(object value)
        {
            if (value == null)
            {
                return "";
            }
            if (value is TzTreeNodeInfo)
            {
                return ((TzTreeNodeInfo)value).Text;
            }
            return "";
        }

        public bool ParseFilter(string text,
            ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            return false;
        }
        [System.ComponentModel.DesignerSerializationVisibility(
          System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        
        public bool IsBindingGrid
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        #endregion
    }
    /// <summary>
    /// Node data whose Level is stored and set by the caller rather than derived from a parent;
    /// Expanded starts true, and the Count of Nodes decides whether Draw shows a box.
    /// </summary>
    public class TzTreeNodeInfo
    {
        string text = string.Empty;
        Image image;
        int level = 0;
        bool expanded = true;
        bool expandedStore = true;
        List<TzTreeNodeInfo> nodes = new List<TzTreeNodeInfo>();

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }
        public int Level
        {
            get { return level; }
            // Negative levels are ignored and the previous value stays, so constructing with -1
            // leaves Level at 0.
            set { if (value >= 0) { level = value; } }
        }
        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; }
        }
        public bool ExpandedStore
        {
            get { return expandedStore; }
            set { expandedStore = value; }
        }
        /// <summary>
        /// A read-only reference; sub-nodes are added and removed on the list itself.
        /// </summary>
        public List<TzTreeNodeInfo> Nodes { get { return nodes; } }

        public TzTreeNodeInfo() { }
        public TzTreeNodeInfo(string text, Image image, int level, bool expanded)
        {
            this.Text = text;
            this.Image = image;
            this.Level = level;
            this.Expanded = expanded;
        }


        /// <summary>
        /// Returns Text, so converting a node to a string gives its display text.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
