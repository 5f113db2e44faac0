/*
 * Validates VAT rate rows on import, remaps their references, and records which accounts they
 * used. PreImport loads the VAT period and VAT tables from their managers and fails if either is
 * unavailable. OnCheckRow remaps the VAT and period IDs and copies the VAT type and period begin
 * date into the row. It fills a missing account from the VAT manager's defaults and consults the
 * client flag when none exists. It then remaps or clears the account columns by import mode.
 * Tagged rows reach OnFixRow, which fills the Accounts and AcquisitionAccounts hashtables.
 */
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal class TzVATRateManager : TzTableManager
    {
        #region private
        DataTable dt_VATPeriods;
        DataTable dt_VATs;
        /// <summary>
        /// Both map account IDs read in OnCheckRow to the database ID of the VAT rate row that used
        /// them. They are created in Init and filled by OnFixRow, so Init must run before any fix
        /// pass.
        /// </summary>
        TzImportHashtable hash_Account;
        TzImportHashtable hash_AcquisitionAccount;
        #endregion

        #region internal

        internal TzImportHashtable Accounts
        {
            get
            {
                return hash_Account;
            }
        }

        internal TzImportHashtable AcquisitionAccounts
        {
            get
            {
                return hash_AcquisitionAccount;
            }
        }

        internal override TzTable TableEnum
        {
            get
            {
                return TzTable.VATRate;
            }
        }


        internal override void Init()
        {
            base.Init();

            hash_Account = new TzImportHashtable();
            hash_AcquisitionAccount = new TzImportHashtable();
        }

        internal override TzCommandError PreImport()
        {
            TzCommandError err = base.PreImport();
            if (err != TzCommandError.OK)
            {
                return err;
            }

            // Get all VATPeriods
            TzBaseManager manager = parent.GetManager(TzTable.VATPeriod);
            if (manager != null)
            {
                ((TzVATPeriodManager)manager).GetData(ref dt_VATPeriods);
            }

            // get all VATs
            manager = parent.GetManager(TzTable.VAT);
            if (manager != null)
            {
                ((TzVATManager)manager).GetData(ref dt_VATs);
            }

            // A missing manager leaves its table null as well, so the import stops with a bad-data
            // error either way.
            if (dt_VATPeriods == null || dt_VATs == null)
            {
                return TzCommandError.Invalid_BADData;
            }

            return err;
        }

        internal override TzCommandError Import()
        {
            return base.Import();
        }

        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
			if (parent.ExportKind == TzExportKind.VAT)
			{
				TzDataTable dt = null;
				TzCommandError err = parent.FindData(ref dt, TzTable.VATPeriod, TzVATPeriodFilter.DefVATType, null, new TzOrder(TzVATPeriodFilter.PeriodBeginDate, SortOrder.Descending));
				if (err != TzCommandError.OK)
				{
					return err;
				}

				// Sorted by PeriodBeginDate descending, so row 0 is the default-type period that
				// begins latest.
				int id = dt.Rows[0].ID;

				criteria.Add(TzVATRateFilter.VATPeriodID, TzSQLOperator.IsEqual, id);
			}

            return base.PrepareExportCriteria(criteria);
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            // VATID
            int vatID = row[TzVATRateFilter.VATID].IntValue;
            int id = -1;
            if (!parent.FindID(TzTable.VAT, vatID, ref id))
            {
                return TzCommandError.Invalid_VATRate_VATID;
            }
            vatID = id;

            // The remapped VAT row supplies its Type, which is copied into the rate's VATType
            // column.
            TzDataRow vatRow = parent.FindRow(TzTable.VAT, TzVATFilter.ID, vatID, true);
            if (vatRow == null)
            {
                return TzCommandError.Invalid_VATRate_VATID;
            }

            row[TzVATRateFilter.VATID].Value = vatID;
            row[TzVATRateFrnFilter.VATType].Value = vatRow[TzVATFilter.Type].Value;

            // VATPeriodID
            int vatPeriodID = row[TzVATRateFilter.VATPeriodID].IntValue;
            // With no period given, the parent's current period is written as it is, without going
            // through the ID map.
            if (vatPeriodID == -1)
            {
                vatPeriodID = parent.vatPeriodID;
                row[TzVATRateFilter.VATPeriodID].Value = vatPeriodID;
            }
            else
            {
                id = -1;
                if (parent.FindID(TzTable.VATPeriod, vatPeriodID, ref id))
                {
                    vatPeriodID = id;
                    row[TzVATRateFilter.VATPeriodID].Value = vatPeriodID;
                }
                else
                {
                    return TzCommandError.Invalid_VATRate_VATPeriodID;
                }
            }

            TzDataRow vatPeriodRow = parent.FindRow(TzTable.VATPeriod, TzVATPeriodFilter.ID, vatPeriodID, true);
            if (vatPeriodRow == null)
            {
                return TzCommandError.Invalid_VATRate_VATPeriodID;
            }
            // The period's begin date is what gets stored in the VATPeriodType column.
            row[TzVATRateFrnFilter.VATPeriodType].Value = vatPeriodRow[TzVATPeriodFilter.PeriodBeginDate].Value;

            int accountID = row[TzVATRateFilter.Account].IntValue;
            // Without an explicit account, the VAT manager's per-VAT default is used, keyed by the
            // remapped VAT ID. IsInputTax is copied along with it.
            if (accountID == -1)
            {
                TzVATManager vatManager = parent.GetManager(TzTable.VAT) as TzVATManager;
                if (vatManager != null)
                {
                    if (vatManager.vatAccounts.ContainsKey(vatID))
                    {
                        accountID = vatManager.vatAccounts[vatID];
                        row[TzVATRateFilter.IsInputTax].Value = vatManager.vatIsInputTax[vatID];
                    }
                }
            }

            // If there is still no account, the client's AllowNoCPAccountVATCheck flag decides the
            // outcome. When the flag is set, a local import fails and a remote import only records
            // a warning. When it is clear, the row passes. Row 0 is read without a count check.
            if (accountID == -1)
            {
                dbm.Table = TzTable.Client;
                dbm.SelFlt = dbm.SelFlt.Empty | TzClientFilter.AllowNoCPAccountVATCheck;
                dbm.Criteria.Add(TzClientFilter.ID, TzSQLOperator.IsEqual, parent.clientID);
                TzDataTable clientTable = null;
                TzCommandError err = dbm.dbSelect(out clientTable);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                if (clientTable.Rows[0][TzClientFilter.AllowNoCPAccountVATCheck].BooleanValue)
                {
                    if (parent.IsLocal)
                    {
                        return TzCommandError.Invalid_ClientVATRateAccountNotExist;
                    }
                    else
                    {
                        err = AddError(new TzWarningItem(TzCommandError.Warning_VATRate_AccountNotExist, row, null));
                        if (err != TzCommandError.OK)
                        {
                            return err;
                        }
                    }
                }
            }

            // A local import always remaps a given account through the ID map and rejects IDs that
            // are not found.
            if (parent.IsLocal)
            {
                if (accountID != -1)
                {
                    id = -1;
                    if (!parent.FindID(TzTable.Account, accountID, ref id))
                    {
                        return TzCommandError.Invalid_VATRate_Account;
                    }
                    row[TzVATRateFilter.Account].Value = id;
                }
            }
            else
            {
                // A remote import that also imports accounts clears the column to -1. Otherwise it
                // remaps the account like a local import.
                if (parent.ImportFilter.Contains(TzTable.Account))
                {
                    // Remote import does not need CP Account any more.
                    row[TzVATRateFilter.Account].Value = -1;
                }
                else
                {
                    // Remote import needs CP Account
                    if (accountID != -1)
                    {
                        id = -1;
                        if (!parent.FindID(TzTable.Account, accountID, ref id))
                        {
                            return TzCommandError.Invalid_VATRate_Account;
                        }
                        row[TzVATRateFilter.Account].Value = id;
                    }
                }
            }

            // The acquisition account follows the same local and remote rules as the account
            // above.
            int acquisitionAccountID = row[TzVATRateFilter.AcquisitionAccount].IntValue;
            if (parent.IsLocal)
            {
                if (acquisitionAccountID != -1)
                {
                    id = -1;
                    if (!parent.FindID(TzTable.Account, acquisitionAccountID, ref id))
                    {
                        return TzCommandError.Invalid_VATRate_Account;
                    }
                    row[TzVATRateFilter.AcquisitionAccount].Value = id;
                }
            }
            else
            {
                if (parent.ImportFilter.Contains(TzTable.Account))
                {
                    // Remote import does not need CP Account any more.
                    row[TzVATRateFilter.AcquisitionAccount].Value = -1;
                }
                else
                {
                    // Remote import needs CP Account
                    if (acquisitionAccountID != -1)
                    {
                        id = -1;
                        if (!parent.FindID(TzTable.Account, acquisitionAccountID, ref id))
                        {
                            return TzCommandError.Invalid_VATRate_Account;
                        }
                        row[TzVATRateFilter.AcquisitionAccount].Value = id;
                    }
                }
            }

            // Any acquisition account forces IsInputTax to false, overriding a value set earlier
            // from the VAT defaults.
            if (acquisitionAccountID != -1)
            {
                row[TzVATRateFilter.IsInputTax].Value = false;
            }

            // The tag carries the IDs read before remapping. For example, account 12 remapped to
            // 40 tags intData1 = 12. Only positive IDs count, and OnFixRow applies the same test
            // per field.
            if (accountID > 0 || acquisitionAccountID > 0)
            {
                AddFixTag(row, new FixTag() { intData1 = accountID, intData2 = acquisitionAccountID });
            }

            return base.OnCheckRow(row);
        }

        /// <summary>
        /// tag.dbID is the stored row's ID. Each positive ID pairs with it in the matching
        /// hashtable.
        /// </summary>
        internal override void OnFixRow(FixTag tag)
        {
            if (tag.intData1 > 0)
            {
                hash_Account.Add(tag.intData1, tag.dbID);
            }
            if (tag.intData2 > 0)
            {
                hash_AcquisitionAccount.Add(tag.intData2, tag.dbID);
            }
        }
        #endregion
    }
}
