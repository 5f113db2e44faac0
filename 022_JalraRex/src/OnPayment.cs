/*
 * Server-side handlers that read payments for the caller's client and put the results into the
 * client's output set. Each handler checks values in a one-row "Payment" or "Transaction" input
 * table and checks a read right whose access area depends on transaction type, person role or data
 * view. It then builds TzDBManager criteria and adds the selected tables to the output.
 * bllLoadPayments loads a date range, optionally with postings; GetList and GetPaymentList return
 * filtered lists; the two Get overloads load one payment with its details. A nonzero
 * TzCommandError, tested as ushort, ends a handler at once, and tables already added stay in the
 * output.
 */
using System;
using System.Collections;
using System.Data;
using JalraRex;
using IxtaVik;

namespace JalraRex;
internal partial class OnPayment : SQLTransaction
{
/// <summary>
/// Only leading zeros are stripped before comparing, so "0009000" and "9000" match while "90000"
/// and "9000 " do not.
/// </summary>
private static bool IsPFCode(string code)
{
return code.TrimStart(new char[1] { '0' }) == "9000";
}

/// <summary>
/// Loads the client's payments whose payment date lies between dateFrom and dateUntil, both ends
/// included, with criteria derived from the caller's read rights. When the optional withPostings
/// flag is set, the postings of those payments are loaded as well.
/// </summary>
internal static TzCommandError bllLoadPayments(TzNetClient TZ_CI)
{
TzCommandError tzCommandError;
// All four values must be present with these types in the single "Payment" row; a nonzero check
// result is returned as is.
if ((ushort)(tzCommandError = SQLTransaction.CheckInputValues(TZ_CI.ds_in, "Payment", 1, new TzParameter("personRoleFID", typeof(int)), new TzParameter("withFiscalYear", typeof(bool)), new TzParameter("dateFrom", typeof(DateTime)), new TzParameter("dateUntil", typeof(DateTime)))) != 0)
{
return tzCommandError;
}
TzPersonRole tzPersonRole = (TzPersonRole)(int)TZ_CI.ds_in.Tables["Payment"].Rows[0]["personRoleFID"];
bool withFiscalYear = (bool)TZ_CI.ds_in.Tables["Payment"].Rows[0]["withFiscalYear"];
DateTime dateFrom = (DateTime)TZ_CI.ds_in.Tables["Payment"].Rows[0]["dateFrom"];
DateTime dateUntil = (DateTime)TZ_CI.ds_in.Tables["Payment"].Rows[0]["dateUntil"];
bool canReadMoneyTransactionType1 = TZ_CI.Access(TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.amRead);
bool canReadMoneyTransactionType3 = TZ_CI.Access(TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.amRead);
bool canReadSalesPaymentOrders = TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.amRead);
bool canReadPurchaseManualPayments = TZ_CI.Access(TzAccessArea.PURCHASE_MANUAL_PAYMENTS, TzAccessMethod.amRead);
bool canReadSalesManualPayments = TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.amRead);
// The request is refused only when all five rights are missing; with at least one right, each
// missing right becomes an exclusion criterion below instead.
if (!canReadMoneyTransactionType1 && !canReadMoneyTransactionType3 && !canReadSalesPaymentOrders && !canReadPurchaseManualPayments && !canReadSalesManualPayments)
{
return TzCommandError.errUnauthorizedModify;
}
TzDBManager tzDBManager = new TzDBManager(TZ_CI, TzTable.tbPayment);
tzDBManager.SelFlt = tzDBManager.SelFlt.All;
tzDBManager.FrnFlt = tzDBManager.FrnFlt.All;
// prNone adds no role criterion, so payments of every role are read.
if (tzPersonRole != TzPersonRole.prNone)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfPersonRoleFID, TzSQLOperator.soEQ, (int)tzPersonRole);
}
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffClientFID, TzSQLOperator.soEQ, TZ_CI.ClientID);
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffPaymentDate, TzSQLOperator.soGE, dateFrom);
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffPaymentDate, TzSQLOperator.soLE, dateUntil);
// When any of these three rights is missing, a not-equal criterion on role 2 is added, plus one
// not-equal criterion on transaction type for each missing right.
if (!canReadMoneyTransactionType1 || !canReadMoneyTransactionType3 || !canReadSalesPaymentOrders)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfPersonRoleFID, TzSQLOperator.soNE, 2);
if (!canReadMoneyTransactionType1)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfTransactionTypeFID, TzSQLOperator.soNE, 1);
}
if (!canReadMoneyTransactionType3)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfTransactionTypeFID, TzSQLOperator.soNE, 3);
}
if (!canReadSalesPaymentOrders)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfTransactionTypeFID, TzSQLOperator.soNE, 2);
}
}
// Same pattern for role 3: the role exclusion is added once, then one transaction-type exclusion
// for each missing manual-payment right.
if (!canReadPurchaseManualPayments || !canReadSalesManualPayments)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfPersonRoleFID, TzSQLOperator.soNE, 3);
if (!canReadPurchaseManualPayments)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfTransactionTypeFID, TzSQLOperator.soNE, 1);
}
if (!canReadSalesManualPayments)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfTransactionTypeFID, TzSQLOperator.soNE, 3);
}
}
// Without withFiscalYear, only the date range limits the rows, whatever their fiscal year.
if (withFiscalYear)
{
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffFiscalYearFID, TzSQLOperator.soEQ, TZ_CI.FiscalYearID);
}
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffIsDeleted, TzSQLOperator.soEQ, false);
// Rows come back grouped by person role, then by ID within each role.
tzDBManager.Order.Add(TzPaymentFilter.pfPersonRoleFID);
tzDBManager.Order.Add(TzPaymentFrnFilter.pffID);
DataTable table = null;
tzCommandError = tzDBManager.dbSelect(out table);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
// withPostings is optional: if the column is absent, no postings are loaded and no error is
// raised.
if (TZ_CI.ds_in.Tables["Payment"].Columns.Contains("withPostings") && (bool)TZ_CI.ds_in.Tables["Payment"].Rows[0]["withPostings"])
{
// The payments' Guid values are the keys matched against the postings' payment reference.
ArrayList paymentIds = SQLTransaction.TableColumnToArray(table, TzPaymentFilter.pfGuid);
tzDBManager.Table = TzTable.tbPosting;
tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzPostingFilter.psPaymentFID | TzPostingFilter.psGuid | TzPostingFilter.psFromCurrencyFID | TzPostingFilter.psToCurrencyFID | TzPostingFilter.psTransactionDate | TzPostingFilter.psFromAmount | TzPostingFilter.psToAmount | TzPostingFilter.psExchangeRate;
tzDBManager.FrnFlt |= TzPostingFrnFilter.ppfIsActivated;
tzDBManager.Criteria.Add(TzPostingFilter.psPaymentFID, TzSQLOperator.soIN, paymentIds);
TzDataTable postings = null;
tzCommandError = tzDBManager.dbSelectSplit(out postings, paymentIds);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
// Postings are added to the output before the payments table. A posting error returns before
// either table is added.
TZ_CI.AddOutTable(postings);
}
TZ_CI.AddOutTable(table);
return tzCommandError;
}

/// <summary>
/// Lists the current fiscal year's non-deleted payments, filtered by transaction type, person role
/// and an optional confirmation state, after a read-right check chosen from type and role.
/// </summary>
internal static TzCommandError GetList(TzNetClient TZ_CI)
{
TzCommandError tzCommandError = TzCommandError.errInternal;
if ((ushort)(tzCommandError = SQLTransaction.CheckInputValues(TZ_CI.ds_in, "Payment", 1, new TzParameter("paymentTransactionTypeFID", typeof(int)), new TzParameter("personRoleFID", typeof(int)))) != 0)
{
return tzCommandError;
}
TzPaymentTransactionType tzPaymentTransactionType = (TzPaymentTransactionType)(int)TZ_CI.ds_in.Tables["Payment"].Rows[0]["paymentTransactionTypeFID"];
TzPersonRole tzPersonRole = (TzPersonRole)(int)TZ_CI.ds_in.Tables["Payment"].Rows[0]["personRoleFID"];
bool? isConfirmed = null;
// isConfirmed is optional. If the check fails, isConfirmed stays null and no confirmation filter is
// applied.
if ((ushort)SQLTransaction.CheckInputValues(TZ_CI.ds_in, "Payment", 1, new TzParameter("isConfirmed", typeof(bool))) == 0)
{
isConfirmed = (bool?)TZ_CI.ds_in.Tables["Payment"].Rows[0]["isConfirmed"];
}
bool canRead;
// PON requests need SALES_PAYMENT_ORDERS. Fee collection needs MONEY_TRANSACTION for clients and
// PURCHASE_MANUAL_PAYMENTS for funds. Fee payment needs MONEY_TRANSACTION for clients and
// SALES_MANUAL_PAYMENTS for funds. Every other type, pttUnknown included, needs
// SALES_MANUAL_PAYMENTS.
switch (tzPaymentTransactionType)
{
case TzPaymentTransactionType.pttPONRequest:
{
canRead = TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.amRead);
if (!canRead)
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzPaymentTransactionType.pttFeeCollection:
switch (tzPersonRole)
{
case TzPersonRole.prClient:
{
canRead = TZ_CI.Access(TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.amRead);
if (!canRead)
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzPersonRole.prFund:
{
canRead = TZ_CI.Access(TzAccessArea.PURCHASE_MANUAL_PAYMENTS, TzAccessMethod.amRead);
if (!canRead)
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
// Fee collection with any role other than client or fund, prNone included, is answered with
// errInternal before any right is checked.
default:
return TzCommandError.errInternal;
}
break;
case TzPaymentTransactionType.pttFeePayment:
switch (tzPersonRole)
{
case TzPersonRole.prClient:
{
canRead = TZ_CI.Access(TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.amRead);
if (!canRead)
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzPersonRole.prFund:
{
canRead = TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.amRead);
if (!canRead)
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
default:
return TzCommandError.errInternal;
}
break;
default:
{
canRead = TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.amRead);
if (!canRead)
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
}
DataTable table = null;
TzDBManager tzDBManager = new TzDBManager(TZ_CI, TzTable.tbPayment);
tzDBManager.SelFlt = tzDBManager.SelFlt.All;
// Only these joined fields are selected, unlike bllLoadPayments, which takes all of them.
tzDBManager.FrnFlt = tzDBManager.FrnFlt.Empty | TzPaymentFrnFilter.pffTransactionAmount | TzPaymentFrnFilter.pffTransactionAmountBase | TzPaymentFrnFilter.pffAmountMatched | TzPaymentFrnFilter.pffPaymentDate | TzPaymentFrnFilter.pffID | TzPaymentFrnFilter.pffTransactionText | TzPaymentFrnFilter.pffPaymentLinkUrl | TzPaymentFrnFilter.pffPaymentGroup1Text | TzPaymentFrnFilter.pffPaymentGroup2Text | TzPaymentFrnFilter.pffBankAccountReference | TzPaymentFrnFilter.pffIsConfirmed | TzPaymentFrnFilter.pffOwnBankAccountID | TzPaymentFrnFilter.pffPersonNo;
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffFiscalYearFID, TzSQLOperator.soEQ, TZ_CI.FiscalYearID);
// pttUnknown and prNone add no criterion, so they match every type or role; prNone only gets this
// far with a type other than the two fee types.
if (tzPaymentTransactionType != TzPaymentTransactionType.pttUnknown)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfTransactionTypeFID, TzSQLOperator.soEQ, (int)tzPaymentTransactionType);
}
if (tzPersonRole != TzPersonRole.prNone)
{
tzDBManager.Criteria.Add(TzPaymentFilter.pfPersonRoleFID, TzSQLOperator.soEQ, (int)tzPersonRole);
}
if (isConfirmed.HasValue)
{
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffIsConfirmed, TzSQLOperator.soEQ, isConfirmed);
}
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffIsDeleted, TzSQLOperator.soEQ, false);
tzCommandError = tzDBManager.dbSelect(out table);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
TZ_CI.AddOutTable(table);
return TzCommandError.errOK;
}

/// <summary>
/// Returns the payment list described by the request's data view. The view kind decides which read
/// right is checked, and the view manager adds its own criteria and produces the table.
/// </summary>
internal static TzCommandError GetPaymentList(TzNetClient TZ_CI)
{
TzCommandError tzCommandError = TzCommandError.errInternal;
TzDBDataViewManager dataViewManager = null;
tzCommandError = TzDBDataViewManager.GetInstance(TZ_CI, ref dataViewManager);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
// Data views not named in this switch pass without any read-right check.
switch (dataViewManager.DataViewEnum)
{
case TzDataViewEnum.dvPaymentsClient:
{
if (!TZ_CI.Access(TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzDataViewEnum.dvPaymentsFeeCreditor:
{
if (!TZ_CI.Access(TzAccessArea.PURCHASE_MANUAL_PAYMENTS, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzDataViewEnum.dvPaymentsFeeDebtor:
{
if (!TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzDataViewEnum.dvPaymentsFund:
{
if (!TZ_CI.Access(TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzDataViewEnum.dvPaymentsCreditor:
{
if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
}
TzDBManager tzDBManager = new TzDBManager(TZ_CI, TzTable.tbPayment);
TzPaymentDVManager tzPaymentDVManager = dataViewManager as TzPaymentDVManager;
// Confirmed views are limited to the current fiscal year and all other views to the current
// client; only one of the two criteria is added.
if (tzPaymentDVManager.IsConfirmed)
{
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffFiscalYearFID, TzSQLOperator.soEQ, TZ_CI.FiscalYearID);
}
else
{
tzDBManager.Criteria.Add(TzPaymentFrnFilter.pffClientFID, TzSQLOperator.soEQ, TZ_CI.ClientID);
}
DataTable table = null;
// The view's own criteria are added after the scope criterion, and then the same manager runs the
// select.
dataViewManager.FillDBManager(tzDBManager);
tzCommandError = dataViewManager.FillDBTable(tzDBManager, ref table);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
TZ_CI.AddOutTable(table);
return tzCommandError;
}

/// <summary>
/// Loads one payment with its details for a transaction row and adds the results to the output. A
/// non-empty Guid on the row names a stored payment; with an empty Guid, type and role must come
/// from the "Payment" input table.
/// </summary>
internal static TzCommandError Get(TzNetClient TZ_CI, IxtaVik.TzDataRow dr_Transaction)
{
TzCommandError tzCommandError = TzCommandError.errOK;
Guid guid = dr_Transaction.Guid;
bool changeTypeAsAmortization = dr_Transaction[TzTransactionFrnFilter.tfChangeTypeAsAmortization].BooleanValue;
// Payment table used when no "Payment" input is supplied; its first row later receives the stored
// role and type.
DataTable dtPayment = new IxtaVik.TzDataRow(TzTable.tbPayment).ExportToDataTable();
TzPaymentTransactionType tzPaymentTransactionType = TzPaymentTransactionType.pttNone;
TzPersonRole tzPersonRole = TzPersonRole.prNone;
// If the optional input is missing or invalid and the Guid is empty, nothing identifies the
// payment, so the check's error is returned. With a non-empty Guid the failure is ignored.
if ((ushort)(tzCommandError = SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "Payment", 1, "paymentTransactionTypeFID", "System.Int32", "personRoleFID", "System.Int32")) == 0)
{
dtPayment = TZ_CI.ds_in.Tables["Payment"];
tzPaymentTransactionType = (TzPaymentTransactionType)(int)dtPayment.Rows[0]["paymentTransactionTypeFID"];
tzPersonRole = (TzPersonRole)(int)dtPayment.Rows[0]["personRoleFID"];
}
else if (guid == Guid.Empty)
{
return tzCommandError;
}
// One manager serves both the stored-payment lookup and the report-layout query; its Table and
// filters are reassigned for each.
TzDBManager tzDBManager = new TzDBManager(TZ_CI, false, null);
// For a stored payment, the stored role and type replace any input values, so the access check
// below runs on what is stored. Example: the input says fee payment by a client but the stored
// type is a PON request, so SALES_PAYMENT_ORDERS is checked.
if (guid != Guid.Empty)
{
TzDataTable storedPayment = null;
tzDBManager.Table = TzTable.tbPayment;
tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzPaymentFilter.pfPersonRoleFID | TzPaymentFilter.pfTransactionTypeFID;
tzDBManager.Criteria.Add(TzPaymentFilter.pfGuid, TzSQLOperator.soEQ, guid);
tzCommandError = tzDBManager.dbSelect(out storedPayment);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
if (storedPayment.Rows.Count == 0)
{
return TzCommandError.errUnknownTransaction;
}
tzPersonRole = (TzPersonRole)storedPayment.Rows[0][TzPaymentFilter.pfPersonRoleFID].IntValue;
// The stored role and type overwrite the row in dtPayment. When the input table was supplied, that
// row is the input's own row.
dtPayment.Rows[0]["personRoleFID"] = (int)tzPersonRole;
dtPayment.Rows[0]["paymentTransactionTypeFID"] = storedPayment.Rows[0][TzPaymentFilter.pfTransactionTypeFID].IntValue;
tzPaymentTransactionType = (TzPaymentTransactionType)storedPayment.Rows[0][TzPaymentFilter.pfTransactionTypeFID].IntValue;
}
// Same type-and-role access rules as GetList, except that a PON request also adds report layouts
// of report type 61 in the client's report language to the output.
switch (tzPaymentTransactionType)
{
case TzPaymentTransactionType.pttPONRequest:
{
if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
DataTable reportLayouts = null;
tzDBManager.Table = TzTable.tbReportLayout;
tzDBManager.SelFlt = tzDBManager.SelFlt.All;
tzDBManager.FrnFlt = tzDBManager.FrnFlt.Empty | TzReportFrnFilter.rlfReportFlows;
tzDBManager.Criteria.Add(TzReportFrnFilter.rlfLanguageFID, TzSQLOperator.soEQ, TZ_CI.RepLanguageID);
tzDBManager.Criteria.Add(TzReportFilter.rlReportTypeFID, TzSQLOperator.soIN, new int[1] { 61 });
tzCommandError = tzDBManager.dbSelect(out reportLayouts);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
TZ_CI.AddOutTable(reportLayouts);
break;
}
case TzPaymentTransactionType.pttFeeCollection:
switch (tzPersonRole)
{
case TzPersonRole.prClient:
{
if (!TZ_CI.Access(TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzPersonRole.prFund:
{
if (!TZ_CI.Access(TzAccessArea.PURCHASE_MANUAL_PAYMENTS, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
default:
return TzCommandError.errInternal;
}
break;
case TzPaymentTransactionType.pttFeePayment:
switch (tzPersonRole)
{
case TzPersonRole.prClient:
{
if (!TZ_CI.Access(TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
case TzPersonRole.prFund:
{
if (!TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
default:
return TzCommandError.errInternal;
}
break;
default:
{
if (!TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.amRead))
{
return TzCommandError.errUnauthorizedModify;
}
break;
}
}
// Runs only after the access check has passed. dtPayment, the Guid and the amortization flag read
// from the transaction row are passed on.
tzCommandError = SelectPayment(TZ_CI, dtPayment, guid, changeTypeAsAmortization);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
DataTable teShare = null;
DataTable reports_feetype = null;
DataTable precAllocationDr_virtual_deleted = null;
DataTable precAllocationCr_virtual_deleted = null;
DataTable dt_Posting_virtual_deleted = null;
// The detail call fills the ref tables; those left null are not added below.
tzCommandError = GetPaymentDetail(TZ_CI, guid, true, ref teShare, ref precAllocationDr_virtual_deleted, ref precAllocationCr_virtual_deleted, ref reports_feetype, ref dt_Posting_virtual_deleted);
if ((ushort)tzCommandError != 0)
{
return tzCommandError;
}
// When teShare is returned, it replaces dtPayment in the output.
if (teShare != null)
{
TZ_CI.AddOutTable(teShare);
}
else
{
// An ADO.NET DataTable can belong to only one DataSet. dtPayment may already belong to the input
// set, so a copy is added instead.
TZ_CI.AddOutTable(dtPayment.Copy());
}
if (precAllocationCr_virtual_deleted != null)
{
TZ_CI.AddOutTable(precAllocationCr_virtual_deleted);
}
if (precAllocationDr_virtual_deleted != null)
{
TZ_CI.AddOutTable(precAllocationDr_virtual_deleted);
}
// Transaction data is loaded only when no earlier step has put a "Transaction" table into the
// output, so that table is not added twice.
if (!TZ_CI.ds_out.Tables.Contains("Transaction"))
{
tzCommandError = OnAT.GetTransactionData(TZ_CI, dr_Transaction);
return tzCommandError;
}
return tzCommandError;
}

/// <summary>
/// Takes a raw request: it needs a one-row "Transaction" input with a Guid transactionID, then
/// wraps the first row of the client's transaction input table and hands it to the other overload.
/// </summary>
internal static TzCommandError Get(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
{
TzCommandError tzCommandError = TzCommandError.errInternal;
if ((ushort)(tzCommandError = SQLTransaction.CheckOnInputValues(ds_in, "Transaction", 1, "transactionID", "System.Guid")) != 0)
{
return tzCommandError;
}
IxtaVik.TzDataRow tr_Row = new IxtaVik.TzDataRow(TZ_CI.GetDataTableIn(TzTable.tbTransaction).Rows[0]);
return Get(TZ_CI, tr_Row);
}
}
