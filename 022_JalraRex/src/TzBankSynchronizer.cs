using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// Brings a client's banks in line with the bank master table (the "Bank" table of a
    /// SynchronizeBankFile request): banks are matched by clearing number; a bank the client lacks
    /// is added, a bank whose data differ is updated, an unchanged bank is left alone. The master's
    /// columns that the client's bank table holds are compared and written (never its ID or client).
    /// </summary>
    public class TzBankSynchronizer
    {
        public const string BankTableName = "Bank";

        private static readonly string KeyColumn = TzAttributProvider.GetName(TzBankFilter.F_BA_CLEARING_NO);
        private static readonly string[] OwnColumns = { TzAttributProvider.GetName(TzBankFilter.F_BA_ID), TzAttributProvider.GetName(TzBankFilter.F_BA_CLIENTID) };

        private readonly TzNetClient TZ_CI;
        private readonly DataTable banks;

        public TzBankSynchronizer(TzNetClient TZ_CI, DataTable banks)
        {
            this.TZ_CI = TZ_CI;
            this.banks = banks;
        }

        /// <summary>The bank master table of a request: its "Bank" table, which must hold the clearing numbers.</summary>
        public static TzCommandError GetBankTable(DataSet ds, out DataTable table)
        {
            table = ds?.Tables[BankTableName];
            if (table == null)
                return TzCommandError.InvalidDataSetTableName;
            return table.Columns.Contains(KeyColumn) ? TzCommandError.NoError : TzCommandError.InvalidDataSetFieldName;
        }

        /// <summary>Synchronizes the banks of the client (its ID) in the session's current database.</summary>
        public TzCommandError Synchronize(int clientID)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Bank);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzBankFilter.F_BA_CLIENTID, TzSQLOperator.Equal, clientID, true);
            TzCommandError err = dbm.dbSelect(out DataTable existing);
            if (err != TzCommandError.NoError)
                return err;

            List<string> compared = ComparedColumns(existing);
            var (added, updated) = Match(existing);
            foreach (DataRow bank in added)
            {
                dbm.Table = TzTable.Bank;
                foreach (string column in compared.Append(KeyColumn))
                    dbm.DataRow[column].Value = bank[column];
                dbm.DataRow[TzBankFilter.F_BA_CLIENTID].Value = clientID;
                if ((err = dbm.dbInsert()) != TzCommandError.NoError)
                    return err;
            }
            foreach (DataRow row in updated)
            {
                dbm.Table = TzTable.Bank;
                TzFilter fields = dbm.UpdFlt.Empty;
                foreach (string column in compared)
                {
                    dbm.DataRow[column].Value = row[column];
                    fields |= Enum.Parse<TzBankFilter>(column, true);
                }
                dbm.UpdFlt = fields;
                dbm.Criteria.Add(TzBankFilter.F_BA_ID, TzSQLOperator.Equal, row[OwnColumns[0]], true);
                if ((err = dbm.dbUpdate()) != TzCommandError.NoError)
                    return err;
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Matches the master banks with the client's banks (existing, changed in place): the master
        /// rows whose clearing number the client lacks (to add, each number once) and the client's
        /// rows that took other values from the master (to update). Rows without a clearing number
        /// are not matched; of a number the client holds twice, the first row is kept up to date.
        /// </summary>
        public (List<DataRow> added, List<DataRow> updated) Match(DataTable existing)
        {
            List<string> compared = ComparedColumns(existing);
            var byNumber = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in existing.Rows)
                byNumber.TryAdd(Text(row[KeyColumn]), row);

            var added = new List<DataRow>();
            var updated = new List<DataRow>();
            var newNumbers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow bank in banks.Rows)
            {
                string number = Text(bank[KeyColumn]);
                if (number.Length == 0)
                    continue;
                if (!byNumber.TryGetValue(number, out DataRow row))
                {
                    if (newNumbers.Add(number))
                        added.Add(bank);
                    continue;
                }
                bool changed = false;
                foreach (string column in compared.Where(c => Text(row[c]) != Text(bank[c])))
                {
                    row[column] = bank[column];
                    changed = true;
                }
                if (changed && !updated.Contains(row))
                    updated.Add(row);
            }
            return (added, updated);
        }

        private List<string> ComparedColumns(DataTable existing) =>
            banks.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                .Where(c => existing.Columns.Contains(c) && c != KeyColumn && !OwnColumns.Contains(c)).ToList();

        private static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim() ?? string.Empty;
    }
}
