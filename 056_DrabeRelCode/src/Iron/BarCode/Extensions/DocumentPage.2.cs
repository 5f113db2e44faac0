/*
 * Describes one page by its size, rotation and index. Height and Width hold one set of measures,
 * and ConvertedHeight and ConvertedWidth hold another, related through aieuuk. vdrjud turns
 * converted values into Height and Width, and vdrjuc derives the converted values on demand when
 * none were stored. Every setter is private, so sizes are fixed at construction.
 */
using System;
using System.ComponentModel;

namespace Iron.BarCode.Extensions
{
	internal class DocumentPage : aieuvk, IronSoftware.IDocumentPage<aieuun>, IronSoftware.Abstractions.IDocumentPageWithDimensions
	{
		private double convertedHeight;

		private double convertedWidth;

		private double height;

		private aieuvs rotation;

		private double width;

		private int pageIndex;

		internal DocumentPage()
		{
		}

		/// <summary>
		/// Takes width before height, unlike the other constructors. It stores no converted sizes,
		/// so ConvertedHeight and ConvertedWidth are derived from Height and Width when read.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal DocumentPage(int pageIndex, double width, double height, aieuvs rotation)
		{
			PageIndex = pageIndex;
			Height = height;
			Width = width;
			Rotation = rotation;
		}

		/// <summary>
		/// Stores both sets of sizes as given, without checking that they agree; PageIndex stays 0.
		/// </summary>
		internal DocumentPage(double height, double width, double convertedHeight, double convertedWidth, aieuvs rotation)
		{
			Height = height;
			Width = width;
			ConvertedHeight = convertedHeight;
			ConvertedWidth = convertedWidth;
			Rotation = rotation;
		}

		/// <summary>
		/// Height and Width are computed from the converted sizes through aieuuk.vdrjud; PageIndex
		/// stays 0.
		/// </summary>
		internal DocumentPage(double convertedHeight, double convertedWidth, aieuvs rotation)
		{
			ConvertedHeight = convertedHeight;
			ConvertedWidth = convertedWidth;
			Height = aieuuk.vdrjud(ConvertedHeight);
			Width = aieuuk.vdrjud(ConvertedWidth);
			Rotation = rotation;
		}

		internal DocumentPage(double convertedHeight, double convertedWidth, aieuvs rotation, int pageIndex)
		{
			ConvertedHeight = convertedHeight;
			ConvertedWidth = convertedWidth;
			Height = aieuuk.vdrjud(ConvertedHeight);
			Width = aieuuk.vdrjud(ConvertedWidth);
			Rotation = rotation;
			PageIndex = pageIndex;
		}

		public double Height
		{
			get
			{
				return height;
			}
			private set
			{
				height = value;
			}
		}

		public aieuvs Rotation
		{
			get
			{
				return rotation;
			}
			private set
			{
				rotation = value;
			}
		}

		public double ConvertedHeight
		{
			get
			{
				// Falls back whenever the stored value is not positive: zero, a negative number or
				// NaN, since NaN > 0 is false. For example, a page built with height 500 and no
				// converted height returns aieuuk.vdrjuc(500).
				if (!(convertedHeight > 0.0))
				{
					return aieuuk.vdrjuc(Height);
				}
				return convertedHeight;
			}
			private set
			{
				convertedHeight = value;
			}
		}

		public double ConvertedWidth
		{
			get
			{
				// Same fallback as ConvertedHeight, based on Width.
				if (!(convertedWidth > 0.0))
				{
					return aieuuk.vdrjuc(Width);
				}
				return convertedWidth;
			}
			private set
			{
				convertedWidth = value;
			}
		}

		public double Width
		{
			get
			{
				return width;
			}
			private set
			{
				width = value;
			}
		}

		public int PageIndex
		{
			get
			{
				return pageIndex;
			}
			private set
			{
				pageIndex = value;
			}
		}

		public aieuun ObjectModel => throw new NotImplementedException(aieuwh.lnhjeq(65237));

		public string Text => throw new NotImplementedException(aieuwh.lnhjeq(65296));

		public aieusv Objects => throw new NotImplementedException(aieuwh.lnhjeq(65374));

		public IronSoftware.IDocumentCharCollection Characters => throw new NotImplementedException(aieuwh.lnhjeq(65433));

		public aieusv TextObjects => throw new NotImplementedException(aieuwh.lnhjeq(65477));

		public void Crop(double x, double y, double cropWidth, double cropHeight, aieuvq mode = aieuvq.rqrvdz)
		{
			throw new NotImplementedException(aieuwh.lnhjeq(64518));
		}

		public void Resize(double newWidth, double newHeight, aieuvq mode = aieuvq.rqrvdz)
		{
			throw new NotImplementedException(aieuwh.lnhjeq(64582));
		}

		public void Extend(double left, double right, double top, double bottom)
		{
			throw new NotImplementedException(aieuwh.lnhjeq(64646));
		}
	}
}
