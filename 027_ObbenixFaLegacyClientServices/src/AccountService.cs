/*
 * Loads the account list from the legacy back end. It sends one account-tree read query through
 * the shared manager and throws ApplicationException with the server's message when the reply
 * status is not OK. Otherwise it turns each row of the reply's "Account" table into an Account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Legacy.Client.Services.Helpers;

namespace Obbenix.Fa.Legacy.Client.Services;

public class AccountService : Obbenix.Fa.Client.Framework.Framework.LegacyServices.IAccountService
{
    private readonly ObbenixManager _manager;

    internal AccountService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<IReadOnlyList<Account>> GetAll(CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_ACC_USR_READ_ACCOUNT_TREE_QUERY);
        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);
        
        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));
        
        // The columns use direct casts, so a DBNull or a mistyped column throws
        // InvalidCastException. The children flag is true whenever GetSafeValue returns anything
        // other than -1, the default value passed to it.
        return q.DS.Tables["Account"]
            .AsEnumerable()
            .Select(dr => new Account(
                (int)dr["accountID"],
                (string)dr["code"],
                (string)dr["name"],
                (AccountType)dr["accTypeFID"],
                (decimal)dr["balance"],
                (decimal)dr["balanceFC"],
                (bool)dr["isReceivablesAccount"],
                (bool)dr["isPayablesAccount"],
                DataRowHelper.GetSafeValue<int>(dr, TzAccountFrnFilter.HasChildren, -1) != -1))
            .ToList();
    }
}
