using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using IxtaVik;
#if DEVELOP
using SqlBase;
#else
using System.Data.SqlClient;
#endif
namespace JalraRex
{
	internal partial class OnAT : SQLTransaction
    {
        /// <summary>
        /// Analizeείναι η διαδικπασία για να μπορεί να ελέγχετε το προεπιλεγμένο νούμερο και να ενημερώνουν τα φίλτρα με το εύρους προεπιλεγμένων που υπάρχουν στην βάση. 
        /// </summary>
        /// <param name="TZ_CI">Αυτό έίναι το σύνολο των βοηθητικών πληροφοριών και ρυθμίσεων του κάθε χρήστη</param>
        /// <returns>Ποντέρας σφαλμάτων</returns>
        internal static TzCommandError AnalizeDefNumRange(TzNetClient TZ_CI)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI);
            var err = TzCommandError.NoError;
            // Ένας πίνακας TzDataTable/TzTable تο οποίο επιστρέες ουσιαστικός ένας σχηματισμένος πίνακας με τιμές//
            var dt_transDefs = new TzDataTable(TzTable.NumRangeTransactions, TZ_CI.ds_out);
            if (dt_transDefs != null && dt_transDefs.Rows.Count == 1)
            {
                var dr_TDF = dt_transDefs.Rows[0];
                TzTransactionType Trans_Type = (TzTransactionType)dr_TDF[TzTransactionFilter.TransactionType].IntValue;
                int ID = dr_TDF[TzTransactionFilter.FYearFID].IntValue;
                int num_val = dr_TDF[TzTransactionFilter.Value].IntValue;
                Enum tab_Del = null;
                switch (Trans_Type)
                {
                    case TzTransactionType.Invoice:
                        tab_Del = TzUserFiscalYearFilter.InvoiceNumber;
                        break;
                    case TzTransactionType.Posting:
                        tab_Del = TzUserFiscalYearFilter.PostingNumber;
                        break;
                    case TzTransactionType.Invoice_Payment:
                        {
                            var dt_invoices = new TzDataTable(TzTable.Invoice, TZ_CI.ds_out);
                            if (dt_invoices != null && dt_invoices.Rows.Count == 1)
                            {
                                var dr_ins = dt_invoices.Rows[0];
                                switch ((TzPersonRole)dr_ins[TzInvoiceFilter.Role].IntValue)
                                {
                                    case TzPersonRole.Customer:
                                        tab_Del = TzUserFiscalYearFilter.PaymentSrv;
                                        break;
                                    case TzPersonRole.Supplier:
                                        tab_Del = TzUserFiscalYearFilter.PaymentPur;
                                        break;

                                }
                                if (ID == -1)
                                {
                                    if (dr_ins[TzInvoiceFrnFilter.Validated].BooleanValue && dr_ins[TzInvoiceFilter.Serial_Date].Assigned)
                                    {
                                        var date = dr_ins[TzInvoiceFilter.Serial_Date].DateValue;
                                        dbm.Table = TzTable.FiscalYear;
                                        dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.FiscalYearID;
                                        dbm.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                                        dbm.Criteria.Add(TzFiscalYearFilter.BeginDate, TzSQLOperator.LessOrEqual, date, true);
                                        dbm.Criteria.Add(TzFiscalYearFilter.EndDate, TzSQLOperator.GreaterOrEqual, date, true);
                                        if ((err = dbm.dbSelect(out TzDataTable dt)) != TzCommandError.NoError)
                                        {
                                            return err;
                                        }
                                        if (dt.Rows.Count > 0)
                                        {
                                            ID = dt.Rows[0].ID;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case TzTransactionType.Invoice_Reject_Register:
                        {
                            var dt_pays = new TzDataTable(TzTable.Payment, TZ_CI.ds_out);
                            if (dt_pays != null && dt_pays.Rows.Count == 1)
                            {
                                var dr_paymnet = dt_pays.Rows[0];
                                var type = (TzPaymentTransactionType)dr_paymnet[TzPaymentFilter.TransactionType].IntValue;
                                var role = (TzPersonRole)dr_paymnet[TzPaymentFilter.Role].IntValue;
                                switch (type)
                                {
                                    case TzPaymentTransactionType.Clearing:
                                        switch (role)
                                        {
                                            case TzPersonRole.Customer:
                                                tab_Del = TzUserFiscalYearFilter.InvoiceClearSrv;
                                                break;
                                            case TzPersonRole.Supplier:
                                                tab_Del = TzUserFiscalYearFilter.InvoiceClearPur;
                                                break;
                                        }
                                        break;
                                    case TzPaymentTransactionType.Payment:
                                        switch (role)
                                        {
                                            case TzPersonRole.Customer:
                                                tab_Del = TzUserFiscalYearFilter.PaymentRecSrv;
                                                break;
                                            case TzPersonRole.Supplier:
                                                tab_Del = TzUserFiscalYearFilter.PaymentRecPur;
                                                break;
                                        }
                                        break;
                                    case TzPaymentTransactionType.Payment_Combine:
                                        {
                                            tab_Del = TzUserFiscalYearFilter.PaymentRec;
                                        }
                                        break;

                                }
                            }
                        }
                        break;
                }
                if (ID == -1)
                {
                    ID = TZ_CI.FiscalYearID;
                }
                if (tab_Del != null)
                {
                    dbm.Table = TzTable.UserFiscalYear;
                    dbm.SelFlt = dbm.SelFlt.Empty | tab_Del;
                    dbm.Criteria.Add(TzUserFiscalYearFilter.Account_FisYear, TzSQLOperator.Equal, ID, true);
                    dbm.Criteria.Add(TzUserFiscalYearFilter.Account_User, TzSQLOperator.Equal, TZ_CI.UserID, true);
                    if ((err = dbm.dbSelect(out TzDataTable user_fiscalYears)) != TzCommandError.NoError) return err;
                    int NumRangeID = -1;
                    if (user_fiscalYears.Rows.Count > 0)
                    {
                        NumRangeID = user_fiscalYears.Rows[0][tab_Del].IntValue;
                    }
                    if (NumRangeID == -1)//if ther is no defult numrange for this Function
                    {
                        dbm.Table = TzTable.FiscalYear;
                        dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.NumberRanges;
                        dbm.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.Equal, ID, true);
                        dbm.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                        TzDataTable dt = null;
                        if ((err = dbm.dbSelect(out dt)) != TzCommandError.NoError) return err;
                        if (dt.Rows.Count > 0)
                        {
                            NumRangeID = dt.Rows[0][TzFiscalYearFilter.NumberRanges].IntValue;
                        }
                    }
                    if (NumRangeID != -1)
                    {
                        bool doselect = true;
                        TzDataTable dt2 = null;
                        if (dr_TDF.Guid == Guid.Empty || num_val <= 0)
                        {
                            dbm.Table = TzTable.NumRange;
                            dbm.SelFlt = dbm.SelFlt.All;
                            dbm.FrnFlt = dbm.FrnFlt.Empty | TzNumRangeFrnFilter.CurrentNumber;
                            dbm.Criteria.Add(TzNumRangeFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                            dbm.Criteria.Add(TzNumRangeFilter.FiscalYearFID, TzSQLOperator.Equal, ID, true);
                            dbm.Criteria.Add(TzNumRangeFilter.NumberRange, TzSQLOperator.Equal, NumRangeID, true);
                            dt2 = null;
                            if ((err = dbm.dbSelect(out dt2)) != TzCommandError.NoError) return err;
                            if (dt2.Rows.Count > 0)
                            {
                                var drFix = dt2.Rows[0];

                                num_val = drFix[TzNumRangeFilter.Number].IntValue; //sets that ou numrange number is that number;

                                if (drFix[TzNumRangeFilter.Number].IntValue < drFix[TzNumRangeFrnFilter.CurrentNumber].IntValue)
                                {
                                    doselect = false;
                                }
                            }
                        }
                        if (doselect) // if ou dont use a num range that preceeds the most recent one
                        {
                            dbm.Table = TzTable.NumRange;
                            dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.NumberRange;
                            dbm.FrnFlt = dbm.FrnFlt.Empty;
                            dbm.Criteria.Add(TzNumRangeFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                            dbm.Criteria.Add(TzNumRangeFilter.FiscalYearFID, TzSQLOperator.Equal, ID, true);
                            dbm.Criteria.Add(TzNumRangeFilter.ToNumber, TzSQLOperator.GreaterOrEqual, num_val, true);
                            dbm.Criteria.Add(TzNumRangeFrnFilter.CurrentNumber, TzSQLOperator.LessOrEqual, num_val, true);
                            dbm.Order.Add(TzNumRangeFilter.ToNumber);
                            dt2 = null;
                            if ((err = dbm.dbSelect(out dt2)) != TzCommandError.NoError) return err;
                        }
                        if (dt2.Rows.Count > 0)
                        {
                            NumRangeID = dt2.Rows[0].ID;
                            dbm.Table = TzTable.NumRange;
                            dbm.SelFlt = dbm.SelFlt.All;
                            dbm.Criteria.Add(TzNumRangeFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                            dbm.Criteria.Add(TzNumRangeFilter.FiscalYearFID, TzSQLOperator.Equal, ID, true);
                            if ((err = dbm.dbSelect(out dt2)) != TzCommandError.NoError) return err;
                            foreach (TzDataRow drw in dt2.Rows)
                            {
                                drw[TzNumRangeFrnFilter.Default].Value = (drw.ID == NumRangeID);
                            }
                            TZ_CI.ds_out.Tables.Remove("NumRange");
                            TZ_CI.ds_out.Tables.Add(dt2.Export());
                        }
                    }
                }

            }
            return err;



        }
        public static TzCommandError GetFiscalYearDefaults(TzNetClient TZ_CI, DataSet ds)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.UserFiscalYear);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty
                    | TzUserFiscalYearFrnFilter.InvoiceNumber
                    | TzUserFiscalYearFrnFilter.InvoiceNumberNumber
                    | TzUserFiscalYearFrnFilter.PostingNumber
                    | TzUserFiscalYearFrnFilter.PostingNumberNumber
                    | TzUserFiscalYearFrnFilter.PaymentRec
                    | TzUserFiscalYearFrnFilter.PaymentRecNumber
                    | TzUserFiscalYearFrnFilter.PaymentPur
                    | TzUserFiscalYearFrnFilter.PaymentPurNumber
                    | TzUserFiscalYearFrnFilter.PaymentSrv;


			dbm.Criteria.Add(TzUserFiscalYearFilter.Account_FisYear, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            dbm.Criteria.Add(TzUserFiscalYearFilter.Account_User, TzSQLOperator.Equal, TZ_CI.UserID, true);
            TzDataTable dt = null;
            var err = dbm.dbSelect(out dt);
            if (err != TzCommandError.NoError) return err;
            if (dt.Rows.Count == 0)
            {
                dt.Rows.Add(dt.NewRow());
            }
            var drFYForDef = dt.Rows[0];
            var listSearch = new List<KeyValuePair<Enum, Enum>>();
            foreach (var dic in listFYEnums)
            {
                if (drFYForDef[dic.Key].IntValue == -1)
                    listSearch.Add(dic);
            }
            if (listSearch.Count > 0)
            {
                dbm.Table = TzTable.NumRange;
                dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.NumberRange | TzNumRangeFilter.Number;
                dbm.Criteria.Add(TzNumRangeFilter.FiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
                dbm.Criteria.Add(TzNumRangeFrnFilter.Default, TzSQLOperator.Equal, true, true);
                TzDataTable dtNumRange;
                err = dbm.dbSelect(out dtNumRange);
                if (err != TzCommandError.NoError) return err;
                if (dtNumRange.Rows.Count > 0)
                {
                    var drFix = dtNumRange.Rows[0];
                    int num_Id = drFix.ID;
                    int num_val = drFix[TzNumRangeFilter.Number].IntValue;
                    foreach (var dic in listSearch)
                    {
                        drFYForDef[dic.Key].Value = num_Id;
                        drFYForDef[dic.Value].Value = num_val;
                    }
                }
            }
            if (ds.Tables.Contains(dt.TableName))
            {
                ds.Tables.Remove(dt.TableName);
            }
            dt.ExportToDataSet(ds);
            return err;
        }
        /// <summary>
        /// This function selects the accounts balances at a selected date (required filter: accounts, date) compared to the accounts balances at the begining of the Fiscal Year
        /// </summary>
        /// <param name="TZ_CI"></param>
        /// <returns></returns>
        public static TzCommandError GetAccountBalanceCF(TzNetClient TZ_CI)
        {
            //// check input tables
            TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "Settings", 1, (object)"date", "System.DateTime");
            if (err != TzCommandError.NoError) return err;
            DateTime beginDate = DateTime.Now, endDate = DateTime.Now;
            if ((err = SQLTransaction.GetDates(TZ_CI, ref beginDate, ref endDate)) != TzCommandError.NoError) return err;
            beginDate = (DateTime)TZ_CI.ds_in.Tables["Settings"].Rows[0]["date"];
            #region .
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.Account;
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.AccountID;
            DataTable dtAccs;
            err = dbm.AddCriteria(TzAccountFilter.AccTypeFID, TzSQLOperator.In, new int[] { (int)TzAccountTypeEnum.Assets, (int)TzAccountTypeEnum.Liabilities }).AddCriteria(TzAccountFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID).dbSelect(out dtAccs);
            if (err != TzCommandError.NoError) return err;
            err = TzReportCalculator.GetAccountsBalancesNoDataView(TZ_CI, TZ_CI.ClientID, false, TableColumnToArray(dtAccs, "accountID"), beginDate, endDate, ref dtAccs);
            if (err != TzCommandError.NoError) return err;
            if (dtAccs.Rows.Count == 0)
            {
                return TzCommandError.NoDataFoundInDatabase;
            }
            foreach (DataRow drAcc in dtAccs.Rows)
            if ((int)drAcc["accTypeFID"] == (int)TzAccountTypeEnum.Liabilities
                || (int)drAcc["accTypeFID"] == (int)TzAccountTypeEnum.Income)
            {
                drAcc["balance"] = -(decimal)drAcc["balance"];
                drAcc["balanceFC"] = -(decimal)drAcc["balanceFC"];
                drAcc["balanceCF"] = -(decimal)drAcc["balanceCF"];
                drAcc["balanceCFFC"] = -(decimal)drAcc["balanceCFFC"];
            }
            dbm.Table = TzTable.NumRange;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzNumRangeFrnFilter.Default;
            dbm.Criteria.Add(TzNumRangeFilter.FiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            DataTable dtNumRange;
            err = dbm.dbSelect(out dtNumRange);
            if (err != TzCommandError.NoError) return err;
            TZ_CI.AddOutTable(dtAccs, null);
            TZ_CI.AddOutTable(dtNumRange, null);
            return TzCommandError.NoError;
            #endregion
        }
        public static TzCommandError GetAccountCustomBalance(TzNetClient TZ_CI)
        {
            //// check input tables
            TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "Account", 1, (object)"accountID", "System.Int32", (object)"date", "System.DateTime");
            if (err != TzCommandError.NoError) return err;
            DateTime beginDate = DateTime.Now, endDate = DateTime.Now;
            if ((err = SQLTransaction.GetDates(TZ_CI, ref beginDate, ref endDate)) != TzCommandError.NoError) return err;
            var dt = default(DataTable);
            var to_date = (DateTime)TZ_CI.ds_in.Tables["Account"].Rows[0]["date"];
            var accountid = (int)TZ_CI.ds_in.Tables["Account"].Rows[0]["accountID"];
            var AccounID = new List<int> { accountid };
            err = TzReportCalculator.GetAccountsBalancesNoDataView(TZ_CI, TZ_CI.ClientID, false, AccounID, beginDate, to_date, ref dt);
            if (err != TzCommandError.NoError) return err;
            if (dt.Rows.Count == 0)
            {
                return TzCommandError.NoDataFoundInDatabase;
            }
            if ((int)dt.Rows[0]["accTypeFID"] == (int)TzAccountTypeEnum.Liabilities || (int)dt.Rows[0]["accTypeFID"] == (int)TzAccountTypeEnum.Income)
            {
                dt.Rows[0]["balance"] = -(decimal)dt.Rows[0]["balance"];
                dt.Rows[0]["balanceFC"] = -(decimal)dt.Rows[0]["balanceFC"];
            }
            TZ_CI.AddOutTable(dt);
            return TzCommandError.NoError;
        }
        private static void PrepareDBM(ref TzDBManager dbm, int topValue)
        {
            dbm.Table = TzTable.TransactionPosting;
            dbm.TopValue = topValue;
            dbm.SelFlt = dbm.SelFlt.Empty
                            | TzPostingFilter.PostingSerialStr
                            | TzPostingFilter.CustomTypeFID
                            | TzPostingFilter.CompilationDate
                            | TzPostingFilter.ExpFrnFID
                            | TzPostingFilter.CoordinatorAccountFID
                            | TzPostingFilter.CoordinatorCenterFID
                            | TzPostingFilter.PostingDate
                            | TzPostingFilter.ItemFID
                            | TzPostingFilter.ItemDescription
                            | TzPostingFilter.Units
                            | TzPostingFilter.PaymentTransactionTypeFID
                            | TzPostingFilter.PaymentPersonFID
                            | TzPostingFilter.PaymentStateFID
                            | TzPostingFilter.PaymentMethodFID
                            | TzPostingFilter.BankAccountFID
                            | TzPostingFilter.Decimals
                            | TzPostingFilter.TurnoverCoefficient
                            | TzPostingFilter.IsVATOnTurnoverSync
                            | TzPostingFilter.IsCreditMgtReminderSent
                ;

            dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.Account | TzPostingFrnFilter.AccountDescription
                                    | TzPostingFrnFilter.CustomType
                                    | TzPostingFrnFilter.ExpFrn
                                    | TzPostingFrnFilter.FiscalYear
                                    | TzPostingFrnFilter.CoordinatorAccount
                                    | TzPostingFrnFilter.CoordinatorCenter
                                    | TzPostingFrnFilter.Item
                                    | TzPostingFrnFilter.UnitSaleType
                                    | TzPostingFrnFilter.PaymentPerson
                                    | TzPostingFrnFilter.BankAcnCodeIBAN
                                    | TzPostingFrnFilter.BankAcnKindFID
                                    | TzPostingFrnFilter.BankAcnIBankID
                                    | TzPostingFrnFilter.BankAcnAccountNumber
                                    | TzPostingFrnFilter.BankAcnCode
                                    | TzPostingFrnFilter.Mirror
                                    | TzPostingFrnFilter.TransDate
                                    | TzPostingFrnFilter.SerialDate
                                    | TzPostingFrnFilter.Result
                                    | TzPostingFrnFilter.IBankDescription
                                    | TzPostingFrnFilter.PaymentState
                                    | TzPostingFrnFilter.PaymentMethod
            ;
        }
        internal static TzCommandError GetVATTable(TzNetClient TZ_CI, DataTable dt_Posting, ref DataTable dt_VAT, int vatPeriodID = -1)
        {
            if (vatPeriodID == -1)
            {
                vatPeriodID = TZ_CI.VatPeriodID;
            }
            TzCommandError err;
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.VAT;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt | TzVATFrnFilter.VATPercent | TzVATFrnFilter.VATQuote | TzVATFrnFilter.VATAccountFID | TzVATFrnFilter.VATAcquisitionAccountFID;
            dbm.Criteria.Add(TzVATFrnFilter.VATPeriodFID, TzSQLOperator.Equal, vatPeriodID, true);
            dbm.Criteria.Add(TzVATFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            dbm.Order.Add(TzVATFilter.Code);
            if ((err = dbm.dbSelect(out dt_VAT)) != TzCommandError.NoError)
            {
                return err;
            }
            Dictionary<int, DataRow> dict_vat_rows = new Dictionary<int, DataRow>();
            foreach (DataRow dr in dt_VAT.Rows)
            {
                dict_vat_rows.Add((int)dr["vatID"], dr);
            }
            if (dt_Posting != null)
            {
                foreach (DataRow postingRow in dt_Posting.Rows)
                {
                    int vatFID = (int)postingRow["vatFID"];
                    if (vatFID != -1)
                    {
                        if (dict_vat_rows.ContainsKey(vatFID))
                        {
                            // check if vatpercent ή vatquote έχει τιμές διάφορες του κανονικού VAT Rate, αν ναι και είναι διαφορετικές απο του rate ή quote του VATRow επανενεργοποιήσα το row
                            DataRow vatRow = dict_vat_rows[vatFID];
                            decimal vatpercent_from_PostingRow = DataRowHelper.GetSafeValue(postingRow, "vatPercent", decimal.Zero);
                            decimal vatquote_from_PostingRow = DataRowHelper.GetSafeValue(postingRow, "vatQuote", decimal.Zero);
                            if (vatpercent_from_PostingRow != 100M)
                            {
                                if (DataRowHelper.GetSafeValue(vatRow, "rate", decimal.Zero) != vatpercent_from_PostingRow) vatRow.SetField("rate", vatpercent_from_PostingRow);
                                if (DataRowHelper.GetSafeValue(vatRow, "quote", decimal.Zero) != vatquote_from_PostingRow) vatRow.SetField("quote", vatquote_from_PostingRow);
                            }
                        }
                        else
                        {
                            dbm.Table = TzTable.VAT;
                            dbm.SelFlt = dbm.SelFlt.All;
                            dbm.Criteria.Add(TzVATFilter.VATFID, TzSQLOperator.Equal, vatFID, true);
                            TzDataTable dt;
                            if ((err = dbm.dbSelect(out dt)) != TzCommandError.NoError)
                            {
                                return err;
                            }
                            if (dt.Rows.Count > 0)
                            {
                                var dr = dt.Rows[0];
                                dr[TzVATFilter.VATFID].Value = postingRow["vatFID"];
                                dr[TzVATFrnFilter.VATPercent].Value = postingRow["vatPercent"];
                                dr[TzVATFrnFilter.VATQuote].Value = postingRow["vatQuote"];
                                dr[TzVATFrnFilter.VATAccountFID].Value = postingRow["vatAccountFID"];
                                dr[TzVATFrnFilter.VATAcquisitionAccountFID].Value = postingRow["vatAcquisitionAccountFID"];
                                dr.ExportToDataRow(dt_VAT, null, -1);
                            }
                        }

                    }
                }
            }

            return err;
        }
        internal static TzCommandError GetBankSyncData(TzNetClient TZ_CI)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.BankAccount;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzBankAccountFrnFilter.AccountBalance | TzBankAccountFrnFilter.BankAccount | TzBankAccountFrnFilter.BankAccountMandatorReference
                        | TzBankAccountFrnFilter.CoordinatorAccount | TzBankAccountFrnFilter.CoordinatorCenter | TzBankAccountFrnFilter.BankCode
                        | TzBankAccountFrnFilter.Branch | TzBankAccountFrnFilter.BankType | TzBankAccountFrnFilter.BankTypeDescription;
            dbm.Criteria.Add(TzBankAccountFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            dbm.Criteria.Add(TzBankAccountFilter.IsForeign, TzSQLOperator.Equal, false, true);
            dbm.SetParam(TzFieldParam.DefaultValue, TZ_CI.FiscalYearID);
            dbm.Order.Add(TzBankAccountFilter.BankCodeFID);
            dbm.Order.Add(TzBankAccountFrnFilter.BankType);
            TzCommandError err; TzDataTable dt;
            if ((err = dbm.dbSelect(out dt)) != TzCommandError.NoError) return err;
            TZ_CI.AddOutTable(dt);
            return TzCommandError.NoError;
        }
        internal static TzCommandError SetBankLink(TzNetClient TZ_CI)
        {
            TzCommandError err = CheckInputValues(TZ_CI.ds_in, "BankLink", 1, new TzParameter("transactionFID", typeof(Guid)), new TzParameter("entryID", typeof(string)));
            if (err != TzCommandError.NoError) return err;
            TzDBManager dbm = new TzDBManager(TZ_CI);
            DataTable dtBalink = TZ_CI.ds_in.Tables["BankLink"];
            Guid pin = (Guid)dtBalink.Rows[0]["transactionFID"];
            string entryID = (string)dtBalink.Rows[0]["entryID"];
            dbm.Table = TzTable.BankLink;
            dbm.Criteria.Add(TzBankLinkFilter.EntryID, TzSQLOperator.Equal, entryID, true);
            dbm.Criteria.Add(TzBankLinkFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            if ((err = dbm.dbDelete()) != TzCommandError.NoError) return err;
            if(string.IsNullOrEmpty(entryID)) return TzCommandError.ParameterCannotBeEmpty;
            if (!string.IsNullOrWhiteSpace(entryID) && pin != Guid.Empty)
            {
                dbm.Table = TzTable.BankLink;
                dbm.DataRow[TzBankLinkFilter.EntryID].Value = entryID;
                dbm.DataRow[TzBankLinkFilter.TransactionPIN].Value = pin;
                err = dbm.dbInsert();
                if (err != TzCommandError.NoError) return err;
            }
            return err;
        }
    }
}
