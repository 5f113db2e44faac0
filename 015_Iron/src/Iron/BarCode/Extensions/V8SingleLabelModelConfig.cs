/*
 * Supplies a fixed configuration for a 640 by 640, three-channel detection model of type V8Normal,
 * with five classes and a single pipe entry. All values go to the suwwyv base constructor. This
 * class adds none of its own. Equality, hashing and member printing forward to suwwyv once the
 * argument is narrowed to this type. xmaecg copies the instance through the protected copy
 * constructor.
 */
using SixLabors.ImageSharp;
using static Iron.BarCode.Extensions.suwwzg;
namespace Iron.BarCode.Extensions {
    using global::IronSoftware.DetectionScorer;
        //V8 Default
    internal class V8SingleLabelModelConfig
        : suwwyv
        , System.IEquatable<V8SingleLabelModelConfig>
    {
        /// <summary>
        /// Shares its anchors, strides and the thresholds 0.2, 0.25 and 0.45 with the other
        /// configs. Only the class count, input name and the one pipe entry at index 0 differ from
        /// the V8 default.
        /// </summary>
        public V8SingleLabelModelConfig()
            : base(
        inputWidth: 640,
        inputHeight: 640,
        inputChannels: 3,
        numClasses: 5,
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
        inputNames: new string[] { suwwyy.xhkjdk(34126) },
        configPropPipe: new System.Collections.Generic.List<suwwyn>()
        {
            new suwwyn(0, suwwyy.xhkjdk(34142)),
        },
        detectionModelType: DetectionModelType.V8Normal)
        { }
        /// <summary>
        /// Returns this exact type rather than the base type, so the value changes with each config
        /// class.
        /// </summary>
        protected override System.Type ykqcjr
        {
            get { return typeof(V8SingleLabelModelConfig); }
        }
        public override string ToString()
        {
            var printMembers =
            new System.Text.StringBuilder();
            // Two fixed pieces start the text before xmaecf may add more; a space follows only
            // when xmaecf returns true, and the brace always closes it.
            printMembers.Append(suwwyy.xhkjdk(33456));
            printMembers.Append(suwwyy.xhkjdk(33448));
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

        public static bool operator !=(V8SingleLabelModelConfig left, V8SingleLabelModelConfig right)
        {
            return !(left == right);
        }

        public static bool operator ==(V8SingleLabelModelConfig left, V8SingleLabelModelConfig right)
        {
            // True for the same reference or two nulls. A null left with a non-null right yields
            // false without calling Equals.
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
            return Equals(other as V8SingleLabelModelConfig);
        }

        /// <summary>
        /// Sealed so every comparison made through a suwwyv reference lands in the typed overload.
        /// Arguments of other types arrive there as null.
        /// </summary>
        public sealed override bool Equals(suwwyv other)
        { return this.Equals(other! as V8SingleLabelModelConfig); }

        public virtual bool Equals(V8SingleLabelModelConfig other)
        {
            return (object)this == (object)other
                || (base.Equals(other!));
        }

        /// <summary>
        /// Gives callers holding only a suwwyv a copy of the same concrete type.
        /// </summary>
        public override suwwyv xmaecg()
        { return new V8SingleLabelModelConfig(this); }

        protected V8SingleLabelModelConfig(V8SingleLabelModelConfig original)
            : base(original) { }
    }
}
