/*
 * Defines an abstract barcode base with a factory that maps a PdfSharp CodeType to a concrete
 * subclass, and a holder for drawing parameters. Subclasses render through the abstract wscmfb.
 * tymrtg throws InvalidOperationException when the text is null or the size is empty. The three
 * shorter factory methods forward to tymrte, filling in empty text, XSize.Empty or a default kind.
 */
using System;
using System.ComponentModel;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;

namespace DrabeRelCode.Extensions
{
    abstract class kytdjd : kytdji
    {
        int count;

        char firstChar;

        char lastChar;

        kytdjp location;

        bool enabled;

        /// <summary>
        /// Implemented by each concrete subclass to draw on the target with the given style, layout
        /// and position.
        /// </summary>
        protected internal abstract void wscmfb(kytdhu target, kytdhf style, kytdhl layout, XPoint position);

        public kytdjd(string text, XSize size, kytdjn kind) : base(text, size, kind)
        {
            seqaaw = text;
            seqaav = size;
            seqaau = kind;
        }
                
        internal virtual void tymrtg(kytdje info)
        {
            if(seqaaw == null)
            {
                throw new InvalidOperationException(kytdjf.jqlkuh);
            }

            if(seqaav.IsEmpty)
            {
                throw new InvalidOperationException(kytdjf.jqlkul);
            }
        }

        public static kytdjd tymrtb(CodeType type)
        {
            // Passes empty text and an empty size, so tymrtg would reject this instance until a
            // size is set.
            return tymrte(type, string.Empty, XSize.Empty, (kytdjn)kytdkl.bpqynq(3));
        }

        public static kytdjd tymrtc(CodeType type, string text)
        {
            return tymrte(type, text, XSize.Empty, (kytdjn)kytdkl.bpqynq(3));
        }

        public static kytdjd tymrtd(CodeType type, string text, XSize size)
        {
            return tymrte(type, text, size, (kytdjn)kytdkl.bpqynq(3));
        }

        public static kytdjd tymrte(CodeType type, string text, XSize size, kytdjn kind)
        {
            // Code2of5Interleaved creates a kytdjg and one other numeric code type creates a
            // kytdjh. Any other type throws InvalidEnumArgumentException with the rejected value.
            if(type == CodeType.Code2of5Interleaved)
            {
                return new kytdjg(text, size, kind);
            }

            if((int)type == kytdkl.bpqynq(2))
            {
                return new kytdjh(text, size, kind);
            }

            throw new InvalidEnumArgumentException(kytdko.bpqyoa("\uF42A\uF427\uF42E\uF43B", 62494), (int)type, typeof(CodeType));
        }

        public int yhuwsj
        {
            get => count;
            set => count = value;
        }

        public char yhuwsk
        {
            get => firstChar;
            set => firstChar = value;
        }

        public char yhuwsl
        {
            get => lastChar;
            set => lastChar = value;
        }

        public kytdjp yhuwsm
        {
            get => location;
            set => location = value;
        }

        public virtual bool yhuwsn
        {
            get => enabled;
            set => enabled = value;
        }

        public virtual double yhuwso
        {
            // Returns a fixed value and ignores assignments unless a subclass overrides this
            // property.
            get => kytdkl.bpqynt(7);
            set {}
        }
    }

    /// <summary>
    /// The constructor fills only the target, style, layout and position fields, and the remaining
    /// fields keep their defaults.
    /// </summary>
    sealed class kytdje
    {
        public double oxhwez;

        public kytdhf oxhwfa;

        public XPoint oxhwfb;

        public int oxhwfc;

        public kytdhl oxhwfd;

        public kytdhu oxhwfe;

        public XPoint oxhwff;

        public double oxhwfg;

        public kytdje(kytdhu target, kytdhf style, kytdhl layout, XPoint position)
        {
            oxhwfe = target;
            oxhwfa = style;
            oxhwfd = layout;
            oxhwff = position;
        }
    }
}
