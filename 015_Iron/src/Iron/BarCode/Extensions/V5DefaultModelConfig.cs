/*
 * Supplies a fixed configuration for a 640 by 640, three-channel detection model of type V5Normal,
 * with every value hard-coded into the call to the suwwyv base constructor. The class holds no
 * state of its own. Equality, hashing and member printing all defer to suwwyv, and the typed
 * overloads only narrow the argument first. xmaecg makes a copy through the protected copy
 * constructor.
 */
using SixLabors.ImageSharp;
using static Iron.BarCode.Extensions.suwwzg;
namespace Iron.BarCode.Extensions {
    using global::IronSoftware.DetectionScorer;
        //V5 Default
    internal class V5DefaultModelConfig
        : suwwyv
        , System.IEquatable<V5DefaultModelConfig>
    {
        /// <summary>
        /// Each stride divides the 640 input evenly (640/80 = 8, 640/40 = 16, 640/20 = 32). The
        /// three anchor groups, one for each of the three strides, hold three width-height pairs
        /// each. The single pipe entry pairs index 0 with one label.
        /// </summary>
        public V5DefaultModelConfig()
            : base(
        inputWidth: 640,
        inputHeight: 640,
        inputChannels: 3,
        numClasses: 6,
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
        inputNames: new string[] { suwwyy.xhkjdk(34134) },
        configPropPipe: new System.Collections.Generic.List<suwwyn>()
        {
            new suwwyn(0, suwwyy.xhkjdk(33447)),
        },
        detectionModelType: DetectionModelType.V5Normal)
        { }
        protected override System.Type ykqcjr
        {
            get { return typeof(V5DefaultModelConfig); }
        }
        public override string ToString()
        {
            var printMembers =
            new System.Text.StringBuilder();
            printMembers.Append(suwwyy.xhkjdk(33410));
            printMembers.Append(suwwyy.xhkjdk(33452));
            // A space is appended only when xmaecf returns true; either way the text ends with the
            // closing brace appended next.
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

        public static bool operator !=(V5DefaultModelConfig left, V5DefaultModelConfig right)
        {
            return !(left == right);
        }

        public static bool operator ==(V5DefaultModelConfig left, V5DefaultModelConfig right)
        {
            // Reference equality is true when both are null. If only left is null, the check stops
            // before Equals is called, so a null left never throws.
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
            return Equals(other as V5DefaultModelConfig);
        }

        /// <summary>
        /// Sealed, so subclasses cannot change how a suwwyv argument is compared. An argument of
        /// any other suwwyv type becomes null after the cast and reaches the typed overload as
        /// null.
        /// </summary>
        public sealed override bool Equals(suwwyv other)
        { return this.Equals(other! as V5DefaultModelConfig); }

        public virtual bool Equals(V5DefaultModelConfig other)
        {
            return (object)this == (object)other
                || (base.Equals(other!));
        }

        /// <summary>
        /// Declared as returning suwwyv so a caller holding only the base type can still get a copy
        /// of this exact class.
        /// </summary>
        public override suwwyv xmaecg()
        { return new V5DefaultModelConfig(this); }

        protected V5DefaultModelConfig(V5DefaultModelConfig original)
            : base(original) { }
    }
}
