using System.Data;
using IxtaVik;

namespace JalraRex
{
    /// <summary>Partners (GetPartner, SavePartner, DeletePartner).</summary>
    internal static class OnMDPartner
    {
        /// <summary>
        /// All three just pass the table to TzTableCommands, so these commands behave like every
        /// table routed through it.
        /// </summary>
        internal static TzCommandError bllGet(TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.Partner);
        internal static TzCommandError bllSave(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.Partner);
        internal static TzCommandError bllDelete(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.Partner);
    }

    /// <summary>Report languages (GetLanguage, SaveLanguage, DeleteLanguage).</summary>
    internal static class OnMDLanguage
    {
        internal static TzCommandError bllGet(TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.Language);
        internal static TzCommandError bllSave(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.Language);
        internal static TzCommandError bllDelete(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.Language);
    }

    /// <summary>Interest definitions and their rates.</summary>
    internal static class OnMDInterestCommon
    {
        internal static class OnMDInterest
        {
            internal static TzCommandError bllGet(TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.Interest);
            internal static TzCommandError bllSave(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.Interest);
            internal static TzCommandError bllDelete(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.Interest);
        }

        internal static class OnMDInterestRate
        {
            internal static TzCommandError bllGet(TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.InterestRate);
            internal static TzCommandError bllSave(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.InterestRate);
            internal static TzCommandError bllDelete(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.InterestRate);
        }
    }

    /// <summary>Payment methods of the parties (and of the client for payslips).</summary>
    internal static class OnPayMethod
    {
        /// <summary>The pay methods the request names, else all of the client; a party given in the request narrows them to it.</summary>
        internal static TzCommandError bllGetPayMethods(TzNetClient TZ_CI)
        {
            DataTable input = TZ_CI.GetDataTableIn(TzTable.PayMethod);
            string party = TzAttributProvider.GetName(TzPayMethodFilter.PARTYFID);
            // Only the first row's party is read; a missing table, no rows or no party column
            // leave it null.
            object partyFID = input != null && input.Rows.Count > 0 && input.Columns.Contains(party) ? input.Rows[0][party] : null;
            return TzTableCommands.Get(TZ_CI, TzTable.PayMethod, dbm =>
            {
                // Only a boxed int narrows the result; DBNull or another numeric type adds no
                // party criterion.
                if (partyFID is int id)
                    dbm.Criteria.Add(TzPayMethodFilter.PARTYFID, TzSQLOperator.Equal, id, true);
            });
        }

        internal static TzCommandError bllSavePayMethods(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.PayMethod);

        /// <summary>Every pay method of the client, whatever party it belongs to.</summary>
        internal static TzCommandError GetAllPayMethodsForPayslip(TzNetClient TZ_CI)
        {
            // Clears the criteria before the select runs, so no filter set up ahead of this
            // callback applies.
            TzCommandError err = TzTableCommands.Select(TZ_CI, TzTable.PayMethod, out DataTable dt, dbm => dbm.Criteria.Clear());
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(dt);
            return TzCommandError.NoError;
        }
    }

    /// <summary>The client's default settings (accounts, pay terms, currencies ...).</summary>
    internal static class OnDefaultsManager
    {
        internal static TzCommandError GetDefaults(TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.IsDefault);

        internal static TzCommandError SaveDefaults(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.IsDefault);

        /// <summary>Copies the defaults of the client the request names ("Settings": clientID) to the caller's client.</summary>
        internal static TzCommandError CopyDefaults(TzNetClient TZ_CI)
        {
            // The request must carry exactly one Settings row with a clientID.
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "Settings", 1, "clientID");
            if (err != TzCommandError.NoError)
                return err;
            // An unboxing cast: it throws unless the value is a boxed Int32.
            int sourceClient = (int)TZ_CI.ds_in.Tables["Settings"].Rows[0]["clientID"];
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.IsDefault);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzIsDefaultFilter.clientID, TzSQLOperator.Equal, sourceClient, true);
            err = dbm.dbSelect(out TzDataTable source);
            if (err != TzCommandError.NoError)
                return err;
            TzDataManager dataManager = new TzDataManager(TZ_CI, true);
            // An empty source copies nothing and still returns the caller's defaults. Existing
            // defaults are not removed first.
            foreach (TzDataRow row in source.Rows)
            {
                // The key is cleared and the client replaced, so each row is stored as the
                // caller's and keeps no key from the source.
                row[TzIsDefaultFilter.defaultID].Value = System.DBNull.Value;
                row[TzIsDefaultFilter.clientID].Value = TZ_CI.ClientID;
                err = dataManager.ImportLocalRow(row);
                // The first failed import stops the copy; rows imported before it are not undone
                // here.
                if (err != TzCommandError.NoError)
                    return err;
            }
            return GetDefaults(TZ_CI);
        }
    }
}
