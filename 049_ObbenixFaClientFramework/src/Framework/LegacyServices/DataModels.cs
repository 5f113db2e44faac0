/*
 * Immutable positional records that carry account, budget, user and cost-center data; equality
 * compares every constructor value.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices
{
    public record Account(int Id, string Code, string Name, AccountType AccountType,
    decimal Balance,
    decimal BalanceFc,
    bool IsReceivablesAccount,
    bool IsPayablesAccount,
    bool IsInterestAccount);

    public record Budget(int Id, string Name, string Comment, bool IsDefault)
    {
        /// <summary>
        /// Expression-bodied, so each read builds a new Budget whose name is read from the
        /// localization resource at that moment.
        /// </summary>
        public static Budget NONE => new Budget(-1, ReportingLocalization.Budget_No_budget, "", false);
    }

    public record User(int UserId, string Login, string Name);

    public record CostCenter(int Id, string Code, string Name, string Comment, bool IsMethod);
}
