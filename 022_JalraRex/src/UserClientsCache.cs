using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// The user-client rows of all databases (which user works in which client, with the user's
    /// settings there), kept in memory by the SQL helper. A row stands for one user (userLogin)
    /// in one client (clientGUID); refreshing a row replaces the one of that user and client.
    /// Guarded by TzSQLHelper.syncUserClientsCache; readers get copies.
    /// </summary>
    public class UserClientsCache : IEnumerable<TzDataRow>
    {
        private readonly List<TzDataRow> _rows = new();

        /// <summary>A copy of every row.</summary>
        public List<TzDataRow> UserClients
        {
            get
            {
                lock (TzSQLHelper.syncUserClientsCache)
                    return _rows.Select(r => new TzDataRow(r, false)).ToList();
            }
        }

        public IEnumerator<TzDataRow> GetEnumerator() => UserClients.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The rows of the user (login, ignoring case) in the client, or in all clients for an empty GUID; dbID limits them to one database.</summary>
        public List<TzDataRow> FindUserClients(string login, Guid clientGUID = default, string dbID = null)
        {
            return UserClients.Where(r => TzIxtaVikHelper.EqualNoCase(r[TzUserClientFrnFilter.userLogin].StringTrimValue, login, true)
                                          && (clientGUID == Guid.Empty || r[TzUserClientFrnFilter.clientGUID].GuidValue == clientGUID)
                                          && (dbID == null || TzIxtaVikHelper.EqualNoCase(r[TzUserClientFrnFilter.dbID].StringTrimValue, dbID, true)))
                              .ToList();
        }

        /// <summary>The row of the user in the client, or null.</summary>
        public TzDataRow FindUserClient(string login, Guid clientGUID) => clientGUID == Guid.Empty ? null : FindUserClients(login, clientGUID).FirstOrDefault();

        /// <summary>The logins of the users that work in the client.</summary>
        public List<string> FindUserLogins(Guid clientGUID)
        {
            return UserClients.Where(r => r[TzUserClientFrnFilter.clientGUID].GuidValue == clientGUID)
                              .Select(r => r[TzUserClientFrnFilter.userLogin].StringTrimValue)
                              .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>Puts the row in place of the row of its user and client (isDeleted: drops that row).</summary>
        public void Refresh(DataRow row, bool isDeleted = false)
        {
            var tzRow = row as TzDataRow ?? new TzDataRow(row);
            lock (TzSQLHelper.syncUserClientsCache)
            {
                _rows.RemoveAll(r => SameUserClient(r, tzRow));
                if (!isDeleted)
                    _rows.Add(new TzDataRow(tzRow, false));
            }
        }

        /// <summary>Refreshes every row of the table (isDeleted: drops them).</summary>
        public void Refresh(DataTable table, bool isDeleted = false)
        {
            foreach (DataRow row in table.Rows)
                Refresh(row, isDeleted);
        }

        public void Refresh(IEnumerable<TzDataRow> rows)
        {
            foreach (TzDataRow row in rows)
                Refresh(row);
        }

        /// <summary>Drops the rows of the users and clients of these rows.</summary>
        public void Delete(IEnumerable<TzDataRow> rows)
        {
            foreach (TzDataRow row in rows)
                Refresh(row, true);
        }

        /// <summary>Drops every row of the client.</summary>
        public void Delete(Guid clientGUID)
        {
            lock (TzSQLHelper.syncUserClientsCache)
                _rows.RemoveAll(r => r[TzUserClientFrnFilter.clientGUID].GuidValue == clientGUID);
        }

        private static bool SameUserClient(TzDataRow a, TzDataRow b)
        {
            return a[TzUserClientFrnFilter.clientGUID].GuidValue == b[TzUserClientFrnFilter.clientGUID].GuidValue
                   && TzIxtaVikHelper.EqualNoCase(a[TzUserClientFrnFilter.userLogin].StringTrimValue, b[TzUserClientFrnFilter.userLogin].StringTrimValue, true);
        }
    }
}
