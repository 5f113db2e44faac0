/*
 * Pairs FilterSettings with a filter whose processors are created on demand.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class FilterRegistration : FilterRegistrationBase<FilterSettings>, IFilterRegistration
    {
        /// <summary>
        /// Returns a new processor on every call, with no instance cached here.
        /// </summary>
        public IFilterProcessor CreateProcessor()
        {
            return new FilterProcessor();
        }
    }
}
