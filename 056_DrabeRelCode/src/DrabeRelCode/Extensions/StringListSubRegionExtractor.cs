using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// This is an implementation of IResultSubregionExtractor.
    /// </summary>
    internal sealed class StringListSubRegionExtractor : IResultSubRegionExtractor
    {
        /// <summary>
        /// The list of values.
        /// </summary>
        internal List<string> Values;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="values"></param>
        public StringListSubRegionExtractor(List<string> values)
        {
            Values = values;
        }
    }
}
