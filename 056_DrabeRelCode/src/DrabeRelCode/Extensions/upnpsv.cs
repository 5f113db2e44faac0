using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>Represents a colour by a luma component and two chroma components, where the luma is in the range [0,1] instead of [0,255].</summary>
    internal sealed class upnpsv
    {
        /// <summary>Index of the first colour component</summary>
        public const short uecjek = 0;

        /// <summary>Index of the second colour component</summary>
        public const short uecjel = 1;

        /// <summary>Index of the third colour component</summary>
        public const short uecjem = 2;

        /// <summary>Creates a new empty <see cref="upnpsv"/>.</summary>
        public upnpsv() { }

        /// <summary>Creates a new <see cref="upnpsv"/> with the given luma and chroma components.</summary>
        /// <param name="lightness">Luma, clamped to [0, 1]</param>
        /// <param name="a">First chroma component, clamped to its valid range</param>
        /// <param name="b">Second chroma component, clamped to its valid range</param>
        public upnpsv(float lightness, float a, float b)
        {
            // L is clamped to [0,1]; A and B are clamped between the same two bounds.
            L = Math.Max(0f, Math.Min(1f, lightness));
            A = Math.Max(upnrho.qvqupd(54), Math.Min(upnrho.qvqupd(3), a));
            B = Math.Max(upnrho.qvqupd(54), Math.Min(upnrho.qvqupd(3), b));
        }

        /// <summary>Converts the RGB colour to a luma/chroma colour.</summary>
        /// <param name="c">The colour to convert</param>
        /// <returns>A new <see cref="upnpsv"/> instance with L, A and B values set.</returns>
        public static upnpsv ogahwt(upnpst c)
        {
            var cieLab = new upnpsv();
            ogahws(c, cieLab);
            return cieLab;
        }

        /// <summary>Convert RGB color to luma/chroma.</summary>
        /// <param name="c">The colour to convert</param>
        /// <param name="cieLab">The luma/chroma colour to be set</param>
        public static void ogahws(upnpst c, upnpsv cieLab)
        {
            // Channels are scaled from [0,255] to [0,1]; for example, 51 becomes 0.2.
            var r = c.gbwtll / 255f;
            var g = c.gbwtlm / 255f;
            var b = c.gbwtln / 255f;

            // These results are not clamped, unlike in the constructor, so fields set here can
            // fall outside the ranges the constructor enforces.
            cieLab.L = (float)(upnrho.qvqupe(73) * r + upnrho.qvqupe(74) * g + upnrho.qvqupe(75) * b);
            cieLab.A = (float)(upnrho.qvqupe(76) * r - upnrho.qvqupe(77) * g + 0.5 * b);
            cieLab.B = (float)(0.5 * r - upnrho.qvqupe(78) * g - upnrho.qvqupe(79) * b);
        }

        /// <summary>Converts this luma/chroma colour to an RGB colour.</summary>
        /// <returns>A new <see cref="upnpst"/> instance with the red, green, and blue values set.</returns>
        public upnpst ogahwv()
        {
            var c = new upnpst();
            ogahwu(this, c);
            return c;
        }

        /// <summary>Converts the luma/chroma colour to an RGB colour.</summary>
        /// <param name="cieLab">The colour to convert</param>
        /// <param name="c">The RGB colour to be set</param>
        public static void ogahwu(upnpsv cieLab, upnpst c)
        {
            // Each channel is clamped to [0,1] before scaling, so the byte casts below always get
            // a value in [0,255]; out-of-range combinations stop at 0 or 1.
            var r = Math.Max(0f, Math.Min(1f, (float)(cieLab.L + upnrho.qvqupe(13) * cieLab.A + upnrho.qvqupe(80) * cieLab.B)));
            var g = Math.Max(0f, Math.Min(1f, (float)(cieLab.L - upnrho.qvqupe(81) * cieLab.A - upnrho.qvqupe(82) * cieLab.B)));
            // The coefficient applied to A in the first channel is applied to B here.
            var b = Math.Max(0f, Math.Min(1f, (float)(cieLab.L + upnrho.qvqupe(83) * cieLab.A + upnrho.qvqupe(13) * cieLab.B)));

            // The cast truncates: 0.5 gives 127, not 128, and only exactly 1 gives 255.
            c.gbwtll = (byte)(r * 255f);
            c.gbwtlm = (byte)(g * 255f);
            c.gbwtln = (byte)(b * 255f);
            // Set to 255 whatever the input colour.
            c.gbwtlo = 255;
        }

        /// <summary>Luma component in the range [0, 1]</summary>
        public float L;

        /// <summary>First chroma component</summary>
        public float A;
        
        /// <summary>Second chroma component</summary>
        public float B;
    }
}
