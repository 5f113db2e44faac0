/*
 * Holds one static upnotm instance that all callers share.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class SharedTextValue
    {
        /// <summary>
        /// Created once when the class is first used, from upnrhr.qvqupl's result.
        /// </summary>
        public static readonly upnotm OrdinalCasing = new upnotm(upnrhr.qvqupl("", 61942));
    }
}
