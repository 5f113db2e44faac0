using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;
using IxtaVik.Types.DTO;

namespace JalraRex
{
    /// <summary>
    /// The parties of a client (customers and suppliers alike): a Party row with its persons, its
    /// debtor and creditor rows (the party in the role of customer or supplier), its pay methods
    /// and its products.
    /// </summary>
    internal static class OnPartyCommon
    {
        /// <summary>GetPartyList: the client's parties as the party data view shows them (of the view's role filter).</summary>
        internal static TzCommandError GetPartyDetail(TzNetClient TZ_CI)
        {
            TzDBDataViewManager dwm = null;
            // Only the client's own parties are asked for. The Party data view then shapes the
            // query and reads it into one table, which is the single output table.
            TzCommandError err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.Party, ref dwm);
            if (err != TzCommandError.NoError)
                return err;
            TzDBManager dbm = new TzDBManager(TZ_CI, false);
            dbm.SetTable(TzTable.Party);
            dbm.AddCriteria(TzPartyFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            // On any error the method returns before a table is added, so the caller gets either
            // the full view table or none.
            err = dwm.FillDBManager(dbm, true);
            if (err != TzCommandError.NoError)
                return err;
            DataTable parties = null;
            err = dwm.FillDBTable(dbm, ref parties);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(parties);
            return TzCommandError.NoError;
        }

        /// <summary>GetPartyDetail: the parties the request names, each with its persons, debtor, creditor and pay method rows.</summary>
        internal static TzCommandError bllLoadParties(TzNetClient TZ_CI)
        {
            // The Party table goes out before the related tables, even when it holds no rows.
            TzCommandError err = TzTableCommands.Select(TZ_CI, TzTable.Party, out DataTable parties);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(parties);
            // An empty id list returns here with only the Party table. The related selects below
            // always get at least one id for their IN lists.
            object[] ids = Ids(parties, TzPartyFilter.partyID);
            if (ids.Length == 0)
                return TzCommandError.NoError;
            // Debtor and creditor rows are matched on their own key, which holds the party id. The
            // tables go out as Person, Debtor, Creditor, PayMethod. A failing select stops the
            // rest, but tables already added stay in the output.
            return AddRowsOf(TZ_CI, ids, (TzTable.Person, TzPersonFilter.partyFID), (TzTable.Debtor, TzDebtorFilter.debtorID),
                (TzTable.Creditor, TzCreditorFilter.creditorID), (TzTable.PayMethod, TzPayMethodFilter.PARTYFID));
        }

        /// <summary>
        /// GetParties: the client's parties (those the request names, else all), by number. A
        /// PartyLoadFilterDTO in the request (the desktop client's party lists) names the fields and
        /// foreign fields to read, and its role DEBTOR or CREDITOR keeps the parties of that role.
        /// </summary>
        internal static TzCommandError bllGetParties(TzNetClient TZ_CI)
        {
            PartyLoadFilterDTO load = TZ_CI.readQuery.GetObject<PartyLoadFilterDTO>();
            object[] roleParties = null;
            // Only the DEBTOR and CREDITOR roles narrow the list. No DTO, or any other role, reads
            // all parties the request allows.
            if (load != null && (load.PersonRole == TzPersonRole.DEBTOR || load.PersonRole == TzPersonRole.CREDITOR))
            {
                Enum roleKey = load.PersonRole == TzPersonRole.CREDITOR ? (Enum)TzCreditorFilter.creditorID : TzDebtorFilter.debtorID;
                TzDBManager roles = new TzDBManager(TZ_CI, load.PersonRole == TzPersonRole.CREDITOR ? TzTable.Creditor : TzTable.Debtor);
                // Only the key column is read, because the role rows serve just as a list of party
                // ids.
                roles.SelFlt = roles.SelFlt.Empty | roleKey;
                TzCommandError err = roles.dbSelect(out DataTable roleRows);
                if (err != TzCommandError.NoError)
                    return err;
                roleParties = Ids(roleRows, roleKey);
            }
            // When a DTO is given, its select and foreign filter strings replace the manager's
            // filters and start from empty. Without a DTO the manager's own filters stay.
            return TzTableCommands.Get(TZ_CI, TzTable.Party, dbm =>
            {
                if (load != null)
                {
                    TzFilter select = dbm.SelFlt.Empty, foreign = dbm.FrnFlt.Empty;
                    select.String = load.SelFilter;
                    foreign.String = load.FrnFilter;
                    dbm.SelFlt = select;
                    dbm.FrnFlt = foreign;
                }
                if (roleParties != null)
                    dbm.Criteria.Add(TzPartyFilter.partyID, TzSQLOperator.TSO_IN, roleParties.Length == 0 ? new object[] { -1 } : roleParties);
                dbm.Order.Add(TzPartyFilter.partyNum);
            });
        }

        /// <summary>GetPartyInvoices: the invoices of the party the request names, by date.</summary>
        internal static TzCommandError GetPartyInvoices(TzNetClient TZ_CI)
        {
            // A request without party ids is rejected, so the IN criterion below never gets an
            // empty list.
            object[] ids = RequestedParties(TZ_CI);
            if (ids.Length == 0)
                return TzCommandError.InvalidArguments;
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Invoice);
            dbm.SelFlt = dbm.SelFlt.All;
            // Only this client's invoices of the named parties that are not flagged deleted are
            // read, oldest invoice date first.
            dbm.Criteria.Add(TzInvoiceFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            dbm.Criteria.Add(TzInvoiceFilter.partyFID, TzSQLOperator.TSO_IN, ids);
            dbm.Criteria.Add(TzInvoiceFilter.isDeleted, TzSQLOperator.Equal, false, true);
            dbm.Order.Add(TzInvoiceFilter.invoiceDate);
            TzCommandError err = dbm.dbSelect(out DataTable invoices);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(invoices);
            return TzCommandError.NoError;
        }

        /// <summary>GetExtParties: the parties of another client of the database ("Settings": clientID).</summary>
        internal static TzCommandError bllGetExtParties(TzNetClient TZ_CI)
        {
            // The Settings table and its clientID column are checked before row 0 is read below.
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "Settings", 1, "clientID");
            if (err != TzCommandError.NoError)
                return err;
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Party);
            dbm.SelFlt = dbm.SelFlt.All;
            // The client id comes from the request, not from TZ_CI.ClientID. This reads the
            // parties of the client named in Settings.
            dbm.Criteria.Add(TzPartyFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ds_in.Tables["Settings"].Rows[0]["clientID"], true);
            dbm.Order.Add(TzPartyFilter.partyNum);
            err = dbm.dbSelect(out DataTable parties);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(parties);
            return TzCommandError.NoError;
        }

        /// <summary>CopyPartyFreeNumbers: parties without a free number get their party number as free number.</summary>
        internal static TzCommandError CopyPartyFreeNumbers(TzNetClient TZ_CI)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Party);
            // Only the three columns the copy needs are read.
            dbm.SelFlt = dbm.SelFlt.Empty | TzPartyFilter.partyID | TzPartyFilter.partyNum | TzPartyFilter.freePartyNum;
            dbm.Criteria.Add(TzPartyFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            TzCommandError err = dbm.dbSelect(out TzDataTable parties);
            if (err != TzCommandError.NoError)
                return err;
            // A free number that is null, empty or only whitespace counts as missing. Parties that
            // already have one are left alone. The loop stops at the first failing update.
            foreach (TzDataRow party in parties.Rows.Cast<TzDataRow>().Where(p => string.IsNullOrWhiteSpace(p[TzPartyFilter.freePartyNum].StringValue)))
            {
                TzDBManager update = new TzDBManager(TZ_CI, TzTable.Party);
                // The party number is copied trimmed. For example, " 1042 " becomes "1042".
                update.DataRow[TzPartyFilter.freePartyNum].Value = party[TzPartyFilter.partyNum].StringTrimValue;
                update.UpdFlt = update.UpdFlt.Empty | TzPartyFilter.freePartyNum;
                // Each update is keyed on the party id alone, one statement per party, and writes
                // only freePartyNum.
                update.Criteria.Add(TzPartyFilter.partyID, TzSQLOperator.Equal, party[TzPartyFilter.partyID].IntValue, true);
                err = update.dbUpdate();
                if (err != TzCommandError.NoError)
                    return err;
            }
            return TzCommandError.NoError;
        }

        /// <summary>The client's parties in that role (debtors or creditors), for an invoice's party choice.</summary>
        internal static TzCommandError GetPartiesForInvoice(TzNetClient TZ_CI, TzPersonRole personRole)
        {
            // Any role other than CreditorPerson, including undefined ones, reads the debtor
            // table.
            TzTable roleTable = personRole == TzPersonRole.CreditorPerson ? TzTable.Creditor : TzTable.Debtor;
            Enum roleKey = personRole == TzPersonRole.CreditorPerson ? (Enum)TzCreditorFilter.creditorID : TzDebtorFilter.debtorID;
            TzDBManager dbm = new TzDBManager(TZ_CI, roleTable);
            dbm.SelFlt = dbm.SelFlt.Empty | roleKey;
            TzCommandError err = dbm.dbSelect(out DataTable roles);
            if (err != TzCommandError.NoError)
                return err;
            object[] ids = Ids(roles, roleKey);
            return TzTableCommands.Get(TZ_CI, TzTable.Party, party =>
            {
                // As in bllGetParties, { -1 } stands in for an empty id list, so no role rows
                // yields no parties.
                party.Criteria.Add(TzPartyFilter.partyID, TzSQLOperator.TSO_IN, ids.Length == 0 ? new object[] { -1 } : ids);
                party.Order.Add(TzPartyFilter.partyNum);
            });
        }

        /// <summary>
        /// The party ids are taken from the request's Party table. A missing table or partyID
        /// column gives an empty array.
        /// </summary>
        static object[] RequestedParties(TzNetClient TZ_CI) => Ids(TZ_CI.GetDataTableIn(TzTable.Party), TzPartyFilter.partyID);

        static object[] Ids(DataTable table, Enum key)
        {
            string column = TzAttributProvider.GetName(key);
            if (table == null || !table.Columns.Contains(column))
                return new object[0];
            // DBNull values are dropped and duplicates merged by value. For example, rows 5, 5,
            // null, 7 give { 5, 7 }. The result is never null.
            return table.Rows.Cast<DataRow>().Select(r => r[column]).Where(v => v != DBNull.Value).Distinct().ToArray();
        }

        /// <summary>
        /// Each pair names a table and its field that holds the party id. The caller guarantees
        /// partyIDs is not empty.
        /// </summary>
        static TzCommandError AddRowsOf(TzNetClient TZ_CI, object[] partyIDs, params (TzTable table, Enum partyField)[] tables)
        {
            foreach (var (table, partyField) in tables)
            {
                TzDBManager dbm = new TzDBManager(TZ_CI, table);
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(partyField, TzSQLOperator.TSO_IN, partyIDs);
                TzCommandError err = dbm.dbSelect(out DataTable rows);
                if (err != TzCommandError.NoError)
                    return err;
                // Each table is renamed to its table name so the output tables can be told apart
                // by name.
                rows.TableName = TzTableProvider.Instance.GetTableName(table);
                TZ_CI.AddOutTable(rows);
            }
            return TzCommandError.NoError;
        }

        /// <summary>The party itself: lookups, saving with its rows, deleting, merging.</summary>
        internal static class OnParty
        {
            /// <summary>GetPartyInfo: the parties the request names with their debtor and creditor rows.</summary>
            internal static TzCommandError SelectPartyInfo(TzNetClient TZ_CI)
            {
                // An empty request is rejected before the party rows are read, so AddRowsOf always
                // gets ids.
                object[] ids = RequestedParties(TZ_CI);
                if (ids.Length == 0)
                    return TzCommandError.InvalidArguments;
                TzCommandError err = TzTableCommands.Get(TZ_CI, TzTable.Party);
                if (err != TzCommandError.NoError)
                    return err;
                return AddRowsOf(TZ_CI, ids, (TzTable.Debtor, TzDebtorFilter.debtorID), (TzTable.Creditor, TzCreditorFilter.creditorID));
            }

            /// <summary>FindParty: the client's parties whose number or free number is the one the request gives, or whose name starts with its name.</summary>
            internal static TzCommandError bllFindParty(TzNetClient TZ_CI)
            {
                DataTable input = TZ_CI.GetDataTableIn(TzTable.Party);
                // Only the first request row is used. Further rows are ignored.
                if (input == null || input.Rows.Count == 0)
                    return TzCommandError.InvalidArguments;
                DataRow request = input.Rows[0];
                string Value(Enum field)
                {
                    string column = TzAttributProvider.GetName(field);
                    // A missing column or a DBNull value gives an empty string, and values are
                    // trimmed. A blank field therefore counts as not given.
                    return input.Columns.Contains(column) ? Convert.ToString(request[column]).Trim() : string.Empty;
                }
                string number = Value(TzPartyFilter.partyNum), freeNumber = Value(TzPartyFilter.freePartyNum), name = Value(TzPartyFilter.name);

                TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Party);
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzPartyFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                // Only one search applies, in this order: exact number, then exact free number,
                // then name prefix. With none given the request is rejected. In the name prefix, %
                // or _ in the name act as LIKE wildcards.
                if (number.Length > 0)
                    dbm.Criteria.Add(TzPartyFilter.partyNum, TzSQLOperator.Equal, number, true);
                else if (freeNumber.Length > 0)
                    dbm.Criteria.Add(TzPartyFilter.freePartyNum, TzSQLOperator.Equal, freeNumber, true);
                else if (name.Length > 0)
                    dbm.Criteria.Add(TzPartyFilter.name, TzSQLOperator.LIKE, name + "%", true);
                else
                    return TzCommandError.InvalidArguments;
                dbm.Order.Add(TzPartyFilter.partyNum);
                TzCommandError err = dbm.dbSelect(out DataTable parties);
                if (err != TzCommandError.NoError)
                    return err;
                TZ_CI.AddOutTable(parties);
                return TzCommandError.NoError;
            }

            /// <summary>FindFreeParty: the next party number of the client (one above the highest numeric one).</summary>
            internal static TzCommandError bllFindFreeParty(TzNetClient TZ_CI)
            {
                TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Party);
                dbm.SelFlt = dbm.SelFlt.Empty | TzPartyFilter.partyNum;
                dbm.Criteria.Add(TzPartyFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                TzCommandError err = dbm.dbSelect(out DataTable numbers);
                if (err != TzCommandError.NoError)
                    return err;
                string column = TzAttributProvider.GetName(TzPartyFilter.partyNum);
                // Numbers that do not parse as long count as 0, and no parties gives 0. For
                // example, "7", "12", "A3" give 12, so the result is "13". With no numeric numbers
                // the result is "1".
                long highest = numbers.Rows.Cast<DataRow>()
                    .Select(r => long.TryParse(Convert.ToString(r[column]).Trim(), out long n) ? n : 0).DefaultIfEmpty(0).Max();
                // The answer is a one-row Party table with just the partyNum column, as a string.
                DataTable result = new DataTable(TzTableProvider.Instance.GetTableName(TzTable.Party));
                result.Columns.Add(column, typeof(string));
                result.Rows.Add((highest + 1).ToString());
                TZ_CI.AddOutTable(result);
                return TzCommandError.NoError;
            }

            internal static TzCommandError bllGetParty(TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.Party);

            /// <summary>SaveParty: the party, then the persons, debtor and creditor rows the request holds for it.</summary>
            internal static TzCommandError bllSaveParty(TzNetClient TZ_CI)
            {
                // The party is saved first. A later table is saved only if the request holds it.
                TzCommandError err = TzTableCommands.Save(TZ_CI, TzTable.Party);
                foreach (TzTable table in new[] { TzTable.Person, TzTable.Debtor, TzTable.Creditor })
                {
                    // The check at the top of the loop catches the party save's error before
                    // Person is tried. The last table's error is returned by the final return.
                    if (err != TzCommandError.NoError)
                        return err;
                    if (TZ_CI.GetDataTableIn(table) != null)
                        err = TzTableCommands.Save(TZ_CI, table);
                }
                return err;
            }

            internal static TzCommandError bllDeleteParty(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.Party);

            /// <summary>GetCreditorPaymethods: the creditor pay methods of the parties the request names.</summary>
            internal static TzCommandError bllGetCreditorPaymethods(TzNetClient TZ_CI)
            {
                object[] ids = RequestedParties(TZ_CI);
                if (ids.Length == 0)
                    return TzCommandError.InvalidArguments;
                TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.PayMethod);
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzPayMethodFilter.PARTYFID, TzSQLOperator.TSO_IN, ids);
                // Only pay methods whose partyType is the creditor role are read.
                dbm.Criteria.Add(TzPayMethodFilter.partyType, TzSQLOperator.Equal, (int)TzPersonRole.CreditorPerson, true);
                TzCommandError err = dbm.dbSelect(out DataTable payMethods);
                if (err != TzCommandError.NoError)
                    return err;
                TZ_CI.AddOutTable(payMethods);
                return TzCommandError.NoError;
            }

            /// <summary>
            /// PartyMerge: the documents, persons and pay methods of one party ("Settings":
            /// sourcePartyID) pass to another (targetPartyID), and the emptied party is deleted.
            /// </summary>
            internal static TzCommandError Merge(TzNetClient TZ_CI)
            {
                TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "Settings", 1, "sourcePartyID", "targetPartyID");
                if (err != TzCommandError.NoError)
                    return err;
                DataRow settings = TZ_CI.ds_in.Tables["Settings"].Rows[0];
                int source = Convert.ToInt32(settings["sourcePartyID"]), target = Convert.ToInt32(settings["targetPartyID"]);
                // Merging a party into itself would move nothing and then delete the party with
                // its documents still pointing at it.
                if (source == target)
                    return TzCommandError.InvalidArguments;
                // Invoices, persons and pay methods are repointed to the target before anything of
                // the source is deleted.
                var moves = new (TzTable table, Enum partyField)[]
                {
                    (TzTable.Invoice, TzInvoiceFilter.partyFID), (TzTable.Person, TzPersonFilter.partyFID), (TzTable.PayMethod, TzPayMethodFilter.PARTYFID),
                };
                foreach (var (table, partyField) in moves)
                {
                    TzDBManager dbm = new TzDBManager(TZ_CI, table);
                    dbm.DataRow[partyField].Value = target;
                    dbm.UpdFlt = dbm.UpdFlt.Empty | partyField;
                    dbm.Criteria.Add(partyField, TzSQLOperator.Equal, source, true);
                    if ((err = dbm.dbUpdate()) != TzCommandError.NoError)
                        return err;
                }
                // The debtor and creditor rows, which are keyed by the party id, are deleted
                // before the party row itself. A failure stops the sequence at that step.
                foreach (var (table, key) in new (TzTable, Enum)[] { (TzTable.Debtor, TzDebtorFilter.debtorID), (TzTable.Creditor, TzCreditorFilter.creditorID), (TzTable.Party, TzPartyFilter.partyID) })
                {
                    TzDBManager dbm = new TzDBManager(TZ_CI, table);
                    dbm.Criteria.Add(key, TzSQLOperator.Equal, source, true);
                    if ((err = dbm.dbDelete()) != TzCommandError.NoError)
                        return err;
                }
                return TzCommandError.NoError;
            }

            /// <summary>GetCities: the cities the client's parties are in, each once, in order.</summary>
            internal static TzCommandError bllGetCities(TzNetClient TZ_CI)
            {
                TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Party);
                dbm.SelFlt = dbm.SelFlt.Empty | TzPartyFilter.city;
                dbm.Criteria.Add(TzPartyFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                dbm.Order.Add(TzPartyFilter.city);
                // Each city appears once, sorted by city.
                TzCommandError err = dbm.dbSelectDistinct(out DataTable cities);
                if (err != TzCommandError.NoError)
                    return err;
                TZ_CI.AddOutTable(cities);
                return TzCommandError.NoError;
            }
        }

        /// <summary>The party in the role of supplier.</summary>
        internal static class OnCreditor
        {
            internal static TzCommandError bllSaveCreditor(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.Creditor);
            internal static TzCommandError bllDeleteCreditor(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.Creditor);
        }

        /// <summary>The party in the role of customer.</summary>
        internal static class OnDebtor
        {
            internal static TzCommandError bllSaveDebtor(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.Debtor);
            internal static TzCommandError bllDeleteDebtor(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.Debtor);
        }

        /// <summary>The products (with their accounts) of a party.</summary>
        internal static class OnPartyProduct
        {
            internal static TzCommandError bllGetList(TzNetClient TZ_CI)
            {
                object[] ids = RequestedParties(TZ_CI);
                return TzTableCommands.Get(TZ_CI, TzTable.PartyProduct, dbm =>
                {
                    // With no party ids in the request, the criterion is left out and Get reads
                    // all party products it allows.
                    if (ids.Length > 0)
                        dbm.Criteria.Add(TzPartyProductFilter.partyFID, TzSQLOperator.TSO_IN, ids);
                });
            }

            internal static TzCommandError bllSave(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.PartyProduct);
            internal static TzCommandError bllDelete(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.PartyProduct);
        }
    }
}
