#pragma warning disable
using System;
using System.ComponentModel;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Represents a linear gradient brush.
    /// </summary>
    internal sealed class LinearGradientBrush : upnquq
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearGradientBrush"/> class 
        /// with a gradient starting and ending point and starting and ending colors.
        /// </summary>
        public LinearGradientBrush(PdfSharp.Drawing.XPoint point1, PdfSharp.Drawing.XPoint point2, upnquf color1, upnquf color2)
        {
            this.startPoint = point1;
            this.endPoint = point2;
            this.startColor = color1;
            this.endColor = color2;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearGradientBrush"/> class.
        /// </summary>
        public LinearGradientBrush(PdfSharp.Drawing.XRect rect, upnquf color1, upnquf color2, PdfSharp.Drawing.XLinearGradientMode linearGradientMode)
        {
            if (!Enum.IsDefined(typeof(PdfSharp.Drawing.XLinearGradientMode), linearGradientMode))
                throw new InvalidEnumArgumentException(upnrhr.qvqupl("", 57785),
                    (int)linearGradientMode, typeof(PdfSharp.Drawing.XLinearGradientMode));
            
            if (rect.Width == 0.0 || rect.Height == 0.0)
                throw new ArgumentException(upnrhr.qvqupl("", 59660),
                    upnrhr.qvqupl("", 60819));

            this.flag = true;
            this.rect = rect;

            this.startColor = color1;
            this.endColor = color2;
            this.linearGradientMode = linearGradientMode;
        }

        /// <summary>
        /// Multiplies the current geometric transform of this brush with the 
        /// specified <see cref="PdfSharp.Drawing.XMatrix"/> structure.
        /// </summary>
        /// <param name="matrix">The matrix to multiply.</param>
        public void MultiplyTransform(PdfSharp.Drawing.XMatrix matrix)
        {
            this.transform.ngpkly(matrix);
        }

        /// <summary>
        /// Multiplies the current geometric transform of this brush with the 
        /// specified <see cref="PdfSharp.Drawing.XMatrix"/> structure in the specified order.
        /// </summary>
        /// <param name="matrix">The matrix to multiply.</param>
        /// <param name="order">A value that specifies in which order the matrices are applied.</param>
        public void MultiplyTransform(PdfSharp.Drawing.XMatrix matrix, upnqti order)
        {
            this.transform.ngpklv(matrix, order);
        }

        /// <summary>
        /// Resets the geometric transform of this <see cref="LinearGradientBrush"/>.
        /// </summary>
        public void ResetTransform()
        {
            this.transform = default(PdfSharp.Drawing.XMatrix);
        }

        /// <summary>
        /// Rotates the local geometric transform of this brush by the specified amount.
        /// </summary>
        /// <param name="angle">The angle of the rotation.</param>
        public void RotateTransform(double angle)
        {
            this.transform.ngpkmj(angle);
        }

        /// <summary>
        /// Rotates the local geometric transform of this brush by the specified amount in the 
        /// specified order.
        /// </summary>
        /// <param name="angle">The angle of the rotation.</param>
        /// <param name="matrixOrder">A value that specifies the order in which the rotation occurs.</param>
        public void RotateTransform(double angle, upnqti matrixOrder)
        {
            this.transform.ngpkma(angle, matrixOrder);
        }

        /// <summary>
        /// Scales the local geometric transform of this brush by the specified amounts.
        /// </summary>
        /// <param name="scaleX">The X axis scale factor.</param>
        /// <param name="scaleY">The Y axis scale factor.</param>
        public void ScaleTransform(double scaleX, double scaleY)
        {
            this.transform.ngpkmu(scaleX, scaleY);
        }

        /// <summary>
        /// Scales the local geometric transform of this brush by the specified amounts in the 
        /// specified order.
        /// </summary>
        /// <param name="scaleX">The X axis scale factor.</param>
        /// <param name="scaleY">The Y axis scale factor.</param>
        /// <param name="matrixOrder">A value that specifies the order in which the scale factors are applied.</param>
        public void ScaleTransform(double scaleX, double scaleY, upnqti matrixOrder)
        {
            this.transform.ngpkmn(scaleX, scaleY, matrixOrder);
        }

        /// <summary>
        /// Translates the local geometric transform of this brush by the specified dimensions.
        /// </summary>
        /// <param name="offsetX">The value of the translation in x.</param>
        /// <param name="offsetY">The value of the translation in y.</param>
        public void TranslateTransform(double offsetX, double offsetY)
        {
            this.transform.ngpknm(offsetX, offsetY);
        }

        /// <summary>
        /// Translates the local geometric transform of this brush by the specified dimensions in the 
        /// specified order.
        /// </summary>
        /// <param name="offsetX">The value of the translation in x.</param>
        /// <param name="offsetY">The value of the translation in y.</param>
        /// <param name="matrixOrder">A value that specifies the order in which the translation occurs.</param>
        public void TranslateTransform(double offsetX, double offsetY, upnqti matrixOrder)
        {
            this.transform.ngpknk(offsetX, offsetY, matrixOrder);
        }

        /// <summary>
        /// Gets or sets the local geometric transformation matrix of this Brush.
        /// </summary>
        public PdfSharp.Drawing.XMatrix Transform 
        {
            get { return this.transform; }
            set { this.transform = value; }
        }

        internal upnquf startColor;   // Start color.
        internal upnquf endColor;   // End color.
        internal PdfSharp.Drawing.XLinearGradientMode linearGradientMode;
        internal PdfSharp.Drawing.XMatrix transform;
        internal PdfSharp.Drawing.XPoint startPoint;  // Start point.
        internal PdfSharp.Drawing.XPoint endPoint;  // End point.
        internal PdfSharp.Drawing.XRect rect;
        internal bool flag;
    }
}
