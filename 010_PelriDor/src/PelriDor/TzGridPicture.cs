/*
 * Provides a picture cell for the grid. Draw takes an icon, a bitmap or no value and paints the
 * image centred in the cell rectangle. Filtering is not offered, since FilterControl is null and
 * ParseFilter always returns false, and TextValue is always empty. Sorting a column of images goes
 * through TzGridPictureComparer, which ranks each distinct object by where it first appears in the
 * list being sorted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using IxtaVik;
using ObbenixCommonWindows;

namespace PelriDor {
    using System.ComponentModel;

    public class TzGridPicture : PictureBox, IControlsInfo {
        public TzGridPicture() { }
        /// <summary>
        /// When set, only its Width and Height are used: every image is scaled to that size and
        /// centred in the cell.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle? ImageRectangle { get; set; }

        #region IControl Members
        public event EventHandler ValueChanged;
        public string ToolTipText { get { return string.Empty; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid { get; set; }
        public bool EmulateMouseClick { get { return false; } }

        public TzFilterControl FilterControl { get { return null; } }

        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue,
                                ref bool isEqual, ref bool isInvert, ref bool isEmpty) {
            return false;
        }

        public bool GenerateValueChangedOnLeaving {
            get { return false; }
        }
        #endregion

        #region IControlsInfo Members
        public bool IsDefaultDrawing { get { return false; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object Value { get; set; }

        public string TextValue(object value) {
            return string.Empty;
        }

        public object IsCorrectValue(object value) {
            // Null gives null; any other value is cast to Image, so a value that is not an image
            // throws InvalidCastException.
            if (value == null || (Image)value == null) {
                return null;
            }
            return value;
        }

        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, System.Drawing.Font font,
                   Color foreColor, Color backColor, bool editable) {
            bool isDisposeImage = false;
            Image img = null;
            try {
                // Null or DBNull falls back to the control's own Image, and an Icon is converted
                // to a new bitmap; values of other types leave img null, so nothing is drawn.
                if ((value == null) || (value.GetType() == typeof(System.DBNull))) { img = base.Image; } else if (value is System.Drawing.Icon) {
                    img = ((Icon)value).ToBitmap();
                    isDisposeImage = true;
                } else if (value is System.Drawing.Bitmap) {
                    img = ((Bitmap)value);
                }

                if (img == null)
                    return;

                // Size and BackColor are set on the control itself; g receives only the image.
                base.Size = DisplayRectangle.Size;

                // background draw
                this.BackColor = backColor;
                if (this.ImageRectangle != null) {
                    // Centres the fixed-size box: for a 100x20 cell at (0,0) and a 16x16 box, x =
                    // 0 + 50 - 8 = 42 and y = 0 + 10 - 8 = 2.
                    int x = DisplayRectangle.X + (DisplayRectangle.Width / 2) - (this.ImageRectangle.Value.Width / 2);
                    int y = DisplayRectangle.Y + (DisplayRectangle.Height / 2) - (this.ImageRectangle.Value.Height / 2);
                    g.DrawImage(img, new Rectangle(x, y, this.ImageRectangle.Value.Width, this.ImageRectangle.Value.Height));
                } else {
                    // Without ImageRectangle the image keeps its own size and is drawn only if it
                    // fits; a larger image is skipped, not scaled.
                    if (img.Width <= DisplayRectangle.Width && img.Height <= DisplayRectangle.Height) {
                        int x = DisplayRectangle.X + (DisplayRectangle.Width / 2) - (img.Width / 2);
                        int y = DisplayRectangle.Y + (DisplayRectangle.Height / 2) - (img.Height / 2);
                        g.DrawImage(img, new Rectangle(x, y, img.Width, img.Height));
                    }
                }
            } finally {
                if (isDisposeImage && img != null)
                    img = null; // Dispose 호출 단어 오류에 의한 Dispose 호출이 제대로 되지 않아 오류가 남으로 인해 Dispose 호출 안함
            }
        }


        public void Sort(ArrayList list) {
            // Sorts the list in place; the comparer is built from the list itself and disposed
            // once sorting ends.
            using (TzGridPictureComparer thisComparer = new TzGridPictureComparer(list)) {
                list.Sort(thisComparer);
            }
        }
        #endregion
    }

    /// <summary>
    /// Orders objects by first appearance in a list, with null ranked ahead of the rest, so that a
    /// sort groups equal objects together.
    /// </summary>
    public class TzGridPictureComparer : IComparer, IDisposable {
        private Dictionary<object, int> dict;
        private int index;

        public TzGridPictureComparer(ArrayList list) {
            dict = new Dictionary<object, int>();
            // Index 0 stands for null, which Compare maps to string.Empty; a string.Empty element
            // in the list shares that slot.
            dict.Add(string.Empty, index++);

            foreach (object str in list) {
                // Duplicates keep the index of their first occurrence, with equality decided by
                // the key's Equals and GetHashCode.
                if (str != null && !dict.ContainsKey(str))
                    dict.Add(str, index++);
            }
        }

        #region IComparer Members

        public int Compare(object x, object y) {
            if (x == null) x = string.Empty;
            if (y == null) y = string.Empty;

            // For [b, a, null, b] the indices are empty 0, b 1 and a 2, so sorting gives [null, b,
            // b, a]. An object not in the original list throws KeyNotFoundException.
            return dict[x].CompareTo(dict[y]);
        }

        #endregion
        #region IDisposable Members
        public void Dispose() {
            if (dict != null) {
                dict.Clear();
                dict = null;
            }
        }
        #endregion
    }
}
