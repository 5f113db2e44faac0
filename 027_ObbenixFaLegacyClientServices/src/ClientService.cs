/*
 * Fetches the users by sending one user-read query through the shared manager. It throws
 * ApplicationException with the server's message on a failed status, and otherwise projects each
 * row of the reply's "UserAccount" table into a User made of id, login and name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Legacy.Client.Services;

public class ClientService : IClientService
{
    private readonly ObbenixManager _manager;

    internal ClientService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<IReadOnlyList<User>> GetUsers(CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_USR_READ_USER_QUERY);
        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);

        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));

        // If the reply has no "UserAccount" table, the indexer yields null and AsEnumerable
        // throws.
        return q.DS.Tables["UserAccount"]
            .AsEnumerable()
            .Select(dr => new User(
                (int)dr["userID"],
                (string)dr["login"],
                (string)dr["name"]))
            .ToList();
    }
}
