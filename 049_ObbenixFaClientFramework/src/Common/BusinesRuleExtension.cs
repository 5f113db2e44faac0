/*
 * Turns a business rule into a guard: checking a broken rule throws
 * BusinessRuleValidationException carrying that rule.
 */
using Obbenix.Fa.Client.Framework.Common.Exceptions;

namespace Obbenix.Fa.Client.Framework.Common;

public static class BusinesRuleExtension
{
    /// <exception cref="BusinessRuleValidationException"></exception>
    public static void Check(this IBusinessRule rule)
    {
        if (rule.IsBroken())
        {
            throw new BusinessRuleValidationException(rule);
        }
    }

}
