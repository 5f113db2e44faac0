using System;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Extension methods for <see cref="orrbhy"/>
    /// </summary>
    internal static class ObjectStreamModeExtensions
    {
        /// <summary>
        /// Convert a <see cref="orrbhy"/> to a string
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static string ToOptionValue(this orrbhy mode)
        {
            // Any value outside the three known members throws rather than mapping to a default.
            return mode switch
            {
                orrbhy.skiicg => orrbkm.jcomod(16164),
                orrbhy.skiich => orrbkm.jcomod(16134),
                orrbhy.skiici => orrbkm.jcomod(16365),
                _ => throw new ArgumentOutOfRangeException(orrbkm.jcomod(16331), mode, orrbkm.jcomod(14419))
            };
        }

        /// <summary>
        /// Convert a string to a <see cref="orrbhy"/>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static orrbhy ParseObjectStreamMode(string? value) {
            // Null or empty input falls back to the default mode instead of throwing.
            if (string.IsNullOrEmpty(value)) {
                return orrbhy.skiicg; // Default value
            }

            if (value == orrbkm.jcomod(14360)) return orrbhy.skiicg; // Default value
            if (value == orrbkm.jcomod(14353)) return orrbhy.skiich;
            if (value == orrbkm.jcomod(14574)) return orrbhy.skiici;
            // Matching is exact and case-sensitive. Unknown text throws ArgumentException.
            throw new ArgumentException(orrbkm.jcomod(14566) + value + orrbkm.jcomod(14517), orrbkm.jcomod(14479));
        }
    }
}
