/*
 * An ArrayList that records the element type it was created for, without enforcing that type on
 * Add.
 */
#region usings

using System;
using System.Collections;

#endregion

namespace IxtaVik {
    public class TzConfigArray : ArrayList {
        public readonly Type ArrayType;

        public TzConfigArray(Type arrayType) {
            ArrayType = arrayType;
        }

        public override string ToString() {
            // For example: Array: Type='System.String' Items: Count='2'.
            return "Array: Type='" + ArrayType + "' Items: Count='" + Count + "'";
        }
    }
}
