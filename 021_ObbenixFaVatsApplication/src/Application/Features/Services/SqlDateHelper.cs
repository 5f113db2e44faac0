/*
 * Clamps a DateOnly into the range that SQL Server's datetime type accepts, so 0001-01-01 becomes
 * 1753-01-01; in-range dates come back unchanged.
 */
using System.Data.SqlTypes;

namespace Obbenix.Fa.Vats.Application.Application.Features.Services;

internal static class SqlDateHelper
{
    public static DateOnly ToSqlSafeDateTime(this DateOnly date)
    {
        var min = SqlDateTime.MinValue.Value;
        var max = SqlDateTime.MaxValue.Value;

        var value = date.ToDateTime(TimeOnly.MinValue);

        if (value < min)
            return DateOnly.FromDateTime(min);

        if (value > max)
            return DateOnly.FromDateTime(max);

        return DateOnly.FromDateTime(value);
    }
}
