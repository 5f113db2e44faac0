namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// This is an implementation of IResultSubregionExtractor.
    /// </summary>
    internal sealed class RegexNamedCaptureGroupExtractor : IResultSubRegionExtractor
    {
        /// <summary>
        /// The regular expression string.
        /// </summary>
        internal string RegexString;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="regexString"></param>
        public RegexNamedCaptureGroupExtractor(string regexString)
        {
            RegexString = regexString;
        }
    }
}
