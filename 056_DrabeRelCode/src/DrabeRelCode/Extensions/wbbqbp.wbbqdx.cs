/*
 * Holds the settings for a linear gradient: two wbbqat colors, either a start and end point or a
 * rectangle with an XLinearGradientMode, and a transform matrix. The rectangle constructor checks
 * its arguments and sets gwpjjx to ivdtqr(2) != 0. The point constructor leaves gwpjjx at its
 * default of false. Each transform method forwards to a method on the gwpjjt field, and calling on
 * the field itself keeps the change in this object.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Reflection;

using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbqbp : wbbqbe
    {
        internal wbbqat gwpjjq;
        internal wbbqat gwpjjr;
        internal PdfSharp.Drawing.XLinearGradientMode gwpjjs;
        internal PdfSharp.Drawing.XMatrix gwpjjt;
        internal PdfSharp.Drawing.XPoint gwpjju;
        internal PdfSharp.Drawing.XPoint gwpjjv;
        internal PdfSharp.Drawing.XRect gwpjjw;
        internal bool gwpjjx;

        public wbbqbp(PdfSharp.Drawing.XPoint startPoint, PdfSharp.Drawing.XPoint endPoint, wbbqat color1, wbbqat color2)
        {
            gwpjju = startPoint;
            gwpjjr = color2;
            gwpjjv = endPoint;
            gwpjjq = color1;
        }

        public wbbqbp(PdfSharp.Drawing.XRect rect, wbbqat color1, wbbqat color2, PdfSharp.Drawing.XLinearGradientMode mode)
        {
            // Enum.IsDefined rejects integers cast to the enum that match no named member.
            if (!Enum.IsDefined(typeof(PdfSharp.Drawing.XLinearGradientMode), mode) ? true : false)
            {
                throw new InvalidEnumArgumentException(wbbqea.ivdtrb("", 59559), (int)mode, typeof(PdfSharp.Drawing.XLinearGradientMode));
            }
            // Rejects a rectangle whose width or height equals ivdtqu(13), with the message and
            // parameter name taken from wbbqea.ivdtrb.
            if (rect.Width == wbbqdx.ivdtqu(13) || rect.Height == wbbqdx.ivdtqu(13))
            {
                throw new ArgumentException(wbbqea.ivdtrb("", 63374), wbbqea.ivdtrb("", 62698));
            }

            gwpjjx = (wbbqdx.ivdtqr(2) != 0);
            gwpjjq = color1;
            gwpjjw = rect;
            gwpjjr = color2;
            gwpjjs = mode;
        }

        public void gktpgh(PdfSharp.Drawing.XMatrix matrix)
        {
            gwpjjt.qoueii(matrix);
        }

        public void gktpgi(PdfSharp.Drawing.XMatrix matrix, wbbpzw order)
        {
            gwpjjt.qoueif(matrix, order);
        }

        public void gktpgj()
        {
            // Resets the transform to the XMatrix default value, discarding every earlier change.
            gwpjjt = default(PdfSharp.Drawing.XMatrix);
        }

        public void gktpgk(double angle)
        {
            gwpjjt.qoueit(angle);
        }

        public void gktpgl(double angle, wbbpzw order)
        {
            gwpjjt.qoueik(angle, order);
        }

        public void gktpgm(double x, double y)
        {
            gwpjjt.qoueje(x, y);
        }

        public void gktpgn(double x, double y, wbbpzw order)
        {
            gwpjjt.qoueix(x, y, order);
        }

        public void gktpgo(double x, double y)
        {
            gwpjjt.qouejw(x, y);
        }

        public void gktpgp(double x, double y, wbbpzw order)
        {
            gwpjjt.qoueju(x, y, order);
        }

		/// <summary>
		/// Since XMatrix is a struct, the getter hands out a copy; a change only reaches gwpjjt
		/// through the setter or the methods above.
		/// </summary>
		public PdfSharp.Drawing.XMatrix bprkqx
        {
            get
            {
                return gwpjjt;
            }
            set
            {
                gwpjjt = value;
            }
        }
    }
	
}
