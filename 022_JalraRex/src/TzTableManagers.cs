using System;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// A table manager whose rows name rows of other tables by their keys (the fields with a
    /// TzJoin): before a row is stored, each such id is pointed at the id the named row got in
    /// this import (TzDataManager.FindID). An id that no row of the import or of the database
    /// has makes the row fail with InvalidArguments; an unset id (0 or less) stays as it is.
    /// </summary>
    internal abstract class TzReferencingTableManager : TzTableManager
    {
        /// <summary>
        /// Runs before the base checks, so those checks see the remapped ids. If a later field
        /// fails, the fields already rewritten on this row stay rewritten.
        /// </summary>
        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            foreach (Enum field in row.TableInfo.FilterPrimary)
            {
                TzJoinAttribute join = TzAttributProvider.GetJoinAttribute(field);
                // The target table comes from the enum type of the joined field. A field with no
                // join, or whose enum type maps to no setup table, is not a reference and is left
                // as it is.
                TzTable? table = join == null ? null : TzAttributProvider.GetSetupTable(join.JoinField.GetType());
                // A field that this row has no column for, or that holds null, has nothing to
                // remap.
                if (table == null || !row.Contains(row[field].Name) || row[field].IsNull)
                    continue;
                object value = row[field].Value;
                if (value is Guid guid)
                {
                    // An empty Guid counts as unset, like an int id of 0 or less, and is kept
                    // unchanged.
                    if (guid == Guid.Empty)
                        continue;
                    Guid newGuid = Guid.Empty;
                    // If the referenced row is neither in this import nor in the database, the row
                    // is rejected before the base checks run.
                    if (!parent.FindID(table.Value, guid, ref newGuid))
                        return TzCommandError.InvalidArguments;
                    row[field].Value = newGuid;
                }
                else
                {
                    // Convert.ToInt32 throws for a value that is not numeric or is out of int
                    // range, so such a cell ends the check with an exception instead of an error
                    // code.
                    int id = Convert.ToInt32(value);
                    // An id of 0 or less means no reference. For example, a row with an id of -1
                    // keeps -1, and FindID is not called for it.
                    if (id <= 0)
                        continue;
                    int newID = -1;
                    if (!parent.FindID(table.Value, id, ref newID))
                        return TzCommandError.InvalidArguments;
                    row[field].Value = newID;
                }
            }
            return base.OnCheckRow(row);
        }
    }

    /// <summary>
    /// The managers below only name their table; the id remapping all comes from
    /// TzReferencingTableManager.
    /// </summary>
    internal class TzAccountManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Account;
    }

    internal class TzAccountAreaManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.AccountArea;
    }

    internal class TzAssignmentManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Assignment;
    }

    internal class TzAutoTextManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.AutoText;
    }

    internal class TzBankManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Bank;
    }

    internal class TzBankAccountManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.BankAccount;
    }

    internal class TzBankConnectionSettingsManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.BankConnectionSettings;
    }

    internal class TzBudgetManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Budget;
    }

    internal class TzBudgetPeriodManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.BudgetPeriod;
    }

    internal class TzCOAGridColumnManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.COAGridColumn;
    }

    internal class TzCOAViewManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.COAView;
    }

    internal class TzCOATreeViewStateManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.COATreeViewState;
    }

    internal class TzFRTreeManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.FRTree;
    }

    internal class TzFRTreeViewManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.FRTreeView;
    }

    internal class TzFRFormulaItemManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.FRFormulaItem;
    }

    internal class TzFRGroupItemManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.FRGroupItem;
    }

    internal class TzCountryManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Country;
    }

    internal class TzCostCenterManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.CostCenter;
    }

    internal class TzCostCenterMethodManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.CostCenterMethod;
    }

    internal class TzCamtReportManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.CamtReport;
    }

    internal class TzCounterDetailManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.CounterDetail;
    }

    internal class TzCreditorManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Creditor;
    }

    internal class TzCurrencyManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Currency;
    }

    internal class TzCurrencyRateManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.CurrencyRate;
    }

    internal class TzDataViewManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.DataView;
    }

    internal class TzDebtorManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Debtor;
    }

    internal class TzDefaultTextManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.DefaultText;
    }

    internal class TzDepreciationManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Depreciation;
    }

    internal class TzESRDetailManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.ESRDetail;
    }

    internal class TzFiscalYearManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.FiscalYear;
    }

    internal class TzInterestManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Interest;
    }

    internal class TzInterestRateManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.InterestRate;
    }

    internal class TzLanguageManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Language;
    }

    internal class TzNumRangeManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.NumRange;
    }

    internal class TzPartnerManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Partner;
    }

    internal class TzPartyManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Party;
    }

    internal class TzPayTermDetailManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.PayTermDetail;
    }

    internal class TzPersonManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Person;
    }

    internal class TzPartyProductManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.PartyProduct;
    }

    internal class TzReminderManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Reminder;
    }

    internal class TzReminderDetailManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.ReminderDetail;
    }

    internal class TzReminderFeeManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.ReminderFee;
    }

    internal class TzReminderMessageManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.ReminderMessage;
    }

    internal class TzReminderMessageTitleManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.ReminderMessageTitle;
    }

    internal class TzUserFiscalYearManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.UserFiscalYear;
    }

    internal class TzUserGroupManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.UserGroup;
    }

    internal class TzVATGroupManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.VATGroup;
    }

    internal class TzVATGroupDetailManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.VATGroupDetail;
    }

    internal class TzVATPeriodManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.VATPeriod;
    }

    internal class TzClientManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.Client;
    }


    /// <summary>The charts of accounts; LastID is the id of the chart stored last.</summary>
    internal class TzCOAManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.COA;

        /// <summary>
        /// -1 means no chart has been stored yet. A failed import leaves the last good id in place.
        /// </summary>
        internal int LastID { get; private set; } = -1;

        internal override TzCommandError OnImportRow(TzDataRow row)
        {
            TzCommandError err = base.OnImportRow(row);
            DataTable stored = null;
            // The order of the tests matters. LastData is only asked after a successful import,
            // and stored is only read once LastData succeeded, since it stays null otherwise.
            if (err == TzCommandError.Ok && LastData(ref stored) == TzCommandError.Ok && stored.Rows.Count > 0)
                LastID = Convert.ToInt32(stored.Rows[0][TzAttributProvider.GetName(PKeyEnum)]);
            return err;
        }
    }

    /// <summary>
    /// The VAT codes. LastID is the id of the code stored last; for codes that bring their
    /// account and input-tax flag (older data), vatAccounts and vatIsInputTax keep them per new
    /// VAT id, for the VAT rates that name no account of their own.
    /// </summary>
    internal class TzVATManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.VAT;

        internal int LastID { get; private set; } = -1;
        internal readonly Dictionary<int, int> vatAccounts = new Dictionary<int, int>();
        internal readonly Dictionary<int, bool> vatIsInputTax = new Dictionary<int, bool>();

        internal override TzCommandError OnImportRow(TzDataRow row)
        {
            // The account is looked up from the id as the row brings it, before base.OnImportRow
            // handles the row. The result of FindID is not checked: an account that cannot be
            // found leaves accountID at -1, and the code then gets no entry.
            int accountID = -1;
            if (row.Contains("accountFID") && !row["accountFID"].IsNull)
                parent.FindID(TzTable.Account, row["accountFID"].IntValue, ref accountID);
            // A row without an isInputTax column counts as not input tax.
            bool isInputTax = row.Contains("isInputTax") && row["isInputTax"].BooleanValue;
            TzCommandError err = base.OnImportRow(row);
            DataTable stored = null;
            if (err != TzCommandError.Ok || LastData(ref stored) != TzCommandError.Ok || stored.Rows.Count == 0)
                return err;
            LastID = Convert.ToInt32(stored.Rows[0][TzAttributProvider.GetName(PKeyEnum)]);
            // Both dictionaries are written together, so they always hold the same keys. A
            // repeated LastID overwrites the earlier entry.
            if (accountID > 0)
            {
                vatAccounts[LastID] = accountID;
                vatIsInputTax[LastID] = isInputTax;
            }
            return err;
        }
    }

    /// <summary>The client's defaults; GetDefaults loads the stored ones into the data manager.</summary>
    internal class TzIsDefaultManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.IsDefault;

        /// <summary>The stored defaults of the client (the data manager's own stay where the client has none).</summary>
        internal TzCommandError GetDefaults()
        {
            DataTable stored = null;
            TzCommandError err = parent.FindData(ref stored, TzTable.IsDefault, enumClientFID, new TzCriteria(), null);
            // When the client has no stored defaults, this returns Ok and the data manager's
            // defaults stay as they were.
            if (err != TzCommandError.Ok || stored == null || stored.Rows.Count == 0)
                return err;
            var row = new TzDataRow(TzTable.IsDefault);
            // Only the first stored row is read; any further rows are ignored.
            row.Import(stored.Rows[0], false);
            parent.defCountryFID = Read(row, TzIsDefaultFilter.CountryFID, parent.defCountryFID);
            parent.defLanguageFID = Read(row, TzIsDefaultFilter.LanguageFID, parent.defLanguageFID);
            parent.defCurrencyFID = Read(row, TzIsDefaultFilter.DefaultCurrencyFID, parent.defCurrencyFID);
            parent.defDebtorPaymentTermFID = Read(row, TzIsDefaultFilter.DEFDEBTOR_PAYTERMFID, parent.defDebtorPaymentTermFID);
            parent.defCreditorPaymentTermFID = Read(row, TzIsDefaultFilter.DEFCREDITOR_PAYTERMFID, parent.defCreditorPaymentTermFID);
            parent.defCreditPaymentTypeFID = Read(row, TzIsDefaultFilter.creditPaymentMethod, parent.defCreditPaymentTypeFID);
            parent.defDebitPaymentTypeFID = Read(row, TzIsDefaultFilter.debitPaymentMethod, parent.defDebitPaymentTypeFID);
            parent.defDebtorDiscountAccountFID = Read(row, TzIsDefaultFilter.DefDebtorDiscountAccountFID, parent.defDebtorDiscountAccountFID);
            parent.defCreditorDiscountAccountFID = Read(row, TzIsDefaultFilter.DefCreditorDiscountAccountFID, parent.defCreditorDiscountAccountFID);
            parent.defDebtorWriteOffAccountFID = Read(row, TzIsDefaultFilter.DefDebtorWriteOffAccountFID, parent.defDebtorWriteOffAccountFID);
            parent.defCreditorWriteOffAccountFID = Read(row, TzIsDefaultFilter.DefCreditorWriteOffAccountFID, parent.defCreditorWriteOffAccountFID);
            parent.defFeeAccountFID = Read(row, TzIsDefaultFilter.DefFeeAccountFID, parent.defFeeAccountFID);
            parent.defDebtorAccountFID = Read(row, TzIsDefaultFilter.DefDebitAccountFID, parent.defDebtorAccountFID);
            parent.defCreditorAccountFID = Read(row, TzIsDefaultFilter.DefCreditAccountFID, parent.defCreditorAccountFID);
            parent.defRepLanguageFID = Read(row, TzIsDefaultFilter.CurrentRepLanguageFID, parent.defRepLanguageFID);
            return err;
        }

        private static int Read(TzDataRow row, Enum field, int current)
        {
            TzDataCell cell = row[field];
            // A null value or a value of 0 or less keeps the current default. For example, a cell
            // of 0 with a current value of 5 gives 5, and a cell of 12 gives 12.
            return cell.IsNull || cell.IntValue <= 0 ? current : cell.IntValue;
        }
    }

    /// <summary>The COA tree; an element whose group is not in the imported tree is put into the root group.</summary>
    internal class TzCOATreeViewManager : TzReferencingTableManager
    {
        internal override TzTable TableEnum => TzTable.COATreeView;

        /// <summary>
        /// Always places the element in the root group (0) with no swap partner (-1). prevID is
        /// left as the caller passed it.
        /// </summary>
        internal TzCommandError GetPosition(TzDataRow row, ref int prevID, ref int groupID, ref int swapID)
        {
            groupID = 0;
            swapID = -1;
            return TzCommandError.success;
        }
    }

    /// <summary>
    /// The defaults of a template client, for a new client made from it: PrepareDefaults puts
    /// the template's default settings (its IsDefault rows) into a data set that the data
    /// manager then imports for the new client (ImportDefaults).
    /// </summary>
    internal class TzDefaultsManager
    {
        private readonly TzNetClient TZ_CI;

        internal TzDefaultsManager(TzNetClient TZ_CI)
        {
            this.TZ_CI = TZ_CI;
        }

        internal TzCommandError PrepareDefaults(bool withDefaults, Guid templateClientGuid, int clientID, Guid clientGUID, DataSet ds, TzDBManager dbm)
        {
            // No defaults wanted, or no template client: nothing is added to ds.
            if (!withDefaults || templateClientGuid == Guid.Empty)
                return TzCommandError.Ok;
            // Changes the caller's dbm. The criterion is added to the criteria dbm already holds,
            // not put in their place.
            dbm.Table = TzTable.IsDefault;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.sqlHelper.ClientCache.FindClient(templateClientGuid).ID, true);
            DataTable defaults;
            TzCommandError err = dbm.dbSelect(out defaults);
            if (err != TzCommandError.Ok)
                return err;
            // Named after the IsDefault table so that the import can find it in ds by that name.
            // DataTableCollection.Add throws DuplicateNameException if ds already has a table with
            // that name.
            defaults.TableName = TzTableProvider.Instance.GetTableName(TzTable.IsDefault);
            ds.Tables.Add(defaults);
            return TzCommandError.Ok;
        }
    }
}
