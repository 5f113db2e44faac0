/*
 * Holds a page's size, print size, rotation, index and margins. Sizes exist in two forms,
 * Height/Width and PrintHeight/PrintWidth, related by orrbii.cdomcn (print form to page form) and
 * orrbii.cdomcm (page form to print form). Each constructor fills in whichever pair it is given
 * and derives the other, either at construction or when it is read.
 */
using Iron.Drawing.Internal;
using IronSoftware.Abstractions.Absolute;
using IronSoftware.Abstractions.Pdf;
using System;

namespace Iron.BarCode.Extensions
{
    internal class DocumentPage : orrbjo, IDocumentPage<orrbil>, IPageContainer
    {
        private double _printHeight;
        private double _printWidth;
        private double _height;
        private orrbjw _rotation;
        private double _width;
        private int _pageIndex;
        private double _marginLeft;
        private double _marginRight;
        private double _marginTop;
        private double _marginBottom;

        /// <summary>
        /// Leaves every value at zero, so both print-size getters fall back to orrbii.cdomcm of a
        /// zero size.
        /// </summary>
        internal DocumentPage() { }

        /// <summary>
        /// Print sizes are not stored, so PrintHeight and PrintWidth are derived from Height and
        /// Width each time they are read.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal DocumentPage(int pageIndex, double width, double height, orrbjw rotation)
        {
            PageIndex = pageIndex;
            Height = height;
            Width = width;
            Rotation = rotation;
        }

        /// <summary>
        /// Stores both pairs exactly as given, with no conversion and no check that they agree.
        /// PageIndex stays 0.
        /// </summary>
        internal DocumentPage(double height, double width, double printHeight, double printWidth, orrbjw rotation)
        {
            Height = height;
            Width = width;
            PrintHeight = printHeight;
            PrintWidth = printWidth;
            Rotation = rotation;
        }

        /// <summary>
        /// Derives the page size from the print size with orrbii.cdomcn. PageIndex stays 0.
        /// </summary>
        internal DocumentPage(double printHeight, double printWidth, orrbjw rotation)
        {
            PrintHeight = printHeight;
            PrintWidth = printWidth;
            Height = orrbii.cdomcn(PrintHeight);
            Width = orrbii.cdomcn(PrintWidth);
            Rotation = rotation;
        }

        /// <summary>
        /// Same as the three-argument constructor, but also sets PageIndex.
        /// </summary>
        internal DocumentPage(double printHeight, double printWidth, orrbjw rotation, int pageIndex)
        {
            PrintHeight = printHeight;
            PrintWidth = printWidth;
            Height = orrbii.cdomcn(PrintHeight);
            Width = orrbii.cdomcn(PrintWidth);
            Rotation = rotation;
            PageIndex = pageIndex;
        }

        public double Height { get => _height; private set => _height = value; }
        public orrbjw Rotation { get => _rotation; private set => _rotation = value; }
        /// <summary>
        /// A stored value of 0 or less counts as unset. For example, a page built from index, width
        /// and height has _printHeight 0, so this returns orrbii.cdomcm(Height), worked out again
        /// on every read.
        /// </summary>
        public double PrintHeight { get => _printHeight > 0 ? _printHeight : orrbii.cdomcm(Height); private set => _printHeight = value; }
        public double PrintWidth { get => _printWidth > 0 ? _printWidth : orrbii.cdomcm(Width); private set => _printWidth = value; }
        public double Width { get => _width; private set => _width = value; }
        public int PageIndex { get => _pageIndex; private set => _pageIndex = value; }
        /// <summary>
        /// The margins are the only publicly settable sizes, and nothing in this class reads them.
        /// </summary>
        public double MarginLeft { get => _marginLeft; set => _marginLeft = value; }
        public double MarginRight { get => _marginRight; set => _marginRight = value; }
        public double MarginTop { get => _marginTop; set => _marginTop = value; }
        public double MarginBottom { get => _marginBottom; set => _marginBottom = value; }
        public orrbil ObjectModel => throw new NotImplementedException();

        public string Text => throw new NotImplementedException();

        public orrbga Lines => throw new NotImplementedException();

        public IDocumentCharCollection Characters => throw new NotImplementedException();

        public orrbga Words => throw new NotImplementedException();

        public void ResizeRegion(double left, double top, double width, double height, orrbju mode = orrbju.wqpqvn)
        {
            throw new NotImplementedException();
        }

        public void Resize(double width, double height, orrbju mode = orrbju.wqpqvn)
        {
            throw new NotImplementedException();
        }

        public void ExtendMargins(double left, double right, double top, double bottom)
        {
            throw new NotImplementedException();
        }

    }
}
