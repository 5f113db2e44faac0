/*
 * Runs client-scoped commands for ISO code conversion on the currency, country and language
 * tables, for one client flag, and for fiscal years (list, wizard data, create, load, save,
 * delete). Each method reads its request tables from ds_in and validates them with
 * CheckOnInputValues or TzDataManager.CheckInputValues. It then reads or changes the database
 * through a TzDBManager, adds result tables with AddOutTable, and returns the first error code
 * other than NoError that it meets. Database changes made before such an error are not undone by
 * this code. The longest path is bllNewFY: it inserts the year, then creates its number ranges,
 * optionally copies budgets, attaches the result account and the user link, and finally refreshes
 * the client cache and notifies connected clients.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex {
    public partial class TzNetClient {

        /// <summary>
        /// Renames an ISO code in one of three tables for every row of ISOValues. If the converted
        /// code already exists for this client, the rows are merged instead: the original row is
        /// deleted and every column in other tables that is linked to its ID is set to the
        /// surviving row's ID.
        /// </summary>
        internal TzCommandError ConvertISO() {
            // ISOValues is checked with -1 where ISOTable is checked with 1, and the loop below
            // handles every ISOValues row, while ISOTable is read only at row 0.
            TzCommandError err = CheckOnInputValues(ds_in, "ISOValues", -1,
                "originalCode", "System.String", -1, "convertedCode", "System.String", -1);
            if(err != TzCommandError.NoError) {
                return err;
            }
            err = CheckOnInputValues(ds_in, "ISOTable", 1, "tableEnum", "System.Int32");
            if(err != TzCommandError.NoError) {
                return err;
            }
            // Only CURRENCY, COUNTRY and LANGUAGE are accepted. Any other tableEnum returns
            // WrongInputValues before the database is touched.
            TzTable table = (TzTable)((int)ds_in.Tables["ISOTable"].Rows[0]["tableEnum"]);
            Enum clientFilter = TzCurrencyFilter.CLIENTID;
            Enum IDFilter = TzCurrencyFilter.ID;
            Enum isoCodeFilter = TzCurrencyFilter.ISO_CODE;
            // The three filters give the client, primary-key and ISO-code columns of the chosen
            // table, so the select, update and delete code below is the same for all three tables.
            switch(table) {
                case TzTable.CURRENCY:
                    clientFilter = TzCurrencyFilter.CLIENTID;
                    IDFilter = TzCurrencyFilter.ID;
                    isoCodeFilter = TzCurrencyFilter.ISO_CODE;
                    break;
                case TzTable.COUNTRY:
                    clientFilter = TzCountryFilter.CLIENTID;
                    IDFilter = TzCountryFilter.ID;
                    isoCodeFilter = TzCountryFilter.ISO_CODE;
                    break;
                case TzTable.LANGUAGE:
                    clientFilter = TzLanguageFilter.CLIENTID;
                    IDFilter = TzLanguageFilter.ID;
                    isoCodeFilter = TzLanguageFilter.ISO_CODE;
                    break;
                default:
                    return TzCommandError.WrongInputValues;
            }
            // Maps each table to the primary-filter columns that IsLinkedTo reports as linked to
            // the chosen ID column. It is built once before the loop because it does not depend on
            // the input row. For example, a table with two columns linked to the currency ID gets
            // one key holding both columns, and both are updated in a merge.
            Dictionary<Enum, List<Enum>> childTables = new Dictionary<Enum, List<Enum>>();
            TzDBManager dbm = new TzDBManager(this, false, null);
            foreach(TzTableInfo ti in TzTableProvider.Instance.tableInfoList) {
                foreach(Enum en in ti.FilterPrimary.Enums) {
                    if(TzTableInfo.IsLinkedTo(en, IDFilter)) {
                        List<Enum> li = new List<Enum>();
                        // An existing list is reused, so a table with several linked columns
                        // appears only once as a key.
                        if(childTables.ContainsKey(ti.Table)) {
                            li = childTables[ti.Table];
                        } else {
                            childTables.Add(ti.Table, li);
                        }
                        li.Add(en);
                    }
                }
            }
            // Rows are processed in order, and each returns on its first failure. If the third row
            // fails, the first two conversions have already been written.
            foreach (DataRow row in ds_in.Tables["ISOValues"].Rows) {
                TzDataTable originalData = null;
                dbm.Table = table;
                // Only the ID column is selected, matched by this client and the original code.
                dbm.SelFlt = dbm.SelFlt.Empty | IDFilter;
                dbm.Criteria.Add(clientFilter, TzSQLOperator.EQUALS, ClientID);
                dbm.Criteria.Add(isoCodeFilter, TzSQLOperator.EQUALS, row["originalCode"]);
                err = dbm.dbSelect(out originalData);
                if(err != TzCommandError.NoError) {
                    return err;
                }
                // An original code that this client does not have stops the whole command with
                // WrongInputValues.
                if(originalData.Rows.Count == 0) {
                    return TzCommandError.WrongInputValues;
                }
                // When several rows match, only the first row's ID is used.
                int originalID = originalData.Rows[0][IDFilter].IntValue;
                TzDataTable destinationData = null;
                dbm.Table = table;
                dbm.SelFlt = dbm.SelFlt.Empty | IDFilter;
                dbm.Criteria.Add(clientFilter, TzSQLOperator.EQUALS, ClientID);
                dbm.Criteria.Add(isoCodeFilter, TzSQLOperator.EQUALS, row["convertedCode"]);
                err = dbm.dbSelect(out destinationData);
                if(err != TzCommandError.NoError) {
                    return err;
                }
                if(destinationData.Rows.Count == 0) {
                    // The new code is not present in the table -> just replace the code with the new one
                    dbm.Table = table;
                    // Only the ISO code column is written, on the row with the original ID, so
                    // references to that ID stay valid.
                    dbm.UpdFlt = dbm.SelFlt.Empty | isoCodeFilter;
                    dbm.DataRow[isoCodeFilter].Value = row["convertedCode"];
                    dbm.Criteria.Add(IDFilter, TzSQLOperator.EQUALS, originalID);
                    err = dbm.dbUpdate();
                    if(err != TzCommandError.NoError) {
                        return err;
                    }
                } else {
                    // new code already exist
                    int newID = destinationData.Rows[0][IDFilter].IntValue;
                    // delete row
                    dbm.Table = table;
                    // The original row is deleted before its references are moved. Afterwards
                    // every linked column that held originalID holds newID.
                    dbm.Criteria.Add(IDFilter, TzSQLOperator.EQUALS, originalID);
                    err = dbm.dbDelete();
                    if(err != TzCommandError.NoError) {
                        return err;
                    }
                    // update child tables and relations
                    foreach(Enum ct in childTables.Keys) {
                        // Each linked column is updated separately. Its criterion is only the
                        // linked column equal to originalID, with no client criterion.
                        foreach(Enum cti in childTables[ct]) {
                            dbm.Table = ct;
                            dbm.UpdFlt = dbm.UpdFlt.Empty | cti;
                            dbm.DataRow[cti].Value = newID;
                            dbm.Criteria.Add(cti, TzSQLOperator.EQUALS, originalID);
                            err = dbm.dbUpdate();
                            if(err != TzCommandError.NoError) {
                                return err;
                            }
                        }
                    }
                }
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Copies the boolean controlMDISO from the single Client row into the ISDEFAULT column of
        /// the CLIENT row whose ID is this ClientID.
        /// </summary>
        internal TzCommandError SetControlISO() {
            TzCommandError err = CheckOnInputValues(ds_in, "Client", 1, "controlMDISO", "System.Boolean");
            if(err != TzCommandError.NoError) {
                return err;
            }
            bool controlMDISO = (bool)ds_in.Tables["Client"].Rows[0]["controlMDISO"];
            TzDBManager dbm = new TzDBManager(this, false, null);
            dbm.Table = TzTable.CLIENT;
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzIsDefaultFilter.ISDEFAULT;
            dbm.DataRow[TzIsDefaultFilter.ISDEFAULT].Value = controlMDISO;
            dbm.Criteria.Add(TzIsDefaultFilter.ID, TzSQLOperator.EQUALS, ClientID);
            err = dbm.dbUpdate();
            if(err != TzCommandError.NoError) {
                return err;
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Returns this client's fiscal years shaped by the FISCALYEAR data view. Its only
        /// criterion is the client ID.
        /// </summary>
        internal TzCommandError bllGetFYList()
        {
            TzCommandError err = TzCommandError.Unknown;
            TzDBManager dbm = new TzDBManager(this, TzTable.FISCALYEAR);
            dbm.Criteria.Add(TzFiscalYearFilter.CLIENTID, TzSQLOperator.EQUALS, ClientID);
            TzDBDataViewManager tzdvm = null;
            // GetInstance fills tzdvm through ref. On failure the method returns before tzdvm is
            // used.
            err = TzDBDataViewManager.GetInstance(this, TzDataViewEnum.FISCALYEAR, ref tzdvm);
            if(err != TzCommandError.NoError) {
                return err;
            }
            // The view sets up dbm before FillDBTable runs the query and writes the rows into dt.
            tzdvm.FillDBManager(dbm, true);
            DataTable dt = null;
            err = tzdvm.FillDBTable(dbm, ref dt);
            if(err != TzCommandError.NoError) {
                return err;
            }
            AddOutTable(dt, null, true);
            return err;
        }

        /// <summary>
        /// Sends two tables for the fiscal year wizard: all columns of this client's fiscal years,
        /// then the RESULT-type account table. Both are added only after both lookups succeed, so
        /// on failure nothing is output.
        /// </summary>
        internal TzCommandError bllFYWizard()
        {
            TzCommandError err = TzCommandError.NoError;
            {
                TzDBManager dbm = new TzDBManager(this, false, null);
                DataTable dt = null;
                dbm.Table = TzTable.FISCALYEAR;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzFiscalYearFilter.CLIENTID, TzSQLOperator.EQUALS, ClientID);
                // Ascending DATEUNTIL order puts the year that ends latest in the last row.
                dbm.Order.Add(TzFiscalYearFilter.DATEUNTIL, SortOrder.Ascending);
                err = dbm.dbSelect(out dt);
                if(err != TzCommandError.NoError)
                    return err;
                DataTable accountTable = null;
                err = OnAT.GetAccountTable(this, TzAccountTypeEnum.RESULT, ref accountTable);
                if(err != TzCommandError.NoError) {
                    return err;
                }
                AddOutTable(dt, null, true);
                AddOutTable(accountTable, null, true);
            }
            return err;
        }

        /// <summary>
        /// Creates one fiscal year from the first FiscalYear row, then sets up its number ranges
        /// and optionally copies number ranges and budgets from the session's current FiscalYearID.
        /// It then attaches the result account, creates the user fiscal year link, and returns the
        /// stored row.
        /// </summary>
        internal TzCommandError bllNewFY()
        {
            TzCommandError err = TzCommandError.Unknown;
            DataSet din = ds_in, dout = ds_out;
            const string FISCALYEAR = "FiscalYear";
            // The input must carry all seven columns, and resultAccountFID is -1 when no result
            // account is wanted.
            if((err = CheckOnInputValues(din, FISCALYEAR, 1,
                "name", "System.String", 24, 1,
                "dateFrom", "System.DateTime",
                "dateUntil", "System.DateTime",
                "docdateFrom", "System.DateTime",
                "docdateUntil", "System.DateTime",
                "closedFlag", "System.Boolean", 
                "resultAccountFID", "System.Int32"
                )) != TzCommandError.NoError)
                return err;

            TzDBManager dbm = new TzDBManager(this, false, null);

            TzDataRow row = new TzDataRow(din.Tables[FISCALYEAR].Rows[0]);

            // The time part is dropped from all four dates; for example, a value of 15:30 on some
            // day becomes midnight of that day.
            row[TzFiscalYearFilter.DATEUNTIL].Value = row[TzFiscalYearFilter.DATEUNTIL].DateTimeValue.Date;
            row[TzFiscalYearFilter.DATEFROM].Value = row[TzFiscalYearFilter.DATEFROM].DateTimeValue.Date;
            row[TzFiscalYearFilter.DOCDATEUNTIL].Value = row[TzFiscalYearFilter.DOCDATEUNTIL].DateTimeValue.Date;
            row[TzFiscalYearFilter.DOCDATEFROM].Value = row[TzFiscalYearFilter.DOCDATEFROM].DateTimeValue.Date;

            // Client, user and insert time are always set by the server, so any values sent in the
            // input are replaced.
            row[TzFiscalYearFilter.CLIENTID].Value = ClientID;
            row[TzFiscalYearFilter.UTCINSERT].Value = DateTime.Now;
            row[TzFiscalYearFilter.USERID].Value = UserID;

            // A result account other than -1 must exist and have TYPE 2; otherwise the method
            // returns FiscalYearResultAccountInvalid before anything is inserted.
            if(row[TzFiscalYearFilter.RESULTACCOUNTFID].IntValue != -1) {
                TzDataTable dtra = null;
                dbm.Table = TzTable.ACCOUNT;
                dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.TYPE;
                dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.EQUALS, row[TzFiscalYearFilter.RESULTACCOUNTFID].IntValue);
                err = dbm.dbSelect(out dtra);
                if(err != TzCommandError.NoError)
                    return err;
                if(dtra.Rows.Count == 0 || dtra.Rows[0][TzAccountFilter.TYPE].IntValue != 2)
                    return TzCommandError.FiscalYearResultAccountInvalid;
            }

            // The chosen account is kept here, and the row is inserted with -1. The account is
            // attached later through SetResultAccount, once the year exists.
            int accountFID = row[TzFiscalYearFilter.RESULTACCOUNTFID].IntValue;

            row[TzFiscalYearFilter.RESULTACCOUNTFID].Value = -1;
            row[TzFiscalYearFilter.DATEUNTIL].Value = row[TzFiscalYearFilter.DATEUNTIL].DateTimeValue.Date;
            row[TzFiscalYearFilter.DATEFROM].Value = row[TzFiscalYearFilter.DATEFROM].DateTimeValue.Date;
            row[TzFiscalYearFilter.DOCDATEUNTIL].Value = row[TzFiscalYearFilter.DOCDATEUNTIL].DateTimeValue.Date;
            row[TzFiscalYearFilter.DOCDATEFROM].Value = row[TzFiscalYearFilter.DOCDATEFROM].DateTimeValue.Date;

            // After ImportLocalRow, the code below reads row.PKey and row.ID as the new year's ID.
            TzDataManager mgr = new TzDataManager(this, true);
            err = mgr.ImportLocalRow(row);
            if(err != TzCommandError.NoError)
                return err;

            // The wizard settings are optional. If that table is missing or fails the check, the
            // else branch creates one default number range, and the check result is never returned
            // as an error.
            if(CheckOnInputValues(ds_in, "FiscalYearWizardSettings", 1,
                "copyNumRange", "System.Boolean",
                "resetNumRange", "System.Boolean",
                "copyBudgetKind", "System.Int32",
                "copyBudget", "System.Boolean"
                ) == TzCommandError.NoError) {
                bool copyNumRange = (bool)ds_in.Tables["FiscalYearWizardSettings"].Rows[0]["copyNumRange"];
                bool resetNumRange = (bool)ds_in.Tables["FiscalYearWizardSettings"].Rows[0]["resetNumRange"];
                TzCopyBudgetKind copyBudgetKind = (TzCopyBudgetKind)(int)ds_in.Tables["FiscalYearWizardSettings"].Rows[0]["copyBudgetKind"];
                bool copyBudget = (bool)ds_in.Tables["FiscalYearWizardSettings"].Rows[0]["copyBudget"];

                TzDataTable nrdt = null;
                // Copies come from FiscalYearID, the session's current fiscal year, not from the
                // year just inserted. ISDEFAULT is read as a foreign field so the default range
                // can be recognised.
                if(copyNumRange) {
                    dbm.Table = TzTable.NUMRANGE;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.CODE | TzNumRangeFilter.ACTUALNUM | TzNumRangeFilter.NAME | TzNumRangeFilter.FILLER;
                    dbm.FrnFlt = dbm.FrnFlt.Empty | TzNumRangeFrnFilter.ISDEFAULT;
                    dbm.Criteria.Add(TzNumRangeFilter.FISCALYEARID, TzSQLOperator.EQUALS, FiscalYearID);
                    err = dbm.dbSelect(out nrdt);
                    if(err != TzCommandError.NoError) {
                        return err;
                    }
                }

                // If copying is off or the source year has no ranges, one default range is built
                // with filler 1, actual number 1 and the default flag set.
                if(nrdt == null || nrdt.Rows.Count == 0) {
                    nrdt = new TzDataTable(TzTable.NUMRANGE);
                    nrdt.Rows.Add(nrdt.NewRow());
                    nrdt.Rows[0][TzNumRangeFilter.NAME].Value = defNumRangeName;
                    nrdt.Rows[0][TzNumRangeFilter.CODE].Value = defNumRangeCode;
                    nrdt.Rows[0][TzNumRangeFilter.FILLER].Value = 1;
                    nrdt.Rows[0][TzNumRangeFilter.ACTUALNUM].Value = 1;
                    nrdt.Rows[0][TzNumRangeFrnFilter.ISDEFAULT].Value = 1;
                }


                // Only the first range flagged as default becomes the year's default. For example,
                // with ranges A (not default), B (default) and C (default), the new ID of B is
                // kept.
                var DefaultNumRangeID = -1;
                foreach(TzDataRow r in nrdt.Rows) {
                    bool isDefault = false;
                    if(DefaultNumRangeID == -1 && r[TzNumRangeFrnFilter.ISDEFAULT].BooleanValue) {
                        isDefault = true;
                    }

                    // Resetting moves each range's actual number back to its FILLER value;
                    // otherwise the copied counter is kept.
                    if(resetNumRange) {
                        r[TzNumRangeFilter.ACTUALNUM].Value = r[TzNumRangeFilter.FILLER].Value;
                    }
                    TzDataTable ddt = null;
                    // Reset clears the manager before each insert. The row is then re-pointed to
                    // the new year, and selecting the ID makes dbInsert return the new key in ddt.
                    dbm.Reset();
                    dbm.DataRow = r;
                    dbm.DataRow[TzNumRangeFilter.FISCALYEARID].Value = row.PKey.IntValue;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.ID;
                    err = dbm.dbInsert(out ddt);
                    if(err != TzCommandError.NoError) {
                        return err;
                    }
                    if(isDefault) {
                        DefaultNumRangeID = ddt.Rows[0].PKey.IntValue;
                    }
                }

                // DEFAULTNUMRANGEID stays -1 when no inserted range carried the default flag.
                dbm.Table = TzTable.FISCALYEAR;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzFiscalYearFilter.DEFAULTNUMRANGEID;
                dbm.DataRow[TzFiscalYearFilter.DEFAULTNUMRANGEID].Value = DefaultNumRangeID;
                dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.EQUALS, row.PKey.IntValue);
                err = dbm.dbUpdate();
                if(err != TzCommandError.NoError) {
                    return err;
                }

                // Each budget of the current fiscal year is copied into the new year, together
                // with its periods and, for Balances, amounts.
                if(copyBudget) {
                    DataTable budgetList = null;
                    dbm.Table = TzTable.BUDGET;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzBudgetFilter.NUMRANGEID | TzBudgetFilter.USERID | TzBudgetFilter.ID;
                    dbm.FrnFlt = dbm.FrnFlt.Empty | TzBudgetFrnFilter.ISDEFAULT;
                    dbm.Criteria.Add(TzBudgetFilter.FISCALYEARID, TzSQLOperator.EQUALS, FiscalYearID);
                    err = dbm.dbSelect(out budgetList);
                    if(err != TzCommandError.NoError) {
                        return err;
                    }
                    foreach(DataRow r in budgetList.Rows) {
                        TzDataRow budgetRow = new TzDataRow(TzTable.BUDGET);
                        budgetRow.Import(r, false);
                        // ID -1 together with the new FISCALYEARID makes the copy a new budget row
                        // in the new year.
                        budgetRow[TzBudgetFilter.ID].Value = -1;
                        budgetRow[TzBudgetFilter.FISCALYEARID].Value = row.PKey.IntValue;

                        // The source budget's ID is read before it may be replaced with -1 below.
                        int budgetID = (int)r["budgetID"];
                        DataTable budgetPeriod = null;
                        dbm.Table = TzTable.BUDGETPERIOD;
                        dbm.SelFlt = dbm.SelFlt.Empty | TzBudgetPeriodFilter.DATEFROM | TzBudgetPeriodFilter.FINALIZED;
                        dbm.Criteria.Add(TzBudgetPeriodFilter.BUDGETID, TzSQLOperator.EQUALS, budgetID);
                        // Distinct DATEFROM and FINALIZED values of the source budget's periods
                        // are passed to SaveBudget.
                        err = dbm.dbSelectDistinct(out budgetPeriod);
                        if(err != TzCommandError.NoError) {
                            return err;
                        }

                        // Only the Amounts kind passes the source budget's ID to SaveBudget; every
                        // other kind passes -1.
                        if(copyBudgetKind != TzCopyBudgetKind.Amounts) {
                            budgetID = -1;
                        }
                        DataTable dataTable = null;
                        DataTable resultTable = null;
                        Dictionary<int, List<int>> create;
                        // SaveBudget returns the saved budget in dataTable and, in create, a map
                        // from account ID to the list of IDs that SaveAmount receives below.
                        err = OnBudget.SaveBudget(this, budgetRow
                            , (bool)r["isDefault"], true, budgetID, budgetPeriod
                            , ref resultTable, ref dataTable, out create);
                        if(err != TzCommandError.NoError) {
                            return err;
                        }
                        // For Balances, the accumulated balance of each account in the current
                        // fiscal year is loaded into budgetPeriod, replacing the period table, and
                        // then split over that account's entries in create.
                        if(copyBudgetKind == TzCopyBudgetKind.Balances) {
                            //Also copy amounts
                            dbm.Table = TzTable.ACCOUNT;
                            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.ID;
                            dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.ACCUMULATED;
                            dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.IN, TableColumnToArray(budgetPeriod, "accountFID"));
                            dbm.SetParam(TzFieldParam.PERIODFID, FiscalYearID);
                            err = dbm.dbSelect(out budgetPeriod);
                            if(err != TzCommandError.NoError) {
                                return err;
                            }
                            foreach (int budgetAccountID in create.Keys) {
                                // The first row whose accountID matches supplies the balance to
                                // split.
                                decimal sumAmount = (decimal)budgetPeriod.Select("accountID = " + budgetAccountID.ToString())[0]["balance"];
                                decimal diffAmount = sumAmount;
                                // All entries but the last get the amount divided by the count and
                                // rounded to 2 places, and the last gets the remainder. For
                                // example, 100.00 over 3 gives 33.33, 33.33 and 33.34; with a
                                // single entry, that entry gets the balance rounded to 2 places.
                                for(int i = 0; i < create[budgetAccountID].Count; i++) {
                                    decimal thisAmount = 0;
                                    if(create[budgetAccountID].Count > 1 && i == create[budgetAccountID].Count - 1) {
                                        thisAmount = diffAmount;
                                    } else {
                                        thisAmount = decimal.Round(sumAmount / create[budgetAccountID].Count,2);
                                    }
                                    DataTable bl = null;
                                    // The amount is saved against the budget returned by
                                    // SaveBudget, in the new year.
                                    err = OnBudget.SaveAmount(this, (int)dataTable.Rows[0]["budgetID"], budgetAccountID, create[budgetAccountID][i], row.PKey.IntValue
                                        , DateTime.Now, thisAmount, TzBudgetPeriods.THISYEAR, TzBudgetPeriods.TODAY, ref bl);
                                    if(err != TzCommandError.NoError) {
                                        return err;
                                    }
                                    diffAmount -= thisAmount;
                                }
                            }
                        }

                    }
                }

            } else {
                // Without wizard settings, one default number range is inserted for the new year,
                // and its returned numRangeID becomes the year's default.
                dbm.Table = TzTable.NUMRANGE;
                dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.ID;
                dbm.DataRow[TzNumRangeFilter.NAME].Value = defNumRangeName;
                dbm.DataRow[TzNumRangeFilter.CODE].Value = defNumRangeCode;
                dbm.DataRow[TzNumRangeFilter.FISCALYEARID].Value = row.PKey.IntValue;
                dbm.DataRow[TzNumRangeFilter.FILLER].Value = 1;
                dbm.DataRow[TzNumRangeFilter.ACTUALNUM].Value = 1;
                DataTable ddt = null;
                err = dbm.dbInsert(out ddt);
                if(err != TzCommandError.NoError) {
                    return err;
                }
                DataTable skip = null;
                dbm.Table = TzTable.FISCALYEAR;
                dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.DEFAULTNUMRANGEID;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzFiscalYearFilter.DEFAULTNUMRANGEID;
                dbm.DataRow[TzFiscalYearFilter.DEFAULTNUMRANGEID].Value = (int)ddt.Rows[0]["numRangeID"];
                dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.EQUALS, row.PKey.IntValue);
                err = dbm.dbUpdate(out skip);
                if(err != TzCommandError.NoError) {
                    return err;
                }
            }

            // The year is read again with its RESULTACCOUNT foreign field, so the output and the
            // cache reflect what was stored.
            dbm.Table = TzTable.FISCALYEAR;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzFiscalYearFrnFilter.RESULTACCOUNT;
            dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.EQUALS, row.ID);
            TzDataTable resultDT = null;
            err = dbm.dbSelect(out resultDT);
            if(err != TzCommandError.NoError) {
                return err;
            }
            row = resultDT.Rows[0];
            // Attaches the account kept before the insert, which may be -1 when none was chosen.
            err = TzResultManager.SetResultAccount(dbm.DBInfo, row.ID, accountFID);
            if(err != TzCommandError.NoError) {
                return err;
            }
            int OutUserFYID = -1;
            err = CreateUserFiscalYear_by_FiscalYear(row.ID, out OutUserFYID);
            if(err != TzCommandError.NoError) {
                return err;
            }
            // The stored row is output, the client cache refreshes its fiscal years from resultDT,
            // and every connected client with the same ClientGUID is sent the update.
            AddOutTable(row.ExportToDataTable(), null, true);
            sqlHelper.ClientCache.GetData(ClientGUID).RefreshFiscalYears(resultDT);
            foreach (INetClient client in Server.FindClientsByClientGUID(ClientGUID)) {
                client.SendGlobalClients(this);
            }
            return err;
        }

        /// <summary>
        /// Loads one fiscal year by the ID in the first request row, with its default number range.
        /// It then adds the RESULT-type account table as a second output table.
        /// </summary>
        internal TzCommandError bllGetFY() {
            TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.FISCALYEAR, 1
                , TzFilter.EmptyFilter | TzFiscalYearFilter.ID);
            if(err != TzCommandError.NoError) {
                return err;
            }
            TzDataTable dt = new TzDataTable(TzTable.FISCALYEAR, ds_in);
            TzDataRow row = dt.Rows[0];
            TzDBManager dbm = new TzDBManager(this, TzTable.FISCALYEAR);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzFiscalYearFrnFilter.DEFAULTNUMRANGE;
            dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.EQUALS, row.ID);
            // The client criterion limits the select to years of this client, even when the ID
            // belongs to another client's year.
            dbm.Criteria.Add(TzFiscalYearFilter.CLIENTID, TzSQLOperator.EQUALS, ClientID);
            DataTable resultDT = null;
            err = dbm.dbSelect(out resultDT);
            if(err != TzCommandError.NoError) {
                return err;
            }
            AddOutTable(resultDT, null, true);
            DataTable accountTable = null;
            err = OnAT.GetAccountTable(this, TzAccountTypeEnum.RESULT, ref accountTable);
            if(err != TzCommandError.NoError) {
                return err;
            }
            AddOutTable(accountTable, null, true);
            return err;
        }

        /// <summary>
        /// Stores the fiscal year rows of the request (as imported rows, answered as stored) and makes
        /// the result account a row names the year's result account.
        /// </summary>
        internal TzCommandError bllSaveFY() {
            // Any number of FiscalYear rows is accepted, each with its ID.
            TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.FISCALYEAR, -1
                , TzFilter.EmptyFilter | TzFiscalYearFilter.ID);
            if(err != TzCommandError.NoError) {
                return err;
            }
            // dt is built from the request before Save runs, and the loop below reads the result
            // account from these request rows.
            TzDataTable dt = new TzDataTable(TzTable.FISCALYEAR, ds_in);
            err = TzTableCommands.Save(this, TzTable.FISCALYEAR);
            if(err != TzCommandError.NoError) {
                return err;
            }
            // The column name is looked up by attribute, because dt.Columns is checked by name and
            // the account is set only when the request carries that column.
            string resultAccount = TzAttributProvider.GetName(TzFiscalYearFilter.RESULTACCOUNTFID);
            foreach(TzDataRow row in dt.Rows) {
                // A value of 0 or below, including -1, leaves the year's result account unchanged.
                if(dt.Columns.Contains(resultAccount) && row[TzFiscalYearFilter.RESULTACCOUNTFID].IntValue > 0) {
                    err = TzResultManager.SetResultAccount(this, row.ID, row[TzFiscalYearFilter.RESULTACCOUNTFID].IntValue);
                    if(err != TzCommandError.NoError) {
                        return err;
                    }
                }
            }
            return err;
        }

        /// <summary>Removes the fiscal years the request names, with everything booked in them.</summary>
        internal TzCommandError bllDeleteFY() {
            // Accepts any number of FiscalYear rows, each carrying an ID.
            TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.FISCALYEAR, -1
                , TzFilter.EmptyFilter | TzFiscalYearFilter.ID);
            if(err != TzCommandError.NoError) {
                return err;
            }
            TzDataTable dt = new TzDataTable(TzTable.FISCALYEAR, ds_in);
            // Distinct IDs mean a year listed twice in the request is passed to DeleteFiscalYear
            // once.
            return DeleteFiscalYear(dt.Rows.Select(r => r.ID).Distinct().ToList());
        }
    }
}
