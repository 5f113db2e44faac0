/*
 * Business rule that is broken when a posting's account type differs from the expected account
 * type.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances.Rules;

using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

internal class PostingAccountTypeMustCorrespondRule : IBusinessRule
{
    public PostingAccountTypeMustCorrespondRule(
           AccountType accountType,
           AccountType postingAccountType)
    {
        _accountType = accountType;
        _postingAccountType = postingAccountType;
    }

    private AccountType _accountType;
    private AccountType _postingAccountType;

    public string Message => "Posting account type must correspond account type";

    /// <summary>
    /// The comparison is symmetric, so swapping the two constructor arguments gives the same
    /// result.
    /// </summary>
    public bool IsBroken() =>
        _accountType != _postingAccountType;
}
