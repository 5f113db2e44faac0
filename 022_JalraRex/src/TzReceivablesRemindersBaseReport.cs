/*
 * Builds the data for receivables reminder letters: the client's reminders, their invoices, debtor
 * and party addresses, reminder fees and invoice recaps, linked by relations into the report
 * output. CreateFilter adds the layout options that GetDataMember later casts, so it must run
 * first. GetDataMember loads fees, reminders, messages, reminder details and invoices in that
 * order on one reused query manager. It then fills each reminder row with message texts and a fee,
 * dropping reminders whose invoices total zero or less. Subclasses change the behaviour through
 * the reminder-query hook, AdjustReminders, the language lookup and the two flags.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using JalraRex;
using System.Data;
using IxtaVik;
using TzSDK.Data;

namespace JalraRex
{
    /// <summary>
    /// This class represents the report for Receivables Reminders
    /// </summary>
    abstract class TzReceivablesRemindersBaseReport:TzReceivablesBaseReport
    {
        /// <summary>
        /// Eleven text columns added to every reminder row. Each is filled from the same-named
        /// column of the matching reminder message, so each name serves both as an output column
        /// and as a message field.
        /// </summary>
        private static readonly string[] TitleColumns = new string[] { "invoiceNum", "invoiceFreeNum", "invoiceDate", "dueDate", "text", "totalAmount", "balance", "currency", "currentReminderLevel", "totalLine", "reminderFee"};

        /// <summary>
        /// When true, which is the default, GetDataMember removes reminders whose invoice total is
        /// zero or negative, together with their invoice lines.
        /// </summary>
        protected virtual bool RemoveNegativeReminders
        {
            get;
            set;
        } = true;

        /// <summary>
        /// Passed as the FreezeDate criterion value when no reminder IDs are given. When true, the
        /// fee table is neither related to reminder levels nor added to the output.
        /// </summary>
        protected virtual bool SelectMaxReminders
        {
            get {return false;}
        }

        /// <summary>
        /// Adds four boolean layout options with defaults: address included, isLeftPosition false,
        /// no recap, only unconfirmed reminders. GetDataMember casts these to bool directly, so
        /// they must never be DBNull.
        /// </summary>
        internal override IxtaVik.TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
 	        base.CreateFilter(TZ_CI);

            this.m_reportFilter.Columns.Add("isLeftPosition", typeof(bool));
            this.m_reportFilter.Columns.Add("inclAddressInReport", typeof(bool));
			this.m_reportFilter.Columns.Add("showRecap", typeof(bool));
            this.m_reportFilter.Columns.Add("showOnlyNotConfirmed", typeof(bool));
            
            this.m_reportFilter.Rows[0]["inclAddressInReport"] = true;
            this.m_reportFilter.Rows[0]["isLeftPosition"] = false;
			this.m_reportFilter.Rows[0]["showRecap"] = false;
            this.m_reportFilter.Rows[0]["showOnlyNotConfirmed"] = true;

            return IxtaVik.TzCommandError.Ok;
        }

        protected override bool HasAdditionalTitle
        {
            get {return false;}
        }

        /// <summary>
        /// Final criteria for the reminder query. With no IDs, only a FreezeDate criterion is added
        /// to what GetDataMember already set. With IDs, Reset discards every earlier criterion,
        /// including the data view's and the not-confirmed one, so only the client and the ID list
        /// apply.
        /// </summary>
        protected virtual void OnFillReminderDbm(TzNetClient TZ_CI, IxtaVik.TzDBManager dbm, Guid[] reminderIDs)
        {
            if (reminderIDs.Length == 0)
            {
                dbm.Criteria.Add(
                    IxtaVik.TzReminderFrnFilter.FreezeDate,
                    IxtaVik.TzSQLOperator.Equal,
                    this.SelectMaxReminders,
                    true
                    );
            }
            else
            {
                dbm.Criteria.Reset();
                dbm.Criteria.Add(
					IxtaVik.TzReminderFrnFilter.RemiderReceivablesResponsibleFID,
					IxtaVik.TzSQLOperator.Equal,
					TZ_CI.ClientID,
					true);
                dbm.Criteria.Add(
					IxtaVik.TzReminderFilter.Guid,
					IxtaVik.TzSQLOperator.In,
					reminderIDs,
					true);
            }
        }

        /// <summary>
        /// Hook called after reminders, details and invoices are loaded and before the per-reminder
        /// loop, so an override can change those tables before totals, texts and fees are computed.
        /// Here it does nothing.
        /// </summary>
        protected virtual void AdjustReminders(Guid[] reminderIDs, DataTable dtReminder, IxtaVik.TzDataTable dtRemiderDetails, DataTable dtReminderFee)
        {
        }

        /// <summary>
        /// Language used to pick the reminder message. The cast throws if the reminder's
        /// languageFID is DBNull.
        /// </summary>
        protected virtual int GetMessageLanguageFID(DataRow drReminder)
        {
            return (int)drReminder["languageFID"];
        }

        internal override IxtaVik.TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            IxtaVik.TzCommandError err = IxtaVik.TzCommandError.Ok;
            
            // Explicit IDs come from an optional reminderIDs column. If that yields none, a single
            // non-empty reminderID is used instead. Example: with no reminderIDs column and
            // reminderID set to some G, the result is {G}; an empty Guid there leaves the array
            // empty.
            Guid[] reminderIDs = m_reportFilter.Columns.Contains("reminderIDs") ? this.SafeGetArray<Guid>(this.m_reportFilter.Rows[0]["reminderIDs"]) : Array.Empty<Guid>();

            if (reminderIDs.Length == 0 && this.m_reportFilter.Columns.Contains("reminderID"))
            {
                var singleReminderID = (Guid)this.m_reportFilter.Rows[0]["reminderID"];
                if (singleReminderID != Guid.Empty)
                    reminderIDs = new Guid[] {singleReminderID};
            }
            // Read before any query. Its criterion is added after the data view fills the manager,
            // but OnFillReminderDbm drops it again when explicit IDs are given.
            bool onlyNotConfirmed = (bool)this.m_reportFilter.Rows[0]["showOnlyNotConfirmed"];

            // One manager is reused for every query below. Each step switches Table and the
            // filters before selecting, so the order of these assignments matters.
            IxtaVik.TzDBManager dbm = new IxtaVik.TzDBManager(TZ_CI, false, null);

            System.Data.DataTable dtReminderFee = null;

            // Fees of the current client, used for the per-level fee lookup and later as a related
            // output table.
            dbm.Table = IxtaVik.TzTable.TzReminderFee;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(
				IxtaVik.TzReminderFeeFilter.ReminderFeeMandatorFID,
				IxtaVik.TzSQLOperator.Equal,
				TZ_CI.ClientID,
				true);
            
            err = dbm.dbSelect(out dtReminderFee);

            if (err != IxtaVik.TzCommandError.Ok)
            {
                return err;
            }

            
            // Reminders of the current client. The data view adds its own criteria, then the
            // not-confirmed and OnFillReminderDbm criteria are applied, and all fields are
            // selected into m_dataMember.
            dbm.Table = IxtaVik.TzTable.TzReminder;
            dbm.Criteria.Add(
				IxtaVik.TzReminderFrnFilter.RemiderReceivablesResponsibleFID,
				IxtaVik.TzSQLOperator.Equal,
				TZ_CI.ClientID,
				true);

            TzDBDataViewManager dvm = null;

            err = TzDBDataViewManager.GetInstance(TZ_CI, IxtaVik.TzDataViewEnum.TzReceivablesRemindersDataView, ref dvm);

            if (err != IxtaVik.TzCommandError.Ok)
            {
                return err;
            }

            dvm.FillDBManager(dbm, false);

            if (onlyNotConfirmed)
            {
                dbm.Criteria.Add(
                    IxtaVik.TzReminderFilter.Confirmed,
                    IxtaVik.TzSQLOperator.Equal,
                    false,
                    true);
            }

            // This must follow the data view and not-confirmed criteria, because its ID branch
            // resets them.
            this.OnFillReminderDbm(TZ_CI, dbm, reminderIDs);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.All;
            err = dbm.dbSelect(out this.m_dataMember);

            if (err != IxtaVik.TzCommandError.Ok)
                return err;

            // Sales invoices
            dbm.Table = IxtaVik.TzTable.TzInvoice;
            dbm.SelFlt = dbm.SelFlt.All;
            // Foreign fields chosen for invoices. Together with all selected fields, they fix both
            // the invoice table schema built below and the later invoice query.
            dbm.FrnFlt =
                TzFilter.EmptyFilter
                | TzInvoiceFrnFilter.ConditionToPayFID
                | TzInvoiceFrnFilter.ClientFID
                | TzInvoiceFrnFilter.BookingPeriodFID
                | TzInvoiceFrnFilter.FiscalYearOfBookingPeriodFID
                | TzInvoiceFrnFilter.Altered
                | TzInvoiceFrnFilter.ApprovedByID
                | TzInvoiceFrnFilter.EnteredByID
                | TzInvoiceFrnFilter.PriceCat
                | TzInvoiceFrnFilter.ClientReceivablesResponsibleFID
                | TzInvoiceFrnFilter.ClientFiscalYearFID
                | TzInvoiceFrnFilter.FiscalYearMerchateDate
                | TzInvoiceFrnFilter.PaymentBlock
                | TzInvoiceFrnFilter.DiscountDays
                | TzInvoiceFrnFilter.DiscountPct
                | TzInvoiceFrnFilter.CashDiscountAmount
                | TzInvoiceFrnFilter.RemainingAmount
                | TzInvoiceFrnFilter.FiscalYearOfClientFID
                | TzInvoiceFrnFilter.Pricelist
                | TzInvoiceFrnFilter.MandatorForwardingAgency
                | TzInvoiceFrnFilter.FiscalYearOfForwardingAgency
                | TzInvoiceFrnFilter.ForwardingAgencyFID
                | TzInvoiceFrnFilter.SalesTaxFreeReason
                | TzInvoiceFrnFilter.ServicePeriod
                | TzInvoiceFrnFilter.PaymentSchedule
                | TzInvoiceFrnFilter.PaymentScheduleDate0
                | TzInvoiceFrnFilter.PaymentScheduleDate1
                | TzInvoiceFrnFilter.PaymentScheduleDate2
                | TzInvoiceFrnFilter.PaymentScheduleDate3
                | TzInvoiceFrnFilter.PaymentScheduleLevel0
                | TzInvoiceFrnFilter.PaymentScheduleLevel1
                | TzInvoiceFrnFilter.PaymentScheduleLevel2
                | TzInvoiceFrnFilter.PaymentScheduleLevel3
                | TzInvoiceFrnFilter.PaymentScheduleAmount0
                | TzInvoiceFrnFilter.PaymentScheduleAmount1
                | TzInvoiceFrnFilter.PaymentScheduleAmount2
                | TzInvoiceFrnFilter.PaymentScheduleAmount3
                | TzInvoiceFrnFilter.CheckedByID
                | TzInvoiceFrnFilter.CheckedDate
                | TzInvoiceFrnFilter.Checked
                | TzInvoiceFrnFilter.WarningLevel
                | TzInvoiceFrnFilter.MerchantID
                | TzInvoiceFrnFilter.DefResAccFiscalYear
                | TzInvoiceFrnFilter.DefaultResultAccountFID
                | TzInvoiceFrnFilter.PaymentControlFID
                | TzInvoiceFrnFilter.Restricted
                | TzInvoiceFrnFilter.RestrictedByID
                | TzInvoiceFrnFilter.DueDate
                | TzInvoiceFrnFilter.ReceivablesResponsiblePersonFID
                | TzInvoiceFrnFilter.ContactFID
                | TzInvoiceFrnFilter.ContactFiscalYearFID
                | TzInvoiceFrnFilter.PaymentInstructionsReceivers
                | TzInvoiceFrnFilter.BaseCurrencyTotAmount
                | TzInvoiceFrnFilter.TotalAmount
                | TzInvoiceFrnFilter.CurrentReminder
                | TzInvoiceFrnFilter.ReminderDate
                | TzInvoiceFrnFilter.Currency
                | TzInvoiceFrnFilter.CurrencyRate
                | TzInvoiceFrnFilter.PaidAmount
                | TzInvoiceFrnFilter.OpenAmount
                | TzInvoiceFrnFilter.InvoiceText
                | TzInvoiceFrnFilter.ClientName
                | TzInvoiceFrnFilter.ClientNumber
                | TzInvoiceFrnFilter.BookingDate
                | TzInvoiceFrnFilter.PaymentReference;
                TzFilter selFlt, frnFlt;
                DataTable invoiceTable;
                TzDataTable dtInvoices;

            {
                // Builds the empty invoice output table from the same filters, plus reminderRel,
                // which links each row to its reminder. The filters are copied because the message
                // and detail queries overwrite dbm.SelFlt and FrnFlt before invoices are selected.
                TzDataRow rd = new IxtaVik.TzDataRow(TzTable.TzInvoice);
                selFlt = new TzFilter(dbm.SelFlt);
                frnFlt = new TzFilter(dbm.FrnFlt);

                DataTable schema = rd.CreateTableSchema(TzFilter.EmptyFilter | selFlt | frnFlt);
                schema.Columns.Add("reminderRel", typeof(Guid));
                invoiceTable = schema;
            }

            // Added to the selected reminder table and filled per row in the loop below.
            this.m_dataMember.Columns.Add("title", typeof(string));
            this.m_dataMember.Columns.Add("introduction", typeof(string));
            this.m_dataMember.Columns.Add("body", typeof(string));
            this.m_dataMember.Columns.Add("salutation", typeof(string));
            this.m_dataMember.Columns.Add("isLeftPosition", typeof(bool));
            this.m_dataMember.Columns.Add("inclAddressInReport", typeof(bool));
            foreach (string column in TitleColumns)
            {
                this.m_dataMember.Columns.Add(column, typeof(string));
            }
            this.m_dataMember.Columns.Add("text_customer_number", typeof(string));
            this.m_dataMember.Columns.Add("text_payment_consideration", typeof(string));
            this.m_dataMember.Columns.Add("reminderFeeAmount", typeof(decimal));
            
            DataTable dtMessage = null;
            dbm.Table = IxtaVik.TzTable.TzReminderMessage;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.All;
            dbm.Criteria.Add(
				IxtaVik.TzReminderMessageFrnFilter.ReminderMessageMandatorFID,
				IxtaVik.TzSQLOperator.Equal,
				TZ_CI.ClientID,
				true);
            err = dbm.dbSelect(out dtMessage);
            if (err != IxtaVik.TzCommandError.Ok)
                return err;

            // Messages keyed by language and reminder level. Rows without a level are skipped, and
            // a later row with the same key replaces an earlier one.
            var dicMessage = new Dictionary<(int languageFID, int level), DataRow>();
            foreach (DataRow drMessage in dtMessage.Rows)
            {
                if (drMessage["reminderLevel"] != DBNull.Value)
                    dicMessage[((int)drMessage["languageFID"], (int)drMessage["reminderLevel"])] = drMessage;
            }

            bool isLeftPosition = (bool)this.m_reportFilter.Rows[0]["isLeftPosition"];
            bool inclAddressInReport = (bool)this.m_reportFilter.Rows[0]["inclAddressInReport"];

            // Reminder details
            ArrayList alReminderIDs = SQLTransaction.TableColumnToArray(m_dataMember, TzReminderFilter.Guid);
            // A placeholder keeps the In list non-empty when no reminder was selected.
            if (alReminderIDs.Count == 0)
                alReminderIDs.Add(Guid.Empty);

            TzDataTable dtReminderDetails = null;
            dbm.Table = IxtaVik.TzTable.TzReminderDetail;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(
                IxtaVik.TzReminderDetailFilter.ReminderFID,
                IxtaVik.TzSQLOperator.In,
                alReminderIDs,
                true);
            err = dbm.dbSelectSplit(out dtReminderDetails, alReminderIDs, false);
            if (err != IxtaVik.TzCommandError.Ok)
                return err;
            // Invoice IDs referenced by every loaded detail, with duplicates kept. The same
            // placeholder rule applies when there are none.
            var invoiceIDs = dtReminderDetails.Rows.Select(x => x[TzReminderDetailFilter.InvoiceFID].GuidValue).ToList();
            if (invoiceIDs.Count == 0)
                invoiceIDs.Add(Guid.Empty);

            dbm.Table = IxtaVik.TzTable.TzInvoice;
            // Restores the saved invoice filters. Rows come ordered by booking period, then
            // invoice number, and that order carries into invoiceTable.
            dbm.SelFlt = dbm.SelFlt.Empty | selFlt;
            dbm.FrnFlt = dbm.FrnFlt.Empty | frnFlt;
            dbm.Criteria.Add(
                IxtaVik.TzInvoiceFilter.Guid,
                IxtaVik.TzSQLOperator.In,
                invoiceIDs,
                true);
            dbm.Order.Add(TzInvoiceFrnFilter.BookingPeriodFID);
            dbm.Order.Add(TzInvoiceFilter.InvoiceNum);
            dbm.SetParam(TzFieldParam.ExportFYear, TZ_CI.FiscalYearID);
            err = dbm.dbSelectSplit(out dtInvoices, invoiceIDs, false);
            if (err != IxtaVik.TzCommandError.Ok)
                return err;
            
            AdjustReminders(reminderIDs, m_dataMember, dtReminderDetails, dtReminderFee);

            for (int i = 0; i < this.m_dataMember.Rows.Count; i++)
            {
                var drReminder = this.m_dataMember.Rows[i];
                // Details of this reminder keyed by invoice ID. ToDictionary throws
                // ArgumentException if one reminder lists the same invoice twice.
                var reminderDetails = dtReminderDetails
                    .Rows.Where(x => x[TzReminderDetailFilter.ReminderFID].GuidValue == (Guid)drReminder["reminderID"])
                    .ToDictionary(x => x[TzReminderDetailFilter.InvoiceFID].GuidValue);

                var allInvoices = dtInvoices.Rows.Where(x => reminderDetails.ContainsKey(x.Guid));
                decimal totalReminder = 0;

                foreach (var invoice in allInvoices)
                {
                    var detail = reminderDetails[invoice.Guid];
                    // The total sums each invoice's TotalAmount. The level written to
                    // currentReminder comes from the reminder detail rather than the invoice.
                    totalReminder += invoice[TzInvoiceFrnFilter.TotalAmount].DecimalValue;
                    var row = invoiceTable.NewRow();
                    invoice.ExportToDataRow(row);
                    row["reminderRel"] = drReminder["reminderID"];
                    row["currentReminder"] = detail[TzReminderDetailFilter.ReminderDetailReminderLevel].IntValue;
                    invoiceTable.Rows.Add(row);
                }

                // Remove reminder + detail lines if total Reminder is negative
                if (totalReminder <= 0 && RemoveNegativeReminders)
                {
                    // Example: invoices of 100 and -150 give -50, and a total of exactly 0 also
                    // qualifies. The reminder's invoice rows and the reminder row are removed, and
                    // ii-- and i-- make sure the row shifted into the freed index is not skipped.
                    for (int ii = 0; ii < invoiceTable.Rows.Count; ii++)
                    {
                        if (invoiceTable.Rows[ii]["reminderRel"].Equals(drReminder["reminderID"]))
                        {
                            invoiceTable.Rows.RemoveAt(ii--);
                        }
                    }
                    this.m_dataMember.Rows.RemoveAt(i--);
                    continue;
                }

                // The cast throws if reminderLevel is DBNull. With no message for the language and
                // level, drMessage stays null and String.Empty is passed as each fallback. The
                // message fields header, body and footer feed title, introduction and body, so the
                // names shift by one field.
                var reminderLevel = (int)drReminder["reminderLevel"];
                dicMessage.TryGetValue((this.GetMessageLanguageFID(drReminder), reminderLevel), out var drMessage);
                drReminder["title"] = DataRowHelper.GetSafeValue(drMessage, "header", String.Empty).Trim();
                drReminder["introduction"] = DataRowHelper.GetSafeValue(drMessage, "body", String.Empty).Trim();
                drReminder["body"] = DataRowHelper.GetSafeValue(drMessage, "footer", String.Empty).Trim();
                drReminder["salutation"] = DataRowHelper.GetSafeValue(drMessage, "salutation", String.Empty).Trim();
                drReminder["isLeftPosition"] = isLeftPosition;
                drReminder["inclAddressInReport"] = inclAddressInReport;
                foreach (string column in TitleColumns)
                {
                    drReminder[column] = DataRowHelper.GetSafeValue(drMessage, column, String.Empty).Trim();
                }
                drReminder["text_customer_number"] = DataRowHelper.GetSafeValue(drMessage, "customerNum", String.Empty).Trim();
                drReminder["text_payment_consideration"] = DataRowHelper.GetSafeValue(drMessage, "paymentConsUntil", String.Empty).Trim();
                // Uses the fee of the first fee row whose dayOrder equals the level, or 0 if there
                // is none. The duplicate removal further down also keeps the first row per day, so
                // the two agree.
                var rows = dtReminderFee.Select("dayorder = " + reminderLevel.ToString());
                drReminder["reminderFeeAmount"] = rows.Length == 0 ? 0 : rows[0]["fee"];
            }

            // Add debitor person ids
            List<int> debitorPersonIDs = new List<int>();
            // Distinct party IDs of the remaining invoice lines, in first-seen order. They select
            // both the debtor and the party person rows. The cast throws on a DBNull partyFID.
            foreach (DataRow drInvoice in invoiceTable.Rows)
            {
                if (!debitorPersonIDs.Contains((int)drInvoice["partyFID"]))
                {
                    debitorPersonIDs.Add((int)drInvoice["partyFID"]);
                }
            }

            DataTable dtDebtorPersons = null;
            dbm.Table = IxtaVik.TzTable.TzPerson;
            dbm.SelFlt = dbm.SelFlt.Empty
                | TzPersonFilter.Salutation
                | TzPersonFilter.Company
                | TzPersonFilter.Street
                | TzPersonFilter.Zip
                | TzPersonFilter.City
                | TzPersonFilter.CountryCode
                | TzPersonFilter.LanguageFID
                | TzPersonFilter.CoName
                | TzPersonFilter.DbPostBox
                | TzPersonFilter.DbPostBoxPlz
                | TzPersonFilter.Guid;
            dbm.Criteria.Add(
				IxtaVik.TzPersonFilter.Guid,
				IxtaVik.TzSQLOperator.In,
				debitorPersonIDs,
                true);
            // Debtor addresses are persons with these IDs and Role 2. The party query below uses
            // the same IDs and fields with Role 1 and adds two account foreign fields.
            dbm.Criteria.Add(
				IxtaVik.TzPersonFilter.Role,
				IxtaVik.TzSQLOperator.Equal,
				2,
				true);
            err = dbm.dbSelect(out dtDebtorPersons);
            if (err != IxtaVik.TzCommandError.Ok)
                return err;

            dtDebtorPersons.TableName = "DebtorPerson";           
            // Renaming partyFID to debtorRel in both tables gives the debtor relation below
            // matching column names; the values are unchanged.
            invoiceTable.Columns["partyFID"].ColumnName = "debtorRel";
            dtDebtorPersons.Columns["partyFID"].ColumnName = "debtorRel";

            DataTable dtPartyPerson = null;
            // Select TzPerson.CoName

            dbm.Table = IxtaVik.TzTable.TzPerson;
            dbm.SelFlt = dbm.SelFlt.Empty
                | TzPersonFilter.Salutation
                | TzPersonFilter.Company
                | TzPersonFilter.Street
                | TzPersonFilter.Zip
                | TzPersonFilter.City
                | TzPersonFilter.CountryCode
                | TzPersonFilter.LanguageFID
                | TzPersonFilter.CoName
                | TzPersonFilter.DbPostBox
                | TzPersonFilter.DbPostBoxPlz
                | TzPersonFilter.Guid;
            dbm.FrnFlt = dbm.FrnFlt.Empty 
                | TzPersonFrnFilter.YOURAccountFID
                | TzPersonFrnFilter.BankAccountFID;
            dbm.Criteria.Add(
				IxtaVik.TzPersonFilter.Guid,
				IxtaVik.TzSQLOperator.In,
				debitorPersonIDs,
                true);
            dbm.Criteria.Add(
				IxtaVik.TzPersonFilter.Role,
				IxtaVik.TzSQLOperator.Equal,
				1,
				true);
            err = dbm.dbSelect(out dtPartyPerson);
            if (err != IxtaVik.TzCommandError.Ok)
                return err;

            dtPartyPerson.TableName = "PartyPerson";
            // The party table's key becomes partyRel and is related to the invoices' debtorRel, so
            // each invoice line reaches both the debtor and the party person.
            dtPartyPerson.Columns["partyFID"].ColumnName = "partyRel";

            Hashtable ht = new Hashtable();
            // Removes any later fee row whose dayOrder repeats an earlier one, so each level has a
            // single fee row to act as parent of the reminder-level relation. i-- revisits the
            // index after a removal.
            for (int i = 0; i < dtReminderFee.Rows.Count; i++)
            {
                // delete duplicated days
                if (ht.Contains((int)dtReminderFee.Rows[i]["dayOrder"]))
                {
                    dtReminderFee.Rows.RemoveAt(i);
                    i--;
                }
                else
                {
                    ht.Add((int)dtReminderFee.Rows[i]["dayOrder"], dtReminderFee.Rows[i]["dayOrder"]);
                }
            }
            dtReminderFee.AcceptChanges();
            
            // Renamed only now because the loop above still reads reminderID. The relations join
            // reminders to invoices, invoices to debtor and party persons, and fees to reminder
            // levels.
            this.m_dataMember.Columns["reminderID"].ColumnName = "reminderRel";
            this.AddRelation(this.m_dataMember.Columns["reminderRel"], invoiceTable.Columns["reminderRel"]);
            this.AddRelation(dtDebtorPersons.Columns["debtorRel"], invoiceTable.Columns["debtorRel"]);
            this.AddRelation(dtPartyPerson.Columns["partyRel"], invoiceTable.Columns["debtorRel"]);
            if (!SelectMaxReminders)
                this.AddRelation(dtReminderFee.Columns["dayOrder"], this.m_dataMember.Columns["reminderLevel"]);

            // Calculate recap
            DataTable dtRecap;
            DataTable dtRecapInt;
            DataTable dtRecapCurrency;
            // The recap is computed once over every loaded invoice, using the first remaining
            // reminder's ID or an empty Guid when none is left. Its relID columns are renamed so
            // all three tables join reminders.
            var reminderID = this.m_dataMember.Rows.Count > 0 ? (Guid)this.m_dataMember.Rows[0]["reminderRel"] : Guid.Empty;
            TzReportCalculator.CalculateInvoiceRecapitulation(reminderID, dtInvoices, out dtRecap, out dtRecapInt, out dtRecapCurrency);
            dtRecap.Columns["relID"].ColumnName = "reminderRel";
            dtRecapInt.Columns["relID"].ColumnName = "reminderRel";
            dtRecapCurrency.Columns["relID"].ColumnName = "reminderRel";
            this.AddRelation(this.m_dataMember.Columns["reminderRel"], dtRecap.Columns["reminderRel"]);
            this.AddRelation(this.m_dataMember.Columns["reminderRel"], dtRecapInt.Columns["reminderRel"]);
            this.AddRelation(this.m_dataMember.Columns["reminderRel"], dtRecapCurrency.Columns["reminderRel"]);
            // With no reminders left, the recap tables are emptied so no recap rows reach the
            // output.
            if (this.m_dataMember.Rows.Count == 0)
            {
                dtRecap.Clear();
                dtRecapInt.Clear();
                dtRecapCurrency.Clear();
            }

            // Publishes the related tables. The fee table is added only when SelectMaxReminders is
            // false, matching its relation above.
            AddOutReportTable(TZ_CI, invoiceTable);
            AddOutReportTable(TZ_CI, dtDebtorPersons);
            AddOutReportTable(TZ_CI, dtPartyPerson);
            AddOutReportTable(TZ_CI, dtRecap);
            AddOutReportTable(TZ_CI, dtRecapInt);
            AddOutReportTable(TZ_CI, dtRecapCurrency);            
            if (!SelectMaxReminders)
                AddOutReportTable(TZ_CI, dtReminderFee);

            return IxtaVik.TzCommandError.Ok;
        }

    }
}
