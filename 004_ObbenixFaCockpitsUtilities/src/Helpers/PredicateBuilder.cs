/*
 * Combines boolean expression trees step by step so that filters can be built up in stages.
 */
using System.Linq.Expressions;

namespace Obbenix.Fa.Cockpits.Utilities.Helpers;

public static class PredicateBuilder
{
    /// <summary>
    /// These give neutral starting points: True for a chain of And calls and False for a chain of
    /// Or calls, since true AND x and false OR x both reduce to x.
    /// </summary>
    public static Expression<Func<T, bool>> True<T>() { return f => true; }
    public static Expression<Func<T, bool>> False<T>() { return f => false; }

    public static Expression<Func<T, bool>> Or<T>(
        this Expression<Func<T, bool>> expr1,
        Expression<Func<T, bool>> expr2)
    {
        // expr2 is wrapped in an Invoke node over expr1's parameters. Both halves then share one
        // parameter without rewriting expr2's body.
        var invokedExpr = Expression.Invoke(expr2, expr1.Parameters);
        return Expression.Lambda<Func<T, bool>>
            (Expression.OrElse(expr1.Body, invokedExpr), expr1.Parameters);
    }

    public static Expression<Func<T, bool>> And<T>(
        this Expression<Func<T, bool>> expr1,
        Expression<Func<T, bool>> expr2)
    {
        // Same approach as Or, but joined with short-circuit AndAlso.
        var invokedExpr = Expression.Invoke(expr2, expr1.Parameters);
        return Expression.Lambda<Func<T, bool>>
            (Expression.AndAlso(expr1.Body, invokedExpr), expr1.Parameters);
    }
}
