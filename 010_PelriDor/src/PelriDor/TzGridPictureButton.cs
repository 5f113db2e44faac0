using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Grid cell button that shows an image: the cell's own image when it holds one, else the
	/// button's Image (UseDefaultImage), else its Text as a caption. A click runs Click.
	/// </summary>
	public class TzGridPictureButton : Button, IControlsInfo
	{
		public TzGridPictureButton()
		{
			UseDefaultImage = true;
			// Starts hidden: cells are painted through Draw, not by the control itself.
			Visible = false;
		}

		/// <summary>Whether a cell without an image of its own shows the button's Image.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool UseDefaultImage { get; set; }

		protected virtual TzFilterControl OnGetFilterControl()
		{
			return null;
		}

		protected virtual bool OnParseFilter(string text, ref object value, ref object minValue, ref object maxValue,
			ref bool isEqual, ref bool isInvert, ref bool isEmpty)
		{
			return false;
		}

		public void Sort(ArrayList list)
		{
			// The comparer is built on the list it sorts and is disposed as soon as the sort ends.
			using (TzGridPictureComparer comparer = new TzGridPictureComparer(list))
				list.Sort(comparer);
		}

		#region IControlsInfo Members
		public event EventHandler ValueChanged;

		public string ToolTipText { get { return string.Empty; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsBindingGrid { get; set; }

		public bool EmulateMouseClick { get { return true; } }

		public TzFilterControl FilterControl { get { return OnGetFilterControl(); } }

		public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue,
			ref bool isEqual, ref bool isInvert, ref bool isEmpty)
		{
			return OnParseFilter(text, ref value, ref minValue, ref maxValue, ref isEqual, ref isInvert, ref isEmpty);
		}

		public bool GenerateValueChangedOnLeaving { get { return false; } }

		public bool IsDefaultDrawing { get { return false; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DefaultValue { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value { get; set; }

		public object IsCorrectValue(object value)
		{
			return value;
		}

		public string TextValue(object value)
		{
			// Images, icons and database nulls have no text of their own, so they give an empty
			// string.
			return value == null || value is Image || value is Icon || value is DBNull ? string.Empty : value.ToString();
		}

		public void Draw(Graphics g, Rectangle rect, object value, Font font, Color foreColor, Color backColor, bool editable)
		{
			using (SolidBrush brush = new SolidBrush(backColor))
				g.FillRectangle(brush, rect);
			Image image = value as Image;
			// Only a bitmap made from an icon is created here, so only it is disposed after
			// drawing; the cell's image and the button's Image are not.
			bool dispose = false;
			if (image == null && value is Icon)
			{
				image = ((Icon)value).ToBitmap();
				dispose = true;
			}
			if (image == null && UseDefaultImage)
				image = Image;
			if (image == null)
			{
				ControlPaint.DrawButton(g, rect, editable ? ButtonState.Normal : ButtonState.Inactive);
				// An empty cell (null or DBNull) shows the button's Text; a cell that cannot be
				// edited is drawn inactive with grey text.
				TextRenderer.DrawText(g, value == null || value is DBNull ? Text : value.ToString(), font, rect,
					editable ? foreColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				// No image exists on this path, so there is nothing to dispose.
				return;
			}
			// The image keeps its size and is centred; one larger than the cell is scaled down to it.
			Size size = image.Width <= rect.Width && image.Height <= rect.Height ? image.Size : rect.Size;
			// Example: a 32x32 image in a 100x40 cell at (10,20) is drawn at (44,24); an image too
			// large for the cell is stretched to the whole cell, its aspect ratio not kept.
			g.DrawImage(image, new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height));
			if (dispose)
				image.Dispose();
		}
		#endregion
	}
}
