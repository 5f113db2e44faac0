/*
 * Exception for a broken business rule; the rule's Message becomes both Message and Details, and
 * ToString puts the rule's full type name before it.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class BusinessRuleValidationException(IBusinessRule brokenRule) : ObbenixBaseException(brokenRule.Message)
{
    public IBusinessRule BrokenRule { get; } = brokenRule;
    public string Details { get; } = brokenRule.Message;

    public override string ToString()
    {
        return $"{BrokenRule.GetType().FullName}: {BrokenRule.Message}";
    }
}
