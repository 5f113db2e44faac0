/*
 * Supplies a fixed configuration for a 640 by 640, three-channel detection model of type V8Normal,
 * with all values hard-coded into the suwwyv base constructor. It differs from the V5 default
 * mainly in its class count and its four-entry pipe. In that pipe, each entry pairs an index and
 * label with a drawing colour. There are no fields here. Printing, equality and hashing defer to
 * suwwyv, and xmaecg returns a copy built by the protected copy constructor.
 */
using SixLabors.ImageSharp;
using static Iron.BarCode.Extensions.suwwzg;
namespace Iron.BarCode.Extensions {
    using global::IronSoftware.DetectionScorer;
        //V8 Default
    internal class V8DefaultModelConfig
        : suwwyv
        , System.IEquatable<V8DefaultModelConfig>
    {
        /// <summary>
        /// The anchor and stride tables match the V5 configs exactly. With a 640 input, the strides
        /// 80, 40 and 20 give 8, 16 and 32 cells per side.
        /// </summary>
        public V8DefaultModelConfig()
            : base(
        inputWidth: 640,
        inputHeight: 640,
        inputChannels: 3,
        numClasses: 8,
        anchorsPerGridPoint: new int[] { 32 },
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
        inputNames: new string[] { suwwyy.xhkjdk(34097) },
        configPropPipe: new System.Collections.Generic.List<suwwyn>()
        {
            new suwwyn(0, suwwyy.xhkjdk(34050), Color.Yellow),
            new suwwyn(1, suwwyy.xhkjdk(34063), Color.Blue),
            new suwwyn(2, suwwyy.xhkjdk(34064), Color.Red),
            new suwwyn(3, suwwyy.xhkjdk(34152), Color.Green),
        },
        detectionModelType: DetectionModelType.V8Normal)
        { }
        protected override System.Type ykqcjr
        {
            get { return typeof(V8DefaultModelConfig); }
        }
        /// <summary>
        /// The result is two fixed pieces, then whatever xmaecf adds, an optional space when xmaecf
        /// returns true, and a final closing brace.
        /// </summary>
        public override string ToString()
        {
            var printMembers =
            new System.Text.StringBuilder();
            printMembers.Append(suwwyy.xhkjdk(34165));
            printMembers.Append(suwwyy.xhkjdk(34122));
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

        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree, including when either
        /// side is null.
        /// </summary>
        public static bool operator !=(V8DefaultModelConfig left, V8DefaultModelConfig right)
        {
            return !(left == right);
        }

        public static bool operator ==(V8DefaultModelConfig left, V8DefaultModelConfig right)
        {
            return ((object)left == (object)right) ||
                ((object)left != null &&
                (left.Equals(right)));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object other)
        {
            return Equals(other as V8DefaultModelConfig);
        }

        public sealed override bool Equals(suwwyv other)
        { return this.Equals(other! as V8DefaultModelConfig); }

        /// <summary>
        /// Same reference, or the base comparison, counts as equal. A null other is passed on to
        /// base.Equals unchanged.
        /// </summary>
        public virtual bool Equals(V8DefaultModelConfig other)
        {
            return (object)this == (object)other
                || (base.Equals(other!));
        }

        /// <summary>
        /// Copying goes through the protected constructor, so the copy has this exact runtime type.
        /// </summary>
        public override suwwyv xmaecg()
        { return new V8DefaultModelConfig(this); }

        protected V8DefaultModelConfig(V8DefaultModelConfig original)
            : base(original) { }
    }
}
