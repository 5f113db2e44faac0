using Obbenix.Fa.Client.Framework;

namespace Obbenix.Fa.Client.Framework.Common;

/// <summary>
/// A rule that can be checked and reports why it failed.
/// </summary>
public interface IBusinessRule
{
    /// <summary>
    /// Checks to see if a rule is broken
    /// </summary>
    bool IsBroken();

    /// <summary>
    /// Returns the broken rule message
    /// </summary>
    string Message { get; }
}
