/*
 * Exposes three shared, read-only wcrkjz values as static fields on a sealed holder class.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class DefaultFilters
    {
        public static readonly wcrkjz FirstFilter;

        public static readonly wcrkjz SecondFilter;

        public static readonly wcrkjz ThirdFilter;
    }
}
