using System;
using DrabeRelCode;
using DrabeRelCode.Extensions;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;

namespace DrabeRelCode.Extensions
{
    abstract class wbbqcp : wbbqcu
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="wbbqcp"/> class.
        /// </summary>
        public wbbqcp(string text, PdfSharp.Drawing.XSize size, wbbqcz direction)
            : base(text, size, direction)
        {
            this.fcbtub = text;
            this.fcbtua = size;
            this.fcbttz = direction;
        }

        /// <summary>
        /// Tests generic constraints.
        /// </summary>
        internal virtual void nkwcxp(wbbqcq info)
        {
            // ighsbc passes string.Empty, which passes this null check. Its XSize.Empty size fails
            // the next check until a size is set.
            if (this.fcbtub == null)
                throw new InvalidOperationException(wbbqcr.xunein);
            if (this.fcbtua.IsEmpty)
                throw new InvalidOperationException(wbbqcr.xuneir);
        }

        protected internal abstract void wgnrqe(wbbqbg owner, wbbqar source, wbbqax format, PdfSharp.Drawing.XPoint position);

        /// <summary>
        /// Creates a bar code object with its standard options.
        /// </summary>
        public static wbbqcp ighsbc(PdfSharp.Drawing.BarCodes.CodeType codeType)
        {
            // These overloads all delegate to ighsbf, filling in XSize.Empty and wbbqcz.Undefined
            // where no value is given.
            return ighsbf(codeType, string.Empty, PdfSharp.Drawing.XSize.Empty, wbbqcz.Undefined);
        }

        /// <summary>
        /// Creates a bar code object with its standard options and the value to encode.
        /// </summary>
        public static wbbqcp ighsbd(PdfSharp.Drawing.BarCodes.CodeType codeType, string text)
        {
            return ighsbf(codeType, text, PdfSharp.Drawing.XSize.Empty, wbbqcz.Undefined);
        }

        /// <summary>
        /// Creates a bar code object with its standard options and the value to encode and the module size.
        /// </summary>
        public static wbbqcp ighsbe(PdfSharp.Drawing.BarCodes.CodeType codeType, string text, PdfSharp.Drawing.XSize size)
        {
            return ighsbf(codeType, text, size, wbbqcz.Undefined);
        }

        /// <summary>
        /// Creates a bar code object with its standard options and the value to encode, the module size and the text direction.
        /// </summary>
        public static wbbqcp ighsbf(PdfSharp.Drawing.BarCodes.CodeType codeType, string text, PdfSharp.Drawing.XSize size, wbbqcz direction)
        {
            // Only two code types are supported: 0 yields wbbqcs and the second value yields
            // wbbqct. Any other value throws InvalidEnumArgumentException carrying the value and
            // the enum type.
            if ((int)codeType == 0)
                return new wbbqcs(text, size, direction);

            if ((int)codeType == wbbqdx.ivdtqr(2))
                return new wbbqct(text, size, direction);

            throw new System.ComponentModel.InvalidEnumArgumentException(wbbqea.ivdtrb("\uE203\uE20E\uE207\uE212", 57891),
                (int) codeType, typeof(PdfSharp.Drawing.BarCodes.CodeType));
        }

        /// <summary>
        /// Plain backing-field properties. No range or consistency checks are made on assignment.
        /// </summary>
        public int nxyrdv
        {
            get { return this.count; }
            set { this.count = value; }
        }

        int count;

        public char nxyrdw
        {
            get { return this.primaryChar; }
            set { this.primaryChar = value; }
        }

        char primaryChar;

        public char nxyrdx
        {
            get { return this.secondaryChar; }
            set { this.secondaryChar = value; }
        }

        char secondaryChar;

        public wbbqdb nxyrdy
        {
            get { return this.alignment; }
            set { this.alignment = value; }
        }

        wbbqdb alignment;

        public virtual bool nxyrdz
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        bool enabled;

        public virtual double nxyrea
        {
            // This base getter returns the same constant on every call, and assigned values are
            // dropped. Derived types must override both accessors to keep a rate.
            get { return wbbqdx.ivdtqu(13); }
            set { /* default implementation ignores error rate */ }
        }
    }

    internal sealed class wbbqcq
    {
        /// <summary>
        /// Only four fields are set here. vfijdx, vfijea and vfijee start at 0 and vfijdz at the
        /// default XPoint until assigned.
        /// </summary>
        public wbbqcq(wbbqbg owner, wbbqar source, wbbqax format, PdfSharp.Drawing.XPoint position)
        {
            this.vfijec = owner;
            this.vfijdy = source;
            this.vfijeb = format;
            this.vfijed = position;
        }
        
        public double vfijdx;
        public wbbqar vfijdy;
        public PdfSharp.Drawing.XPoint vfijdz;
        public int vfijea;
        public wbbqax vfijeb;
        public wbbqbg vfijec;
        public PdfSharp.Drawing.XPoint vfijed;
        public double vfijee;
    }
}
