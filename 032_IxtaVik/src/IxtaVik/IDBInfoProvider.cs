/*
 * Finds a client's database manager or numeric ID from the client's Guid.
 */
using System;

namespace IxtaVik
{
    public interface IDBInfoProvider
    {
        TzCommandError GetDBMByClientGuid(Guid clientGuid, out IDBManager dbm);
        int GetClientIDByGuid(Guid clientGuid);
    }
}
