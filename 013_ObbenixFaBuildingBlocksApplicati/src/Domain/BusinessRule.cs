/*
 * Business rules report whether they are broken and give a message. Check throws
 * BusinessRuleValidationException carrying the rule when it is broken.
 */
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Fa.BuildingBlocks.Application.Domain;

/// <summary>
/// Business rule
/// </summary>
public interface IBusinessRule
{
    bool IsBroken();
    string Message { get; }
}

public static class BusinesRuleExtension
{
    public static void Check(this IBusinessRule rule)
    {
        if (rule.IsBroken())
        {
            throw new BusinessRuleValidationException(rule);
        }
    }
}
