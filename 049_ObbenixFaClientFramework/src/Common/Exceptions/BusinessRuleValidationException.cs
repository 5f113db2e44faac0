/*
 * Wraps a failed business rule in an exception whose message and Details both come from the rule's
 * Message.
 */
namespace Obbenix.Fa.Client.Framework.Common.Exceptions;

public class BusinessRuleValidationException(IBusinessRule brokenRule)
	: System.Exception(brokenRule.Message)
{
	public IBusinessRule BrokenRule { get; } = brokenRule;

	public string Details { get; } = brokenRule.Message;

	public override string ToString()
	{
		// Prefixes the message with the rule's full type name, so the text shows which rule
		// failed.
		return BrokenRule.GetType().FullName + ": " + BrokenRule.Message;
	}
}
