/*
 * Supplies a fixed configuration for a 1024 by 1024, three-channel detection model of type V5OBB,
 * with 186 classes. All values are hard-coded into the suwwyv base constructor. The class keeps no
 * fields. Printing, equality and hashing pass through to suwwyv after narrowing the argument type.
 * Copies come from xmaecg, which calls the protected copy constructor.
 */
using SixLabors.ImageSharp;
using static Iron.BarCode.Extensions.suwwzg;
namespace Iron.BarCode.Extensions {
    using global::IronSoftware.DetectionScorer;
        //V5 OBB Large
        // - All Isolated
        // - All RGB 
    internal class V5ObbLargeModelConfig
        : suwwyv
        , System.IEquatable<V5ObbLargeModelConfig>
    {
        /// <summary>
        /// Unlike the 640-pixel configs, this one passes three values for anchorsPerGridPoint (8,
        /// 16 and 32) instead of one. Its only pipe entry uses index 1 rather than 0.
        /// </summary>
        public V5ObbLargeModelConfig()
            : base(
        inputWidth: 1024,
        inputHeight: 1024,
        inputChannels: 3,
        numClasses: 186,
        anchorsPerGridPoint: new int[] { 8, 16, 32 },
        anchors: new int[][][] { 
            new int[][]{new int[] { 10, 13 },
                new int[] { 16, 30 },
                new int[] { 33, 23 }
            },
            new int[][]{new int[] { 30, 61 },
                new int[] { 62, 45 },
                new int[] { 59, 119 }
            },
            new int[][]{new int[] { 116, 90 },
                new int[] { 156, 198, },
                new int[] { 373, 326 }
            }
        },
        strides: new int[] { 80, 40, 20 },
        inputImageConditioningObjectConfidence: 0.2f,
        inputImageConditioningIOUThreshold: 0.25f,
        inputImageConditioningAccuracy: 0.45f,
        inputNames: new string[] { suwwyy.xhkjdk(34088) },
        configPropPipe: new System.Collections.Generic.List<suwwyn>()
        {
            new suwwyn(1, suwwyy.xhkjdk(34105)),
        },
        detectionModelType: DetectionModelType.V5OBB)
        { }
        protected override System.Type ykqcjr
        {
            get { return typeof(V5ObbLargeModelConfig); }
        }
        /// <summary>
        /// Builds the text from two fixed pieces, then whatever xmaecf appends to the same builder.
        /// A space is added when xmaecf returns true, and a closing brace always ends it.
        /// </summary>
        public override string ToString()
        {
            var printMembers =
            new System.Text.StringBuilder();
            printMembers.Append(suwwyy.xhkjdk(34074));
            printMembers.Append(suwwyy.xhkjdk(34161));
            if (xmaecf(printMembers))
            {
                printMembers.Append(' ');
            }
            printMembers.Append('}');
            return printMembers.ToString();
        }
        protected override bool xmaecf(System.Text.StringBuilder builder)
        {
            return base.xmaecf(builder);
        }

        public static bool operator !=(V5ObbLargeModelConfig left, V5ObbLargeModelConfig right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Short-circuit order matters. The reference test handles identical or both-null
        /// arguments, and the null test on left guards the Equals call.
        /// </summary>
        public static bool operator ==(V5ObbLargeModelConfig left, V5ObbLargeModelConfig right)
        {
            return ((object)left == (object)right) ||
                ((object)left != null &&
                (left.Equals(right)));
        }

        /// <summary>
        /// Defers to the base so the hash stays consistent with Equals, which also relies on
        /// base.Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The as cast turns any object that is not a V5ObbLargeModelConfig, or null, into null
        /// before the typed comparison.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as V5ObbLargeModelConfig);
        }

        public sealed override bool Equals(suwwyv other)
        { return this.Equals(other! as V5ObbLargeModelConfig); }

        public virtual bool Equals(V5ObbLargeModelConfig other)
        {
            return (object)this == (object)other
                || (base.Equals(other!));
        }

        public override suwwyv xmaecg()
        { return new V5ObbLargeModelConfig(this); }

        /// <summary>
        /// Protected, so outside code can only copy through xmaecg; the base constructor receives
        /// the original to copy from.
        /// </summary>
        protected V5ObbLargeModelConfig(V5ObbLargeModelConfig original)
            : base(original) { }
    }
}
