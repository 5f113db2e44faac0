/*
 * Handles payment-order commands: it lists orders, returns one order with its related tables and
 * the payments that can be added to it, saves an order built from selected payments, and returns
 * an order together with its generated string. Each command reads its input from TZ_CI.ds_in. It
 * checks read access for the sales area when the order type's person role is Customer and for the
 * purchase area when it is Supplier, then sends result tables back through the client.
 * GetPaymentOrder and the public GetPaymentOrderPayments both use the private overload to find
 * open credit payments; GetPaymentOrder also passes the payment IDs already linked to the order.
 * SavePaymentOrder builds the order, detail, transaction and invoice rows in memory and writes
 * them in one import at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;
using IxtaVik.PaymentOrder;

namespace JalraRex
{
	internal partial class OnPayment : SQLTransaction
	{
		#region GetPaymentOrderList

		/// <summary>
		/// Lists the orders whose type carries the person role of the current data view: Customer
		/// types for the receivable view, Supplier types for the payable view.
		/// </summary>
		internal static TzCommandError GetPaymentOrderList(TzNetClient TZ_CI)
		{
			TzCommandError Result = TzCommandError.TzTransactionFailed;

			TzDBDataViewManager dvm = null;
			// GetInstance fills dvm by reference. Any result other than Ok returns before dvm is
			// used.
			Result = TzDBDataViewManager.GetInstance(TZ_CI, ref dvm);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			List<int> orderTypes = new List<int>();

			//Abfrage-Berechtigung ermitteln
			switch (dvm.DataViewEnum)
			{
				// Other data views pass with no permission check. For them neither condition in
				// the loop below matches, so orderTypes stays empty.
				case TzDataViewEnum.DvPaymentOrderReceivable:
					if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;
					break;

				case TzDataViewEnum.DvPaymentOrderPayable:
					if (!TZ_CI.Access(TzAccessArea.PURCHASE_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;
					break;
			}

			//Filter für Personenrolle (Einnahmen,Ausgaben) und Liste der Enums generieren
			foreach (TzPaymentOrderType orderType in Enum.GetValues(typeof(TzPaymentOrderType)))
			{
				// Enum values without a TzPersonRoleAttribute are never added to the list.
				TzPersonRoleAttribute attr = TzAttributProvider.GetAttribute<TzPersonRoleAttribute>(orderType);
				if (attr != null)
				{
					if (dvm.DataViewEnum == TzDataViewEnum.DvPaymentOrderReceivable && attr.PersonRole == TzPersonRole.Customer)
						orderTypes.Add((int)orderType);
					if (dvm.DataViewEnum == TzDataViewEnum.DvPaymentOrderPayable && attr.PersonRole == TzPersonRole.Supplier)
						orderTypes.Add((int)orderType);
				}
			}

			TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.PaymentOrder);
			// Both the parameter and the criterion take FiscalYearID, not ClientID.
			dbm.SetParam(TzFieldParam.ClientID, TZ_CI.FiscalYearID);
			dbm.Criteria.Add(TzPaymentOrderFilter.ClientID, TzSQLOperator.Equals, TZ_CI.FiscalYearID, true);

			//Nur angegebene Enums berücksichtigen
			dbm.Criteria.Add(TzPaymentOrderFilter.OrderType, TzSQLOperator.In, orderTypes, true);

			DataTable dt = null;
			// The view's settings are applied to dbm before the table is filled from it.
			dvm.FillDBManager(dbm, true);
			Result = dvm.FillDBTable(dbm, ref dt);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			// The table is only added when the query succeeded.
			TZ_CI.AddOutTable(dt);

			return TzCommandError.TzCommandOk;
		}

		#endregion GetPaymentOrderList

		#region GetPaymentOrderDetail

		/// <summary>
		/// orderType and showAll are required in the single PaymentOrder row, while paymentOrderID
		/// is optional. Without an ID, only the mandate table and the candidate payments are
		/// returned.
		/// </summary>
		internal static TzCommandError GetPaymentOrder(TzNetClient TZ_CI)
		{
			TzCommandError Result = CheckOnInputValues(TZ_CI.ds_in, "PaymentOrder", 1, "orderType", "System.Int32", "showAll", "System.Boolean");

			if (Result != TzCommandError.TzCommandOk)
				return Result;

			TzDBManager dbm = new TzDBManager(TZ_CI);

			bool showAll = (bool)TZ_CI.ds_in.Tables["PaymentOrder"].Rows[0]["showAll"];
			TzPaymentOrderType orderType = (TzPaymentOrderType)(int)TZ_CI.ds_in.Tables["PaymentOrder"].Rows[0]["orderType"];
			// Stays empty when no order ID is given, so no already linked payments are passed to
			// the payment query.
			ArrayList paymentIDs = new ArrayList();

			//Order abfragen
			if (CheckOnOptionalInputValues(TZ_CI.ds_in, "PaymentOrder", 1, "paymentOrderID", "System.Guid") == TzCommandError.TzCommandOk)
			{
				Guid paymentOrderID = (Guid)TZ_CI.ds_in.Tables["PaymentOrder"].Rows[0]["paymentOrderID"];

				TzDataTable dtOrders = null;
				dbm.Table = TzTable.PaymentOrder;
				dbm.SelFlt = dbm.SelFlt.All;
				// Zero matching rows returns TzDatensatzNotExist before any table is added.
				dbm.Criteria.Add(TzPaymentOrderFrnFilter.ClientID, TzSQLOperator.Equals, TZ_CI.ClientID, true);
				dbm.Criteria.Add(TzPaymentOrderFilter.PaymentOrderID, TzSQLOperator.Equals, paymentOrderID, true);
				Result = dbm.dbSelect(out dtOrders);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				if (dtOrders == null || dtOrders.Rows.Count == 0)
					return TzCommandError.TzDatensatzNotExist;

				// The permission area comes from the stored order type. If the type has no
				// attribute, the null-conditional gives null, neither case matches, and the code
				// goes on.
				switch (TzAttributProvider.GetAttribute<TzPersonRoleAttribute>((TzPaymentOrderType)dtOrders.Rows[0][TzPaymentOrderFilter.OrderType].IntValue)?.PersonRole)
				{
					case TzPersonRole.Customer:
						if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.Read))
							return TzCommandError.TzNotAllowed;
						break;
					case TzPersonRole.Supplier:
						if (!TZ_CI.Access(TzAccessArea.PURCHASE_PAYMENT_ORDERS, TzAccessMethod.Read))
							return TzCommandError.TzNotAllowed;
						break;
				}

				// Tables are added in a fixed order: order, details, transactions, invoices,
				// mandates, then payments.
				TZ_CI.AddOutTable(dtOrders);

				//Detail abfragen + ID`s der Zahlungen merken
				TzDataTable dtOrderDetailIDs = null;
				dbm.Table = TzTable.PaymentOrderDetail;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.Criteria.Add(TzPaymentOrderDetailFilter.PaymentOrderID, TzSQLOperator.Equals, paymentOrderID, true);
				Result = dbm.dbSelect(out dtOrderDetailIDs);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				TZ_CI.AddOutTable(dtOrderDetailIDs);

				// These IDs let the payment query add the order's own payments even when showAll
				// is false and they are marked as assigned.
				paymentIDs = TableColumnToArray(dtOrderDetailIDs.Export(), TzPaymentOrderDetailFilter.PaymentID);

				//Verwendungszweck 2 abfragen
				TzDataTable dtOrderDetailTransactions = null;
				dbm.Table = TzTable.PaymentOrderTransaction;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.Criteria.Add(TzPaymentOrderTransactionFrnFilter.PaymentOrderID, TzSQLOperator.Equals, paymentOrderID, true);
				Result = dbm.dbSelect(out dtOrderDetailTransactions);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				TZ_CI.AddOutTable(dtOrderDetailTransactions);

				//Rechnung abfragen
				TzDataTable dtOrderInvoices = null;
				dbm.Table = TzTable.PaymentOrderInvoice;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.Criteria.Add(TzPaymentOrderInvoiceFrnFilter.PaymentOrderID, TzSQLOperator.Equals, paymentOrderID, true);
				Result = dbm.dbSelect(out dtOrderInvoices);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				TZ_CI.AddOutTable(dtOrderInvoices);
			}

			//Mandats Tabelle
			TzDataTable dtMandate = null;
			dbm.Table = TzTable.BankAccount;
			dbm.SelFlt = dbm.SelFlt.All;
			// Adds the mandate search columns to the bank accounts whose PersonID equals the
			// ClientID.
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzBankAccountFrnFilter.MandatSearch;
			dbm.Criteria.Add(TzBankAccountFilter.PersonID, TzSQLOperator.Equals, TZ_CI.ClientID, true);

			Result = dbm.dbSelect(out dtMandate);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			TZ_CI.AddOutTable(dtMandate);

			DataTable dtPayments = null;
			// The private overload merges candidate payments with the payments collected above
			// into one table.
			Result = GetPaymentOrderPayments(TZ_CI, dbm, orderType, showAll, paymentIDs, out dtPayments);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			TZ_CI.AddOutTable(dtPayments);

			return Result;
		}

		#endregion GetPaymentOrderDetail

		#region GetPaymentOrderPayments

		/// <summary>
		/// Same as the payment part of GetPaymentOrder, but with an empty ID list, so only
		/// candidate payments are returned.
		/// </summary>
		internal static TzCommandError GetPaymentOrderPayments(TzNetClient TZ_CI)
		{
			TzCommandError Result = CheckOnInputValues(TZ_CI.ds_in, "PaymentOrder", 1, "orderType", "System.Int32", "showAll", "System.Boolean");

			if (Result != TzCommandError.TzCommandOk)
				return Result;

			TzDBManager dbm = new TzDBManager(TZ_CI);

			bool showAll = (bool)TZ_CI.ds_in.Tables["PaymentOrder"].Rows[0]["showAll"];
			TzPaymentOrderType orderType = (TzPaymentOrderType)(int)TZ_CI.ds_in.Tables["PaymentOrder"].Rows[0]["orderType"];

			DataTable dtPayments = null;
			Result = GetPaymentOrderPayments(TZ_CI, dbm, orderType, showAll, new ArrayList(), out dtPayments);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			TZ_CI.AddOutTable(dtPayments);

			return Result;
		}

		/// <summary>
		/// Selects the open credit payments that fit orderType, then appends the rows for
		/// paymentIDs that the first query left out. Both queries run through the caller's dbm.
		/// </summary>
		private static TzCommandError GetPaymentOrderPayments(TzNetClient TZ_CI, TzDBManager dbm, TzPaymentOrderType orderType, bool showAll, ArrayList paymentIDs, out DataTable dtPayments)
		{
			TzCommandError Result = TzCommandError.TzCommandOk;
			dtPayments = null;

			//Payment Tabelle abfragen
			TzFilter frnFilter = new TzFilter(typeof(TzPaymentFrnFilter)).Empty | TzPaymentFrnFilter.WaehrungRechnung | TzPaymentFrnFilter.AktuellerWechselkurs |
				TzPaymentFrnFilter.GegenkontoIban | TzPaymentFrnFilter.ZahlungsDatum | TzPaymentFrnFilter.GegenKonto | TzPaymentFrnFilter.GegenKontoBank | TzPaymentFrnFilter.BezeichnungGegenkonto |
				TzPaymentFrnFilter.BuchungsartBezeichnung | TzPaymentFrnFilter.LetzteZahlWarnStatus | TzPaymentFrnFilter.CreditorIdSepa | TzPaymentFrnFilter.Niederlassung |
				TzPaymentFrnFilter.Abteilung | TzPaymentFrnFilter.KundentResourceColour;

			dbm.Table = TzTable.Payment;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = frnFilter;

			TzPersonRole personRole = TzPersonRole.Undefined;

			// Every criterion up to EndGroup, including the ones added inside the switch, sits in
			// one group.
			dbm.Criteria.BeginGroup();

			// Order types not listed here leave personRole as Undefined and add no payment-method
			// criterion.
			switch (orderType)
			{
				// SEPA and EU transfers to suppliers use payment method 1. ExpressCreditTransfer,
				// below, uses 2.
				case TzPaymentOrderType.SepaCreditTransfer:
				case TzPaymentOrderType.EUTransfer:
					personRole = TzPersonRole.Supplier;

					if(!TZ_CI.Access(TzAccessArea.PURCHASE_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;

					dbm.Criteria.Add(TzPaymentFrnFilter.PaymentMethodPayable, TzSQLOperator.Equals, 1, true);

					break;
				case TzPaymentOrderType.ExpressCreditTransfer:
					personRole = TzPersonRole.Supplier;

					if (!TZ_CI.Access(TzAccessArea.PURCHASE_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;

					dbm.Criteria.Add(TzPaymentFrnFilter.PaymentMethodPayable, TzSQLOperator.Equals, 2, true);

					break;
				// The license check comes before the access check. A user with read access still
				// gets TzLicenseLimitReached without the license.
				case TzPaymentOrderType.Sepa:
					//Berechtigungen prüfen
					if(!TzLicenseManager.GetInstance(TZ_CI.Login).IsLicensed(TzLicenseItemType.ZAM_BilltoBank))
						return TzCommandError.TzLicenseLimitReached;

					personRole = TzPersonRole.Customer;

					if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;

					// Customer SEPA orders match payment method 1, and DebitTransfer matches 2.
					dbm.Criteria.Add(TzPaymentFrnFilter.PaymentMethodPayable, TzSQLOperator.Equals, 1, true);

					break;
				case TzPaymentOrderType.DebitTransfer:
					personRole = TzPersonRole.Customer;

					if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;

					dbm.Criteria.Add(TzPaymentFrnFilter.PaymentMethodPayable, TzSQLOperator.Equals, 2, true);

					break;
				// DirectDebit adds no payment-method criterion, so it is limited only by the
				// shared filters below.
				case TzPaymentOrderType.DirectDebit:
					personRole = TzPersonRole.Customer;

					if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;

					//!Lastschrift sieht wie eingehende Zahlung aus daher Inank prüfen!

					break;
			}

			//Prüfen nach Einnahmen/Ausgaben (gegensätzliche Personenrolle)?
			dbm.Criteria.Add(TzPaymentFrnFilter.ClientID, TzSQLOperator.Equals, TZ_CI.FiscalYearID, true);
			// Only credit payments of the chosen role qualify. They must not be cancelled or
			// deleted, and both Open and ToPay must be nonzero.
			dbm.Criteria.Add(TzPaymentFilter.PaymentType, TzSQLOperator.Equals, (int)TzPaymentType.Credit, true);
			dbm.Criteria.Add(TzPaymentFilter.PersonRole, TzSQLOperator.Equals, (int)personRole, true);
			dbm.Criteria.Add(TzPaymentFrnFilter.PaymentCanceled, TzSQLOperator.Equals, false, true);
			dbm.Criteria.Add(TzPaymentFrnFilter.PaymentDeleted, TzSQLOperator.Equals, false, true);
			dbm.Criteria.Add(TzPaymentFilter.Open, TzSQLOperator.NotEqual, 0, true);
			dbm.Criteria.Add(TzPaymentFilter.ToPay, TzSQLOperator.NotEqual, 0, true);

			// With showAll false, payments already assigned to any order are hidden.
			if (!showAll)
				dbm.Criteria.Add(TzPaymentFrnFilter.PaymentAssignedToPaymentOrder, TzSQLOperator.Equals, false, true);

			dbm.Criteria.EndGroup();

			Result = dbm.dbSelect(out dtPayments);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			//Bereits zugewiesene Zahlungen noch von der DB laden falls die Paymentliste nicht OBEN die bereits zugeordneten Zahlen enthält.
			dbm.Table = TzTable.Payment;
			// Reusing frnFilter gives the second result the same columns as dtPayments, so
			// ImportRow can copy its rows across.
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = frnFilter;
			dbm.Criteria.Add(TzPaymentFilter.PaymentID, TzSQLOperator.In, paymentIDs, true);

			DataTable dtAssignedPayments = null;
			Result = dbm.dbSelect(out dtAssignedPayments);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			//Nicht enthaltende Werte anhängen
			foreach (DataRow dr in dtAssignedPayments.Rows)
			{
				// The rows are matched by a paymentID filter string. For example, if the first
				// query returns A and B and the assigned IDs are A and C, only C is imported,
				// giving A, B and C.
				if (dtPayments.Select(String.Format("paymentID = '{0}'", dr["paymentID"])).Length == 0)
					dtPayments.ImportRow(dr);
			}
			return Result;
		}
		#endregion GetPaymentOrderPayments

		#region SavePaymentOrder

		/// <summary>
		/// A Guid.Empty paymentOrderID creates a new order. Any other ID updates the stored order
		/// for the client. The out parameter takes the ID reported by the import.
		/// </summary>
		internal static TzCommandError SavePaymentOrder(TzNetClient TZ_CI, out Guid paymentOrderID)
		{
			paymentOrderID = Guid.Empty;
			// text is limited to 255 characters. The Payment table lists the selected payments by
			// paymentID.
			TzCommandError Result = CheckOnInputValues(TZ_CI.ds_in, "PaymentOrder", 1, "paymentOrderID", "System.Guid", "text", "System.String", 255, "orderSettings", "System.String", -1);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			Result = CheckOnInputValues(TZ_CI.ds_in, "Payment", -1, "paymentID", "System.Guid");
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			DataTable dtPayments = TZ_CI.ds_in.Tables["PaymentOrder"].Copy();
			DataTable dtSelectedPayments = TZ_CI.ds_in.Tables["Payment"];

			paymentOrderID = (Guid)dtPayments.Rows[0]["paymentOrderID"];

			string text = (string)dtPayments.Rows[0]["text"];
			string orderSettings = (string)dtPayments.Rows[0]["orderSettings"];

			// The order type is taken from the parsed settings string, not from a separate input
			// column.
			IPaymentOrderSettings settings = PaymentOrderSettingsManager.SettingsFromString(orderSettings);
			TzPaymentOrderType orderType = settings.OrderType;

			TzDBManager dbm = new TzDBManager(TZ_CI);
			TzDataTable dtDetails = new TzDataTable(TzTable.PaymentOrderDetail);
			TzDataTable dtTransactions = new TzDataTable(TzTable.PaymentOrderTransaction);
			TzDataTable dtInvoices = new TzDataTable(TzTable.PaymentOrderInvoice);
			TzDataTable dtPaymentOrder = new TzDataTable(TzTable.PaymentOrder);
			TzDataRow drPaymentOrder;

			if (paymentOrderID == Guid.Empty)
			{
				TzDataTable dtPaymentOrderID = null;
				//Verwendung aktueller Zeit in der Tabelle einfügen (Sortierung bei leereren Sammelaufträgen sicherstellen)
				DateTime submitTime = DateTime.Now;

				dbm.Table = TzTable.PaymentOrder;
				dbm.SelFlt = dbm.SelFlt.Empty | TzPaymentOrderFilter.PaymentUniqueID;

				//Nach Mandant Filtern
				dbm.Criteria.Add(TzPaymentOrderFrnFilter.ClientID, TzSQLOperator.Equals, TZ_CI.ClientID, true);
				// The existing PaymentUniqueID values are loaded in ascending order to find the
				// next number.
				dbm.Order.Add(TzPaymentOrderFilter.PaymentUniqueID);

				Result = dbm.dbSelect(out dtPaymentOrderID);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				//PaymentUniqueID Intelligent ermitteln (sofern noch vorhanden wird die komplette Tabelle durchgelaufen und der nächste darauffolgende Wert ermittelt)
				TzNumberArray uarr = new TzNumberArray(1);
				foreach (TzDataRow dr in dtPaymentOrderID.Rows)
				{
					uarr.Add(dr[TzPaymentOrderFilter.PaymentUniqueID].IntValue);
				}
				// With no existing orders the number is 1; otherwise it is uarr.LastNum + 1.
				int var = (dtPaymentOrderID.Rows.Count == 0) ? 1 : (uarr.LastNum + 1);
				drPaymentOrder = new TzDataRow(TzTable.PaymentOrder);
				drPaymentOrder.Guid = Guid.NewGuid();
				drPaymentOrder[TzPaymentOrderFilter.Date].Value = submitTime;
				drPaymentOrder[TzPaymentOrderFilter.OrderType].Value = (int)orderType;
				drPaymentOrder[TzPaymentOrderFilter.PaymentUniqueID].Value = var;
				// The new row gets its GUID, date, type, number and status here. Text, settings
				// and ClientID are set below for both the new and the existing branch.
				drPaymentOrder[TzPaymentOrderFilter.Status].Value = -1;
				dtPaymentOrder.Rows.Add(drPaymentOrder);
			}
			else
			{
				dbm.Table = TzTable.PaymentOrder;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.Criteria.Add(TzPaymentOrderFrnFilter.ClientID, TzSQLOperator.Equals, TZ_CI.ClientID, true);
				dbm.Criteria.Add(TzPaymentOrderFilter.PaymentOrderID, TzSQLOperator.Equals, paymentOrderID, true);

				Result = dbm.dbSelect(out dtPaymentOrder);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				if (dtPaymentOrder.Rows.Count == 0)
					return TzCommandError.TzDatensatzNotExist;

				// An existing order keeps its stored OrderType; only text, settings and ClientID
				// are overwritten.
				drPaymentOrder = dtPaymentOrder.Rows[0];
			}

			drPaymentOrder[TzPaymentOrderFilter.Text].Value = text;
			drPaymentOrder[TzPaymentOrderFilter.OrderSettings].Value = orderSettings;
			drPaymentOrder[TzPaymentOrderFilter.ClientID].Value = TZ_CI.FiscalYearID;

			int detailCounter = 1;

			// Transaction numbers start at 0 for DebitTransfer and at 1 for every other type. They
			// count up across all payments in this save, not per detail.
			int transactionsCounter = (orderType != TzPaymentOrderType.DebitTransfer) ? 1 : 0;

			// Holds the last detail number used for each payment date, so later payments on the
			// same date continue from it without a new query.
			Dictionary<DateTime, int> paymentDates = new Dictionary<DateTime, int>();

			foreach (DataRow drPayment in dtSelectedPayments.Rows)
			{
				dbm.Table = TzTable.Payment;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.FrnFlt = dbm.FrnFlt.Empty | TzPaymentFrnFilter.ZahlungsDatum | TzPaymentFrnFilter.GegenKonto | TzPaymentFrnFilter.BezeichnungGegenkonto | TzPaymentFrnFilter.GegenKontoBank | TzPaymentFrnFilter.BuchungsartBezeichnung;
				dbm.Criteria.Add(TzPaymentFrnFilter.ClientID, TzSQLOperator.Equals, TZ_CI.FiscalYearID, true);
				// Each selected payment is loaded again in full. If any one is missing, the whole
				// save stops with TzDatensatzNotExist.
				dbm.Criteria.Add(TzPaymentFilter.PaymentID, TzSQLOperator.Equals, (Guid)drPayment["paymentID"], true);

				TzDataTable dtFullPayment = null;
				Result = dbm.dbSelect(out dtFullPayment);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				if (dtFullPayment == null || dtFullPayment.Rows.Count == 0)
					return TzCommandError.TzDatensatzNotExist;

				TzDataRow drFullPayment = dtFullPayment.Rows[0];

				//Daten der verweiteten Postings ermitteln, wobei falls benötigt eine Summe der Fremdwährungsbeträge pro Posting gebildet wird.
				DataTable postings = null;
				dbm.Table = TzTable.Posting;
				dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.PostingID | TzPostingFilter.AccountID | TzPostingFilter.ValutaDatum | TzPostingFilter.PostingDate |
					TzPostingFilter.PostingType | TzPostingFilter.CreditAmount | TzPostingFilter.DebitAmount | TzPostingFilter.CreditAmountFC | TzPostingFilter.PaymentID;

				dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.Mandat | TzPostingFrnFilter.BankAccountID | TzPostingFrnFilter.BankAccountBankName |
					TzPostingFrnFilter.VerwendungszweckVerweis | TzPostingFrnFilter.Resource | TzPostingFrnFilter.ResourceType | TzPostingFrnFilter.Booking;

				dbm.Criteria.Add(TzPostingFilter.PaymentID, TzSQLOperator.Equals, drFullPayment.Guid, true);

				Result = dbm.dbSelect(out postings);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				Dictionary<Guid, Guid> additionalPostings = null;

				// Only IPain001Settings can turn on combining by foreign currency or IBAN. Any
				// other settings type gives false for both.
				bool combineFC = (settings as IPain001Settings)?.CombineFremdwahrung ?? false;
				bool combineIBAN = (settings as IPain001Settings)?.CombineIBAN ?? false;

				// PreparePostings receives the payment's person role and fills additionalPostings
				// by reference, mapping each posting ID to a transaction GUID. If no postings are
				// left afterwards, the result is TzNoPostingsForPayment.
				Result = PreparePostings(TZ_CI, postings, (TzPersonRole)drFullPayment[TzPaymentFilter.PersonRole].IntValue, combineFC, combineIBAN, ref additionalPostings);
				if (Result != TzCommandError.TzCommandOk)
					return Result;

				if (postings.Rows.Count == 0)
					return TzCommandError.TzNoPostingsForPayment;

				TzDataRow drPaymentOrderDetail = new TzDataRow(TzTable.PaymentOrderDetail);
				drPaymentOrderDetail.Guid = Guid.NewGuid();
				drPaymentOrderDetail[TzPaymentOrderDetailFilter.PaymentOrderID].Value = drPaymentOrder.Guid;
				drPaymentOrderDetail[TzPaymentOrderDetailFilter.PaymentID].Value = (Guid)drPayment["paymentID"];

				DateTime paymentDate = drFullPayment[TzPaymentFrnFilter.ZahlungsDatum].DateValue;

				// For other types, the first payment on a date looks up the highest stored
				// PaymentDetailID for this type, client and date. If that is 4, it gets 5; the
				// next payment on the same date reads 5 from the dictionary and gets 6. EUTransfer
				// and DirectDebit skip this step and just count 1, 2, 3 across the payments.
				if (orderType != TzPaymentOrderType.EUTransfer && orderType != TzPaymentOrderType.DirectDebit)
				{
					//PaymentPaymentOrderDetailID ermitteln für Gruppierungen einer Mehrheitliche Zahlung pro Tag (Lastschrift,Überweisung,Überweisung-Auslandszahlung)
					if (paymentDates.ContainsKey(paymentDate))
					{
						detailCounter = paymentDates[paymentDate]; paymentDates[paymentDate] = ++detailCounter;
					}
					else
					{
						dbm.Table = TzTable.PaymentOrderDetail;
						dbm.SelFlt = dbm.SelFlt.Empty | TzPaymentOrderDetailFilter.PaymentDetailID;
						dbm.Criteria.Add(TzPaymentOrderDetailFrnFilter.Type, TzSQLOperator.Equals, (int)orderType, true);
						dbm.Criteria.Add(TzPaymentOrderDetailFrnFilter.ClientID, TzSQLOperator.Equals, TZ_CI.ClientID, true);
						dbm.Criteria.Add(TzPaymentOrderDetailFrnFilter.PaymentDate, TzSQLOperator.Equals, paymentDate, true);
						dbm.Order.Add(TzPaymentOrderDetailFilter.PaymentDetailID, SortOrder.Descending);

						TzDataTable dtPaymentOrderDetailID = null;
						Result = dbm.dbSelect(out dtPaymentOrderDetailID);
						if (Result != TzCommandError.TzCommandOk)
							return Result;

						if (dtPaymentOrderDetailID.Rows.Count > 0)
							detailCounter = dtPaymentOrderDetailID.Rows[0][TzPaymentOrderDetailFilter.PaymentDetailID].IntValue + 1;
						else
							detailCounter = 1;

						paymentDates.Add(paymentDate, detailCounter);
					}
				}

				// The post-increment leaves detailCounter one higher, and that is the next value
				// for types that skip date grouping.
				drPaymentOrderDetail[TzPaymentOrderDetailFilter.PaymentDetailID].Value = detailCounter++;
				dtDetails.Rows.Add(drPaymentOrderDetail);

				// The dictionary is new for each payment, so transaction rows are only shared
				// among the postings of one payment.
				Dictionary<Guid, TzDataRow> dictTransactions = new Dictionary<Guid, TzDataRow>();

				// Postings mapped to the same GUID share one transaction row, and each posting
				// gets its own invoice row. For example, P1 and P2 mapped to T1 and P3 to T2 give
				// two transaction rows with consecutive numbers and three invoice rows.
				foreach (Guid postingKey in additionalPostings.Keys)
				{
					TzDataRow drPaymentOrderTransaction;

					if (dictTransactions.ContainsKey(additionalPostings[postingKey]))
					{
						drPaymentOrderTransaction = dictTransactions[additionalPostings[postingKey]];
					}
					else
					{
						drPaymentOrderTransaction = new TzDataRow(TzTable.PaymentOrderTransaction);
						drPaymentOrderTransaction[TzPaymentOrderTransactionFilter.PaymentOrderDetailID].Value = drPaymentOrderDetail.Guid;
						drPaymentOrderTransaction[TzPaymentOrderTransactionFilter.TransactionNumber].Value = transactionsCounter++;
						drPaymentOrderTransaction.Guid = additionalPostings[postingKey];
						dictTransactions.Add(drPaymentOrderTransaction.Guid, drPaymentOrderTransaction);
						dtTransactions.Rows.Add(drPaymentOrderTransaction);
					}

					TzDataRow drPaymentOrderInvoice = new TzDataRow(TzTable.PaymentOrderInvoice);
					drPaymentOrderInvoice[TzPaymentOrderInvoiceFilter.PostingID].Value = postingKey;
					drPaymentOrderInvoice[TzPaymentOrderInvoiceFilter.PaymentOrderTransactionID].Value = drPaymentOrderTransaction.Guid;
					dtInvoices.Rows.Add(drPaymentOrderInvoice);
				}
			}


			// Nothing is written before this point. All four tables go into one DataSet and are
			// imported together, rooted at the PaymentOrder table.
			DataSet ds = new DataSet();
			dtPaymentOrder.ExportToDataSet(ds);
			dtDetails.ExportToDataSet(ds);
			dtTransactions.ExportToDataSet(ds);
			dtInvoices.ExportToDataSet(ds);

			TzDataManager dataman = new TzDataManager(TZ_CI, true);
			Result = dataman.Import(TzImportKind.SaveForUpdate, TzFilter.EmptyFilter | TzTable.PaymentOrder, ds, false);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			TzPaymentOrderManager paymentorderman = dataman.GetManager(TzTable.PaymentOrder) as TzPaymentOrderManager;
			// The returned ID is read from the payment-order manager after the import.
			paymentOrderID = paymentorderman.lastpaymentOrderID;

			return TzCommandError.TzCommandOk;
		}

		#endregion SavePaymentOrder

		#region GeneratePaymentOrder

		/// <summary>
		/// Builds the order string first and returns at once if that fails. Then it loads the
		/// order, checks access by the type's person role and returns the order row with the string
		/// in an added orderString column.
		/// </summary>
		internal static TzCommandError GeneratePaymentOrder(TzNetClient TZ_CI, Guid paymentOrderID, out string orderString)
		{
			orderString = String.Empty;

			TzCommandError Result = GeneratePaymentOrderString(TZ_CI, paymentOrderID, out orderString);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			//Auftrag abfragen
			TzDBManager dbm = new TzDBManager(TZ_CI);

			//PaymentOrder Infos aus DB laden
			dbm.Table = TzTable.PaymentOrder;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.Criteria.Add(TzPaymentOrderFrnFilter.ClientID, TzSQLOperator.Equals, TZ_CI.ClientID, true);
			dbm.Criteria.Add(TzPaymentOrderFilter.PaymentOrderID, TzSQLOperator.Equals, paymentOrderID, true);

			DataTable dtPaymentOrder = null;
			Result = dbm.dbSelect(out dtPaymentOrder);
			if (Result != TzCommandError.TzCommandOk)
				return Result;

			TzDataRow drPaymentOrder = new TzDataRow(dtPaymentOrder.Rows[0]);

			// Unlike GetPaymentOrder, a role other than Customer or Supplier returns
			// TzTransactionFailed.
			switch (TzAttributProvider.GetAttribute<TzPersonRoleAttribute>((TzPaymentOrderType)drPaymentOrder[TzPaymentOrderFilter.OrderType].IntValue).PersonRole)
			{
				case TzPersonRole.Customer:
					if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;
					break;
				case TzPersonRole.Supplier:
					if (!TZ_CI.Access(TzAccessArea.PURCHASE_PAYMENT_ORDERS, TzAccessMethod.Read))
						return TzCommandError.TzNotAllowed;
					break;
				default:
					return TzCommandError.TzTransactionFailed;
			}

			//OrderString hinzufügen
			dtPaymentOrder.Columns.Add("orderString", typeof(String));
			dtPaymentOrder.Rows[0]["orderString"] = orderString;
			// The table is added straight to ds_out rather than through AddOutTable.
			TZ_CI.ds_out.Tables.Add(dtPaymentOrder);

			return Result;
		}
		#endregion GeneratePaymentOrder
	}
}
