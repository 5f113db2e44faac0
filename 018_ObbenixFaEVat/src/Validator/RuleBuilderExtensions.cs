using FluentValidation;

namespace Obbenix.Fa.EVat.Validator;

/// <summary> A rule builder extensions. </summary>
/// <remarks> </remarks>
public static class RuleBuilderExtensions
{
    /// <summary> A FluentValidation.IRuleBuilder&lt;T,string&gt; extension method that tokens. </summary>
    /// <remarks> </remarks>
    /// <typeparam name="T"> Generic type parameter.</typeparam>
    /// <param name="ruleBuilder"> The ruleBuilder to act on.</param>
    /// <param name="maxLength"> The maximum length.</param>
    /// <returns> An IRuleBuilder&lt;T,string&gt;</returns>
    public static IRuleBuilder<T, string> Token<T>(this IRuleBuilder<T, string> ruleBuilder, int maxLength = 255)
    {
        // NotEmpty already rejects null, empty and whitespace, so MinimumLength(1) adds nothing;
        // longer than maxLength, 255 by default, fails.
        return ruleBuilder.NotEmpty().MinimumLength(1).MaximumLength(maxLength);
    }
}
