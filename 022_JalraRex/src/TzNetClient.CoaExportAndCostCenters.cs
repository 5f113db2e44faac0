/*
 * Builds an HRM2 chart-of-accounts export and handles saving and deleting chart-of-accounts views
 * and reading or deleting cost centers. The export reads an ExportHRM2Dto from the incoming query
 * and loads the HRM2 schema into a DataSet. It then gathers account balances for the current and
 * previous fiscal year and budgets for the current, next and previous year. COAItemManager turns
 * these into a tree, which AddItem writes recursively into tblStrukturHK under one level-1 section
 * row per chart/area pair. The XML is written to a temp file and attached to sendQuery. The other
 * methods read input from ds_in or GetDataTableIn and answer through ds_out or AddOutTable.
 */
using System;
using IxtaVik;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ObbenixCommon.Types;
using System.IO;
using System.Collections;
using ObbenixCommon.Types.DTO;

namespace JalraRex
{
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        #region Business Logic
        /// <summary>
        /// Returns InvalidInput for a missing or invalid DTO, the first non-OK error from any query
        /// or calculation, or OK once the XML file is attached.
        /// </summary>
        internal TzCommandError bllCoaExportHRM2()
        {
            var dto = this.readQuery.GetObject<ExportHRM2Dto>(0);

            if (dto == null || dto.Settings == null || !dto.Settings.IsValid())
            {
                return TzCommandError.InvalidInput;
            }

            var xmlSchema = JalraRex.Properties.Resources.HRM2_XML_SCHEMA;

            // The DataSet is disposed only after WriteXml at the end of this block, so every row
            // must be added before then.
            using (var ds = new DataSet()) {

                using (StringReader strr = new StringReader(xmlSchema))
                {
                    ds.ReadXmlSchema(strr);
                }


                var dt = ds.Tables["tblStrukturHK"];

                // A default of 0 lets new rows, above all the section rows created below, start at
                // 0 instead of DBNull, so the unboxing casts in the section sums and in IsEmpty
                // work on the first addition.
                dt.Columns["SaldoA"].DefaultValue = 0;
                dt.Columns["SaldoE"].DefaultValue = 0;
                dt.Columns["SaldoVjA"].DefaultValue = 0;
                dt.Columns["SaldoVjE"].DefaultValue = 0;

                dt.Columns["BudgetA"].DefaultValue = 0;
                dt.Columns["BudgetE"].DefaultValue = 0;
                dt.Columns["BudgetFjA"].DefaultValue = 0;
                dt.Columns["BudgetFjE"].DefaultValue = 0;

                dt.Columns["SaldoVjA_MndAlt"].DefaultValue = 0;
                dt.Columns["SaldoVjE_MndAlt"].DefaultValue = 0;

                dt.Columns["SaldoVjA_MndAlt2"].DefaultValue = 0;
                dt.Columns["SaldoVjE_MndAlt2"].DefaultValue = 0;

                // The same manager serves every query in this method and in GetBudgetDictionary;
                // each query sets Table and SelFlt and adds its own criteria before calling
                // dbSelect.
                var dbm = new TzDBManager(this, false);

                dbm.Table = TzTable.ACCOUNTS;
                // Only the ID column is selected; the balance calculation below fills accDt
                // through its ref parameter.
                dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.ID;
                dbm.Criteria.Add(TzAccountFrnFilter.CLIENT_ID, TzSQLOperator.EqualTo, this.ClientID);
                DataTable accDt;

                var err = dbm.dbSelect(out accDt);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                var startDate = DateTime.MinValue;
                var endDate = DateTime.MinValue;
                // Loads the start and end of the current fiscal year, the range for the current
                // balances.
                err = SQLTransaction.GetDates(TZ_CI, ref startDate, ref endDate, intFYID: this.FiscalYearID);
                if (err != TzCommandError.OK)
                {
                    return err;
                }
                err = TzReportCalculator.GetAccountsBalance(this, this.TZ_CI.ClientID, this.TableColumnToArray(accDt, "accountID"), startDate, endDate, true, false, false, ref accDt);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                var prevStartDate = DateTime.MinValue;
                var prevEndDate = DateTime.MinValue;
                // When the previous fiscal year ID equals the current one, prevStartDate and
                // prevEndDate keep DateTime.MinValue and the balance query below runs with that
                // range.
                if (this.FiscalYearID != this.PreviousFiscalYearID)
                {
                    err = SQLTransaction.GetDates(TZ_CI, ref prevStartDate, ref prevEndDate, intFYID: this.PreviousFiscalYearID);
                    if (err != TzCommandError.OK)
                    {
                        return err;
                    }
                }

                DataTable prevAccDt = null;
                // Uses the same account IDs as the current query, so the later lookup by accountID
                // can find every current account in prevAccDt.
                err = TzReportCalculator.GetAccountsBalance(this, this.TZ_CI.ClientID, this.TableColumnToArray(accDt, "accountID"), prevStartDate, prevEndDate, true, false, false, ref prevAccDt);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                IDictionary<int, decimal> accBudgetDict;
                // Budgets for the current, next and previous fiscal year feed the budget,
                // futureBudget and prevBudget columns.
                err = this.GetBudgetDictionary(dbm, this.FiscalYearID, out accBudgetDict);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                IDictionary<int, decimal> accBudgetFutureDict;
                err = this.GetBudgetDictionary(dbm, this.NextFiscalYearID, out accBudgetFutureDict);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                IDictionary<int, decimal> prevAccBudgetDict;
                err = this.GetBudgetDictionary(dbm, this.PreviousFiscalYearID, out prevAccBudgetDict);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                accDt.Columns.Add("budget", typeof(decimal));
                accDt.Columns.Add("prevBudget", typeof(decimal));
                accDt.Columns.Add("futureBudget", typeof(decimal));

                // Every account gets all three budget columns; an account without budget periods
                // in a year gets 0 rather than DBNull.
                foreach (DataRow accDr in accDt.Rows)
                {
                    decimal saldo;
                    int accountID = (int)accDr["accountID"];
                    if (accBudgetDict.TryGetValue(accountID, out saldo))
                    {
                        accDr["budget"] = saldo;
                    }
                    else
                    {
                        accDr["budget"] = 0;
                    }

                    decimal futureSaldo;
                    if (accBudgetFutureDict.TryGetValue(accountID, out futureSaldo))
                    {
                        accDr["futureBudget"] = futureSaldo;
                    }
                    else
                    {
                        accDr["futureBudget"] = 0;
                    }

                    decimal prevBudget;
                    if (prevAccBudgetDict.TryGetValue(accountID, out prevBudget))
                    {
                        accDr["prevBudget"] = prevBudget;
                    }
                    else
                    {
                        accDr["prevBudget"] = 0;
                    }
                }

                accDt.Columns.Add("prevBalance", typeof(decimal));
                // ToDictionary throws on a duplicate accountID, and the indexer in the loop throws
                // when an account from accDt is missing in prevAccDt.
                var prevAccBalanceDict = prevAccDt.AsEnumerable().ToDictionary(dr => (int)dr["accountID"], dr => dr);
                foreach (var accDr in accDt.Rows.Cast<DataRow>())
                {
                    var prevAccDr = prevAccBalanceDict[(int)accDr["accountID"]];
                    accDr["prevBalance"] = prevAccDr["balance"];
                }

                // Selects the client's chart-of-accounts views; their IDs decide which charts
                // BuildCOA puts into the tree.
                dbm.Table = TzTable.COAVIEWS;
                dbm.SelFlt = dbm.SelFlt.Empty | TzCOAFilter.ID | TzCOAFilter.ISDEFAULT | TzCOAFilter.NAME;
                dbm.Criteria.Add(TzCOAFilter.CLIENT_ID, TzSQLOperator.EqualTo, this.ClientID);
                TzDataTable coaDT;

                err = dbm.dbSelect(out coaDT);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                dbm.Table = TzTable.ACCOUNT_AREAS;
                dbm.SelFlt = dbm.SelFlt.Empty | TzAccountAreaFilter.ID | TzAccountAreaFilter.NAME;
                dbm.Criteria.Add(TzAccountAreaFilter.CLIENT_ID, TzSQLOperator.EqualTo, this.ClientID);
                TzDataTable accAreaDT;

                err = dbm.dbSelect(out accAreaDT);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                // Maps account area ID to its row so the section titles can take the area name.
                var accAreaDict = accAreaDT.Rows.ToDictionary(i => i.ID, p => p);

                IDictionary<string, string> accAreaName;
                IDictionary<string, string> accAreaNumbers;
                // Both dictionaries are keyed by GetIdString(coaId, areaId); the first gives the
                // Bereich value, the second the KontoNr of the section row.
                err = this.GetAccAreaMapingDictionary(dto, out accAreaName, out accAreaNumbers);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                // These names must match the keys of each COAItem's BalanceItems, because GetValue
                // reads amounts by exactly these strings.
                var balanceItemsNames = new[] { "prevBalance", "balance", "currDebitAmount", "currCreditAmount", "budget", "futureBudget", "prevBudget" };

                var coaItemMngr = new COAItemManager(this, balanceItemsNames);

                err = coaItemMngr.BuildCOA(coaDT.Rows.Select(i => i[TzCOAFilter.ID].IntValue).ToArray(), accDt, prevAccDt);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                var sectionDict = new Dictionary<string, DataRow>();

                // Top-level items enter at Stufe 2; AddItem returns null for item types it does
                // not export, for items whose chart/area pair has no mapping, and for items with
                // no amounts.
                foreach (var item in coaItemMngr.TopLevelItems)
                {
                    var addedDr = this.AddItem(item, dt, accAreaName, false);

                    if (addedDr != null)
                    {
                        // Items of the same chart and area share one section row, made the first
                        // time that key is seen and added after that item's own rows.
                        var key = this.GetIdString(item.COAFID, item.AccountAreaFID);
                        DataRow drSection;
                        if (!sectionDict.TryGetValue(key, out drSection))
                        {
                            drSection = dt.NewRow();
                            dt.Rows.Add(drSection);
                            drSection["Stufe"] = 1;
                            // Gives an empty string for the Bilanz, ER and IR sections and "LR" or
                            // "IR" for the two AG sections, as set in GetAccAreaMapingDictionary.
                            drSection["KontoNr"] = this.GetAccountAreaAccNum(item.COAFID, item.AccountAreaFID, accAreaNumbers);
                            drSection["Bezeichnung"] = accAreaDict[item.AccountAreaFID][TzAccountAreaFilter.NAME].StringTrimValue;
                            sectionDict.Add(key, drSection);
                        }

                        // The Bereich lookup uses the same key as the section, so every item under
                        // one section row carries the same Bereich and overwriting it is harmless.
                        drSection["Bereich"] = addedDr["Bereich"];
                        drSection["Typ"] = "Titel";

                        // Adds the eight amount columns of each surviving top-level item into its
                        // section; two items with SaldoA 100 and 50 give the section SaldoA 150.
                        // SaldoSoll and SaldoHaben are not summed here.
                        drSection["SaldoA"] = (decimal)drSection["SaldoA"] + (decimal)addedDr["SaldoA"];
                        drSection["SaldoE"] = (decimal)drSection["SaldoE"] + (decimal)addedDr["SaldoE"];
                        drSection["SaldoVjA"] = (decimal)drSection["SaldoVjA"] + (decimal)addedDr["SaldoVjA"];
                        drSection["SaldoVjE"] = (decimal)drSection["SaldoVjE"] + (decimal)addedDr["SaldoVjE"];

                        drSection["BudgetA"] = (decimal)drSection["BudgetA"] + (decimal)addedDr["BudgetA"];
                        drSection["BudgetE"] = (decimal)drSection["BudgetE"] + (decimal)addedDr["BudgetE"];
                        drSection["BudgetFjA"] = (decimal)drSection["BudgetFjA"] + (decimal)addedDr["BudgetFjA"];
                        drSection["BudgetFjE"] = (decimal)drSection["BudgetFjE"] + (decimal)addedDr["BudgetFjE"];
                    }
                }

                if (err != TzCommandError.OK)
                {
                    return err;
                }

                var tmpFName = TzTypesSettings.GetTempFileName(false);
                // WriteSchema puts the schema inline in the XML file, so the file carries its own
                // column definitions.
                ds.WriteXml(tmpFName, XmlWriteMode.WriteSchema);

                // The temp file goes to the client as the "hrm2" attachment on the outgoing query.
                var attach = new TzQueryAttachment("hrm2", tmpFName, false, 0);
                attach.removable = true;
                this.sendQuery.Attachments.Add(attach);
            }

            return TzCommandError.OK;
        }

        /// <summary>
        /// Each of the five area IDs in Settings must exist in dto.Areas, since FirstOrDefault
        /// returns null for a missing one and its CoaID is then read. Two settings that give the
        /// same chart/area pair make Dictionary.Add throw. Otherwise the method always returns OK.
        /// </summary>
        private TzCommandError GetAccAreaMapingDictionary(ExportHRM2Dto dto, out IDictionary<string, string> dictSeciotns, out IDictionary<string, string> accNumbers)
        {
            var bilanz = dto.Areas.Where(i => i.ID == dto.Settings.BilanzAreaID).FirstOrDefault();
            var er = dto.Areas.Where(i => i.ID == dto.Settings.ERAreaID).FirstOrDefault();
            var ir = dto.Areas.Where(i => i.ID == dto.Settings.IRAreaID).FirstOrDefault();
            var agEr = dto.Areas.Where(i => i.ID == dto.Settings.AGERAreaID).FirstOrDefault();
            var agIr = dto.Areas.Where(i => i.ID == dto.Settings.AGIRAreaID).FirstOrDefault();

            dictSeciotns = new Dictionary<string, string>();
            dictSeciotns.Add(this.GetIdString(bilanz.CoaID, bilanz.AreaID), "Bilanz");
            dictSeciotns.Add(this.GetIdString(er.CoaID, er.AreaID), "ER");
            dictSeciotns.Add(this.GetIdString(ir.CoaID, ir.AreaID), "IR");
            dictSeciotns.Add(this.GetIdString(agEr.CoaID, agEr.AreaID), "AG ER");
            dictSeciotns.Add(this.GetIdString(agIr.CoaID, agIr.AreaID), "AG IR");

            // Only the two AG sections get an account number; the other three are mapped to an
            // empty string rather than left out, so a lookup for them still succeeds.
            accNumbers = new Dictionary<string, string>();
            accNumbers.Add(this.GetIdString(bilanz.CoaID, bilanz.AreaID), string.Empty);
            accNumbers.Add(this.GetIdString(er.CoaID, er.AreaID), string.Empty);
            accNumbers.Add(this.GetIdString(ir.CoaID, ir.AreaID), string.Empty);
            accNumbers.Add(this.GetIdString(agEr.CoaID, agEr.AreaID), "LR");
            accNumbers.Add(this.GetIdString(agIr.CoaID, agIr.AreaID), "IR");

            return TzCommandError.OK;
        }

        /// <summary>
        /// Returns null when the chart/area pair is not one of the five configured sections;
        /// AddItem drops such items and logs them.
        /// </summary>
        private string GetAccountAreaName(int coaId, int accAreaId, IDictionary<string, string> dict)
        {
            string name;
            if (dict.TryGetValue(this.GetIdString(coaId, accAreaId), out name))
            {
                return name;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for an unmapped pair, and the section row then gets a DBNull-valued
        /// KontoNr.
        /// </summary>
        private string GetAccountAreaAccNum(int coaId, int accAreaId, IDictionary<string, string> dict)
        {
            string num;
            if (dict.TryGetValue(this.GetIdString(coaId, accAreaId), out num))
            {
                return num;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sums every budget period amount of the given fiscal year per account, then rounds each
        /// total to two decimals away from zero; periods of 10.005 and 5.000 give 15.005, stored as
        /// 15.01. Returns the dbSelect error, or OK.
        /// </summary>
        private TzCommandError GetBudgetDictionary(TzDBManager dbm, int fiscalYear, out IDictionary<int, decimal> dict)
        {
            dict = new Dictionary<int, decimal>();

            dbm.Table = TzTable.BUDGET_PERIODS;
            dbm.SelFlt = dbm.SelFlt.Empty | TzBudgetPeriodFilter.AMOUNT | TzBudgetPeriodFilter.ACCOUNT_ID;
            dbm.Criteria.Add(TzBudgetPeriodFrnFilter.FISCAL_YEAR_ID, TzSQLOperator.EqualTo, fiscalYear);
            TzDataTable bpDT;

            var err = dbm.dbSelect(out bpDT);
            if (err != TzCommandError.OK)
            {
                return err;
            }

            foreach (var dr in bpDT.Rows)
            {
                decimal accValue;
                // TryGetValue leaves accValue at 0 for an account's first period, so the next line
                // both creates and adds to the total.
                dict.TryGetValue(dr[TzBudgetPeriodFilter.ACCOUNT_ID].IntValue, out accValue);
                dict[dr[TzBudgetPeriodFilter.ACCOUNT_ID].IntValue] = accValue + dr[TzBudgetPeriodFilter.AMOUNT].DecimalValue;
            }

            // Keys are copied to a list because assigning to the dictionary while enumerating its
            // Keys would throw.
            foreach (int accId in dict.Keys.ToList())
            {
                dict[accId] = Decimal.Round(dict[accId], 2, MidpointRounding.AwayFromZero);
            }

            return err;
        }

        /// <summary>
        /// Adds one row for the item and, for titles, its subtree in pre-order, and returns that
        /// row or null when nothing was kept. Titles sum the amounts of their surviving children;
        /// accounts take them from BalanceItems.
        /// </summary>
        private DataRow AddItem(COAItem item, DataTable dt, IDictionary<string, string> accAreaDict, bool addEmptyItems, DataRow parentRow = null)
        {
            // Only the four account and title types are exported; any other tree item type, with
            // its whole subtree, is skipped.
            if (item.Type != TzTreeItemType.AccountTitle &&
                item.Type != TzTreeItemType.Account &&
                item.Type != TzTreeItemType.IdentifiedAccountTitle &&
                item.Type != TzTreeItemType.IdentifiedAccount)
            {
                return null;
            }

            var dr = dt.NewRow();
            dr["KontoNr"] = item.Code;
            dr["Bezeichnung"] = item.Name;
            // Account and IdentifiedAccount rows are typed "Konto"; the two title types are typed
            // "Titel".
            dr["Typ"] = item.Type == TzTreeItemType.Account || item.Type == TzTreeItemType.IdentifiedAccount ? "Konto" : "Titel";
            var accArea = this.GetAccountAreaName(item.COAFID, item.AccountAreaFID, accAreaDict);
            if (accArea == null)
            {
                TzServer.LogMessage("HRM2Export", "Item in wrong COA or Account Area " + item.Code, LogLevel.Error);
                return null;
            }
            dr["Bereich"] = accArea;
            // Top-level items are Stufe 2, one below the section rows, and each child is one level
            // deeper. The unboxing cast requires the schema's Stufe column to hold byte values.
            dr["Stufe"] = parentRow == null ? 2 : (byte)parentRow["Stufe"] + 1;

            // The row is added before the children are processed so that their rows follow it in
            // table order.
            dt.Rows.Add(dr);

            if (item.Type == TzTreeItemType.AccountTitle || item.Type == TzTreeItemType.IdentifiedAccountTitle)
            {
                var emptyItem = true;
                // Null children are skipped, and a child that returns null adds nothing to the
                // title's sums.
                foreach (COAItem child in item.Items)
                {
                    if (child != null)
                    {
                        var addcedChild = this.AddItem(child, dt, accAreaDict, addEmptyItems, dr);
                        if (addcedChild != null)
                        {
                            emptyItem = false;
                            // SumDecValue treats DBNull as 0, so the title's running total works
                            // whether or not a column was set earlier.
                            dr["SaldoA"] = this.SumDecValue(dr, addcedChild, "SaldoA");
                            dr["SaldoE"] = this.SumDecValue(dr, addcedChild, "SaldoE");
                            dr["SaldoVjA"] = this.SumDecValue(dr, addcedChild, "SaldoVjA");
                            dr["SaldoVjE"] = this.SumDecValue(dr, addcedChild, "SaldoVjE");

                            dr["BudgetA"] = this.SumDecValue(dr, addcedChild, "BudgetA");
                            dr["BudgetE"] = this.SumDecValue(dr, addcedChild, "BudgetE");
                            dr["BudgetFjA"] = this.SumDecValue(dr, addcedChild, "BudgetFjA");
                            dr["BudgetFjE"] = this.SumDecValue(dr, addcedChild, "BudgetFjE");
                        }
                    }
                }
                // A title is dropped when none of its children produced a row, even though the
                // title row was already added; it is removed again here.
                if (!addEmptyItems && emptyItem)
                {
                    dt.Rows.Remove(dr);
                    return null;
                }
            }
            else
            {
                // Asset and expense balances go to the A columns unchanged; all other account
                // types go to the E columns with the balance negated, so a balance of -500 becomes
                // SaldoE 500. futureBudget is not negated.
                if (item.AccountType == TzAccountTypeEnum.Asset || item.AccountType == TzAccountTypeEnum.Expense)
                {
                    dr["SaldoA"] = this.GetValue(item, "balance");
                    dr["SaldoVjA"] = this.GetValue(item, "prevBalance");
                    dr["BudgetFjA"] = this.GetValue(item, "futureBudget");
                    dr["SaldoE"] = 0;
                    dr["SaldoVjE"] = 0;
                    dr["BudgetFjE"] = 0;
                }
                else
                {
                    dr["SaldoE"] = -this.GetValue(item, "balance");
                    dr["SaldoVjE"] = -this.GetValue(item, "prevBalance");
                    dr["BudgetFjE"] = this.GetValue(item, "futureBudget");
                    dr["SaldoA"] = 0;
                    dr["SaldoVjA"] = 0;
                    dr["BudgetFjA"] = 0;
                }

                //nur diese Salden sind für die effektiven Veränderungen wichtig
                dr["SaldoSoll"] = this.GetValue(item, "currDebitAmount");
                dr["SaldoHaben"] = this.GetValue(item, "currCreditAmount");

                // For asset and liability accounts, BudgetA and BudgetE hold the period's debit
                // and credit amounts, swapped for liabilities. Expense accounts put their budget
                // into BudgetA, and all other types into BudgetE. Whichever column is left unset
                // keeps its default of 0.
                if (item.AccountType == TzAccountTypeEnum.Asset || item.AccountType == TzAccountTypeEnum.Liability)
                {
                    if (item.AccountType == TzAccountTypeEnum.Asset)
                    {
                        dr["BudgetA"] = dr["SaldoSoll"];
                        dr["BudgetE"] = dr["SaldoHaben"];
                    }
                    else
                    {
                        dr["BudgetA"] = dr["SaldoHaben"];
                        dr["BudgetE"] = dr["SaldoSoll"];
                    }
                }
                else if (item.AccountType == TzAccountTypeEnum.Expense)
                {
                    dr["BudgetA"] = this.GetValue(item, "budget");
                }
                else
                {
                    dr["BudgetE"] = this.GetValue(item, "budget");
                }

                // An account row whose ten amounts are all zero is taken out again and the caller
                // gets null.
                if (!addEmptyItems && this.IsEmpty(dr))
                {
                    dt.Rows.Remove(dr);
                    return null;
                }
            }

            return dr;
        }

        /// <summary>
        /// All ten columns must be non-null for the casts; account rows set SaldoSoll and
        /// SaldoHaben before this is called, and the other eight are assigned or default to 0.
        /// </summary>
        private bool IsEmpty(DataRow dr)
        {
            return (decimal)dr["SaldoA"] == decimal.Zero
                && (decimal)dr["SaldoE"] == decimal.Zero
                && (decimal)dr["SaldoVjA"] == decimal.Zero
                && (decimal)dr["SaldoVjE"] == decimal.Zero
                && (decimal)dr["BudgetA"] == decimal.Zero
                && (decimal)dr["BudgetE"] == decimal.Zero
                && (decimal)dr["BudgetFjA"] == decimal.Zero
                && (decimal)dr["BudgetFjE"] == decimal.Zero

                && (decimal)dr["SaldoSoll"] == decimal.Zero
                && (decimal)dr["SaldoHaben"] == decimal.Zero;
        }

        /// <summary>
        /// Builds the composite dictionary key; chart 3 and area 7 give "3-7".
        /// </summary>
        private string GetIdString(int coaId, int accAreaId)
        {
            return $"{coaId}-{accAreaId}";
        }

        /// <summary>
        /// Unboxes the named balance item, so the stored value must be a boxed decimal under one of
        /// the names passed to COAItemManager.
        /// </summary>
        private decimal GetValue(COAItem item, string name)
        {
            return (decimal)item.BalanceItems[name];
        }

        private decimal SumDecValue(DataRow dr1, DataRow dr2, string columnName)
        {
            var v1 = dr1.IsNull(columnName) ? 0 : (decimal)dr1[columnName];
            var v2 = dr2.IsNull(columnName) ? 0 : (decimal)dr2[columnName];
            return v1 + v2;
        }

        /// <summary>
        /// Checks that the input table has one row with ID, default-view and name columns. It then
        /// requires the New right for a new row or the Modi right for an existing one, imports the
        /// row and returns it through AddOutTable.
        /// </summary>
        internal TzCommandError bllSaveCoaView()
        {
            TzCommandError err = TzCommandError.Unknown;
            err = TzDataManager.CheckInputValues(this, (TzTable)TzNetClient.MAX_LINE_BEFORE, 1, TzFilter.EmptyFilter | TzCOAViewFilter.ID | TzCOAViewFilter.DEFAULT_COA_VIEW | TzCOAViewFilter.NAME);
            if (err != TzCommandError.OK)
                return err;

            TzDataRow newRow = new TzDataRow(this.GetDataTableIn((TzTable)TzNetClient.MAX_LINE_BEFORE).Rows[0]);

            if (newRow.IsNew)
            {
                if (!this.Access(TzAccessMethod.New))
                    return TzCommandError.M_Right;
            }
            else
            {
                if (!this.Access(TzAccessMethod.Modi))
                    return TzCommandError.M_Right;
            }

            TzDataManager dataManager = new TzDataManager(this, true);
            err = dataManager.ImportLocalRow(newRow);
            if (err != TzCommandError.OK)
                return err;

            this.AddOutTable(newRow.ExportToDataTable());
            return err;
        }

        /// <summary>
        /// Reads the view's default-view value and counts the views that share it. It refuses with
        /// NoRemainingCoaViews when that count is 1 or less, so the last view of a group cannot be
        /// removed.
        /// </summary>
        internal TzCommandError bllDeleteCoaView()
        {
            TzCommandError err = TzCommandError.Unknown;
            TzDBManager dbm = new TzDBManager(this);
            err = TzDataManager.CheckInputValues(this, (TzTable)TzNetClient.MAX_LINE_BEFORE, 1, TzFilter.EmptyFilter | TzCOAViewFilter.ID);
            if (err != TzCommandError.OK)
                return err;

            TzDataRow tzdr = new TzDataRow(this.GetDataTableIn((TzTable)TzNetClient.MAX_LINE_BEFORE).Rows[0]);

            dbm.Table = (TzTable)TzNetClient.MAX_LINE_BEFORE;
            dbm.SelFlt = dbm.SelFlt.Empty | TzCOAViewFilter.DEFAULT_COA_VIEW;
            dbm.Criteria.Add(tzdr.PKeyEnum, TzSQLOperator.EqualTo, tzdr.PKey.IntValue);

            TzDataTable dt = null;
            err = dbm.dbSelect(out dt);
            if (err != TzCommandError.OK)
                return err;

            // Zero rows also end here, with TooManyRecords_Internal, because any count other than
            // 1 fails the check.
            if (dt.Rows.Count != 1)
                return TzCommandError.TooManyRecords_Internal;


            int defaultID = dt.Rows[0][TzCOAViewFilter.DEFAULT_COA_VIEW].IntValue;
            dbm.Table = (TzTable)TzNetClient.MAX_LINE_BEFORE;
            dbm.SelFlt = dbm.SelFlt.Empty | TzCOAViewFilter.ID;
            dbm.Criteria.Add(TzCOAViewFilter.DEFAULT_COA_VIEW, TzSQLOperator.EqualTo, defaultID);

            int viewCount = 0;
            err = dbm.dbCount(out viewCount);
            if (err != TzCommandError.OK)
                return err;

            if (viewCount <= 1)
                return TzCommandError.NoRemainingCoaViews;


            // The view row is deleted first and its saved tree states afterwards; if the second
            // delete fails, the error is returned after the view is already gone.
            dbm.Table = (TzTable)TzNetClient.MAX_LINE_BEFORE;
            dbm.Criteria.Add(tzdr.PKeyEnum, TzSQLOperator.EqualTo, tzdr.PKey.IntValue);
            err = dbm.dbDelete();
            if (err != TzCommandError.OK)
                return err;

            dbm.Table = TzTable.COA_TREE_VIEW_STATES;
            dbm.Criteria.Add(TzCOATreeViewStateFilter.COA_VIEW_ID, TzSQLOperator.EqualTo, tzdr.PKey.IntValue);
            err = dbm.dbDelete();
            if (err != TzCommandError.OK)
                return err;

            this.AddOutTable(tzdr.ExportToDataTable());
            return err;
        }
        #endregion

        #region Cost Centers
        /// <summary>
        /// Returns two tables in ds_out, first the table from GetCostCenterTable and then the
        /// client's cost centers ordered by COA short name. Both tables are added even without a
        /// cost-center licence, but then with no rows.
        /// </summary>
        internal TzCommandError GetCostCenterList()
        {
            TzCommandError err = TzCommandError.Unknown;

            TzDBManager dbm = new TzDBManager(this);

            DataTable leftCOADT = null;
            err = GetCostCenterTable(false, null, false, ref leftCOADT);
            if (err != TzCommandError.OK)
                return err;


            dbm.Table = TzTable.COST_CENTER;

            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzCostCenterMethodFrnFilter.COA_TITEL | TzCostCenterMethodFrnFilter.COASHORTNAME;

            dbm.Criteria.Add(TzCostCenterMethodFrnFilter.CLIENT_ID, TzSQLOperator.EqualTo, this.ClientID);
            dbm.Order.Add(TzCostCenterMethodFrnFilter.COASHORTNAME);

            DataTable outCostCenterDT = null;
            err = dbm.dbSelect(out outCostCenterDT);
            if (err != TzCommandError.OK)
                return err;

            // The licence check runs after both queries, so their errors are returned whether or
            // not the feature is licensed.
            var isCostCenterLicensed = (TzLicenseManager.GetInstance(Login).AllLicenseItems[TzLicenseItemType.CostCenter] as ITzLicenseItem).Licensed;

            if (!isCostCenterLicensed)
            {
                leftCOADT.Rows.Clear();
                outCostCenterDT.Rows.Clear();
            }

            this.ds_out.Tables.Add(leftCOADT);
            this.ds_out.Tables.Add(outCostCenterDT);
            return TzCommandError.OK;
        }

        /// <summary>
        /// Reads costCenterID from the first row of the CostCenter input table and returns the
        /// matching cost center rows, with COA title and short name, in ds_out.
        /// </summary>
        internal TzCommandError GetCostCenter()
        {
            TzCommandError err = TzCommandError.Unknown;

            err = CheckOnInputValues(ds_in, "CostCenter", 1, new object[] { "costCenterID", "System.Int32" });
            if (err != TzCommandError.OK)
                return err;

            DataTable dt = ds_in.Tables["CostCenter"];

            int costCenterId = (int)dt.Rows[0]["costCenterID"];

            TzDBManager dbm = new TzDBManager(this) { Table = TzTable.COST_CENTER };

            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzCostCenterMethodFrnFilter.COA_TITEL | TzCostCenterMethodFrnFilter.COASHORTNAME;

            dbm.Criteria.Add(TzCostCenterMethodFilter.COST_CENTER_ID, TzSQLOperator.EqualTo, costCenterId);

            // dt is replaced by the query result, so the table added to ds_out is a new one and
            // not the input table held by ds_in.
            err = dbm.dbSelect(out dt);
            if (err != TzCommandError.OK)
                return err;

            ds_out.Tables.Add(dt);
            return TzCommandError.OK;
        }

        /// <summary>
        /// Removes the cost centers listed in the CostCenter input table through TzRemover, then
        /// echoes the input rows back.
        /// </summary>
        internal TzCommandError DeleteCostCenter()
        {
            TzCommandError err = TzCommandError.Unknown;

            err = CheckOnInputValues(ds_in, "CostCenter", -1, new object[] { "costCenterID", "System.Int32" });
            if (err != TzCommandError.OK)
                return err;

            DataTable dt = ds_in.Tables["CostCenter"];

            TzRemover remover = new TzRemover(dt);
            err = remover.Remove(this, ds_out);
            if (err != TzCommandError.OK)
                return err;

            // A DataTable can belong to only one DataSet; dt still belongs to ds_in, so a copy is
            // added to ds_out.
            this.ds_out.Tables.Add(dt.Copy());
            return TzCommandError.OK;
        }
        #endregion
    }
}
