/*
 * Copies budget amounts from a template budget into a target budget with one SQL UPDATE run
 * through the database command manager built on the given client. Each period row of the target
 * budget is matched to a template row by month, account and cost center, and the amount is copied
 * only when the year difference between the two periods equals the given offset.
 */
using IxtaVik;
using TZ_NET_CS;

namespace JalraRex.SqlQueries
{
    internal class BudgetPeriods
    {
        internal static TzCommandError UpdateAmountFromTemplate (TzNetClient TZ_CI, int intBudgetFID, int intTemplateFID, int dateDiff)
        {
            // IsNull keeps a row's current amount when no template row matches. For example, with
            // dateDiff 1, a March 2023 template row fills the March 2024 row for the same account
            // and cost center.
            var commandManager = new TzDBManager(TZ_CI)
            {
                CommandText = " UPDATE BudgetPeriod SET amount = " +
                                                        "IsNull((SELECT Template.amount" +
                                                                " FROM BudgetPeriod Template" +
                                                                " WHERE Template.budgetFID = @templateFID AND " +
                                                                            " DatePart(month,Template.periodDate) = DatePart(month, BudgetPeriod.periodDate)" +
                                                                            " AND BudgetPeriod.accountFID = Template.accountFID" +
                            " AND BudgetPeriod.costCenterFID = Template.costCenterFID" +
                                                                            " AND DateDiff(year,Template.periodDate,BudgetPeriod.periodDate) = @budgetDateDiff ) , BudgetPeriod.amount)" +
                                                        " WHERE budgetFID = @budgetFID"
            };

            // All three values are bound as named parameters, so the order they are added in does
            // not matter.
            commandManager.CommandParameters.AddWithValue("@templateFID", intTemplateFID);
            commandManager.CommandParameters.AddWithValue("@budgetDateDiff", dateDiff);
            commandManager.CommandParameters.AddWithValue("@budgetFID", intBudgetFID);
            return commandManager.dbExec();
        }
    }
}
