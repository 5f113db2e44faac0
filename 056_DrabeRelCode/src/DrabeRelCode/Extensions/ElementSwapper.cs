/*
 * Swaps two entries of a wbbpew array in place when switched on; the flag is set once in the
 * constructor, so a given instance either always or never changes the arrays passed to Apply.
 */
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;
using ZXing.Datamatrix;
using ZXing;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using OpenCvSharp;
using System.Xml.Linq;
using ZXing.Common;
using ZXing.Aztec;
using ZXing.MaxiCode;
using ZXing.OneD;
using ZXing.PDF417;
using ZXing.Datamatrix.Encoder;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using ZXing.OneD.RSS.Expanded;
using ZXing.OneD.RSS;
using ZXing.QrCode.Encoder;
using Tesseract;
using ZXing.Rendering;
using ZXing.Client.Result;
using System.Numerics;
using OpenCvSharp.ML;
using ZXing.Aztec.Encoder;
using ZXing.Aztec.Internal;
using System.Web;
using IronSoftware;
using Tesseract.Interop;
using ZXing.Common.ReedSolomon;

namespace DrabeRelCode.Extensions
{
    internal sealed class ElementSwapper
    {
        public ElementSwapper(bool enabled)
        {
            this.enabled = enabled;
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
        }

        public void Apply(wbbpew[] elements)
        {
            // Null, disabled or too-short input is returned untouched; the length bound comes from
            // wbbqdx.ivdtqr(20), as do both positions below.
            if (!enabled || elements == null || elements.Length < wbbqdx.ivdtqr(20))
            {
                return;
            }

            // The first entry is held aside before its slot is overwritten so it isn't lost;
            // callers see the change in the same array they passed in.
            wbbpew first = elements[wbbqdx.ivdtqr(3)];
            elements[wbbqdx.ivdtqr(3)] = elements[wbbqdx.ivdtqr(9)];
            elements[wbbqdx.ivdtqr(9)] = first;
        }

        private readonly bool enabled;
    }
}
