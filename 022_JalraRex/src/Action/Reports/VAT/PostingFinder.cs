/*
 * Loads the current client's postings for VAT reporting and turns each database row into a Posting
 * model. FindPostings runs the query in SelectPostings and passes the resulting table to
 * MapPostings, which calls MapInvoice on each row to build the linked receipt. SelectPostings sets
 * everything up on a fresh TzDBManager in order: the table, the posting and joined column sets,
 * optional data-view criteria, then the client, VAT, invoice, posting-type, date and warning
 * conditions. The two mapping methods read only columns named in those column sets, so a new
 * mapped field needs its filter flag added to the selection as well.
 */
using System.Collections.Generic;
using System.Linq;
using JalraRex.Action.Reports.VAT.VatCalulators;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;
using IxtaVik;

namespace JalraRex.Action.Reports.VAT;

/// <summary>
/// Keeps the client connection, which supplies the client ID condition and is handed to each
/// database and data-view manager the finder creates.
/// </summary>
public class PostingFinder(TzNetClient TZ_CI) : IPostingFinder
{
    private readonly TzNetClient _TZ_CI = TZ_CI;

    /// <summary>
    /// Each call runs a new query and maps all of its rows; nothing is cached between calls.
    /// </summary>
    public IReadOnlyCollection<Posting> FindPostings(PostingFilter postingFilter)
    {
        var dtPosting = SelectPostings(postingFilter);

        return MapPostings(dtPosting);
    }

    /// <summary>
    /// Empty VAT, invoice or posting-type lists in the filter add no condition, so they widen the
    /// query rather than making it match nothing.
    /// </summary>
    private IxtaVik.TzDataTable SelectPostings(PostingFilter postingFilter)
    {
        var dbm = new TzDBManager(_TZ_CI);

        // Both bounds become criteria below, one with greater-or-equal and one with less-or-equal,
        // so postings dated on either end day are included.
        var dateFrom = TzIxtaVikHelper.SqlDateTime(postingFilter.DateRange.DateFrom);
        var dateUntil = TzIxtaVikHelper.SqlDateTime(postingFilter.DateRange.DateUntil);
        // Only the IDs of the requested VATs are needed, for the IN condition.
        var vatIds = postingFilter.Vats.Select(v => v.Id).ToList();

        dbm.Table = TzTable.TzPosting;
        // When requested, the stored posting data view fills the manager's criteria first, and the
        // conditions added below are added after them.
        if (postingFilter.UseDataView)
        {
            TzDBDataViewManager dvmPosting = null;
            // GetInstance fills dvmPosting through the ref argument, and ThrowExceptionIfError
            // turns a failed lookup into an exception before dvmPosting is used.
            TzDBDataViewManager.GetInstance(_TZ_CI, TzDataViewEnum.TzPosting, false, ref dvmPosting).ThrowExceptionIfError();
            dvmPosting.FillDBManagerCriteria(dbm);
        }

        // Starting from Empty means only the listed posting columns are selected; MapPostings and
        // MapInvoice read each of them.
        dbm.SelFlt = dbm.SelFlt.Empty
                      | TzPostingFilter.TzPostingFilter_LOCKED
                      | TzPostingFilter.TzPostingFilter_TAX
                      | TzPostingFilter.TzPostingFilter_InvoiceID
                      | TzPostingFilter.TzPostingFilter_ACC_NUMBER
                      | TzPostingFilter.TzPostingFilter_VAT
                      | TzPostingFilter.TzPostingFilter_EXCHANGE_RATE
                      | TzPostingFilter.TzPostingFilter_CONTAINS_VAT
                      | TzPostingFilter.TzPostingFilter_NET_AMOUNT
                      | TzPostingFilter.TzPostingFilter_GROSS_AMOUNT
                      | TzPostingFilter.TzPostingFilter_RATE
                      | TzPostingFilter.TzPostingFilter_RATE2
                      | TzPostingFilter.TzPostingFilter_ReconcileState
                      | TzPostingFilter.TzPostingFilter_POSITION_TYPE;
        // Joined columns for the account, receipt, due date, currencies, VAT code and name and the
        // posting ID, all read by the mapping methods.
        dbm.FrnFlt = dbm.FrnFlt.Empty
                      | TzPostingFrnFilter.TzPostingFrnFilter_DATE
                      | TzPostingFrnFilter.TzPostingFrnFilter_ACC_DESCRIPTION
                      | TzPostingFrnFilter.TzPostingFrnFilter_ACC_NUMBER_DESC
                      | TzPostingFrnFilter.TzPostingFrnFilter_FA_FILE_TYPE
                      | TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_RECEIVER_TYPE
                      | TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_NUMBER
                      | TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_DATE_TIME
                      | TzPostingFrnFilter.TzPostingFrnFilter_DUE_DATE
                      | TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_PARTNER_TYPE
                      | TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_PARTNER_NAME
                      | TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_NET_AMOUNT
                      | TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_GROSS_AMOUNT
                      | TzPostingFrnFilter.TzPostingFrnFilter_INVOICE_EXCHANGE_RATE
                      | TzPostingFrnFilter.TzPostingFrnFilter_VAT_CURRENCY_CODE
                      | TzPostingFrnFilter.TzPostingFrnFilter_VAT_CURRENCY_DECIMAL
                      | TzPostingFrnFilter.TzPostingFrnFilter_CURRENCY_DECIMAL
                      | TzPostingFrnFilter.TzPostingFrnFilter_CURRENCY_CODE
                      | TzPostingFrnFilter.TzPostingFrnFilter_CURRENCY_ID
                      | TzPostingFrnFilter.TzPostingFrnFilter_VAT_CURRENCY_ID
                      | TzPostingFrnFilter.TzPostingFrnFilter_VAT_ID
                      | TzPostingFrnFilter.TzPostingFrnFilter_VAT_CODE
                      | TzPostingFrnFilter.TzPostingFrnFilter_VAT_NAME
                      | TzPostingFrnFilter.TzPostingFrnFilter_POSTING_ID;

        // Postings are always limited to the client of the connection, whatever the filter holds.
        dbm.Criteria.Add(TzPostingFrnFilter.TzPostingFrnFilter_CLIENT_ID, TzSQLOperator.TzOperatorEqual, _TZ_CI.ClientID);
        if (vatIds.Any())
        {
            dbm.Criteria.Add(TzPostingFilter.TzPostingFilter_VAT, TzSQLOperator.TzOperatorIn_, vatIds);
        }

        if (postingFilter.InvoiceIds.Any())
        {
            dbm.Criteria.Add(TzPostingFilter.TzPostingFilter_InvoiceID, TzSQLOperator.TzOperatorIn_, postingFilter.InvoiceIds);
        }

        if (postingFilter.PostingTypes.Any())
        {
            dbm.Criteria.Add(TzPostingFilter.TzPostingFilter_POSITION_TYPE, TzSQLOperator.TzOperatorIn_, postingFilter.PostingTypes);
        }

        // For a range from the 1st to the 31st of a month, a posting dated on the 31st passes,
        // because the upper bound is compared with less-or-equal.
        dbm.Criteria.Add(TzPostingFrnFilter.TzPostingFrnFilter_DATE, TzSQLOperator.TzOperatorGreaterOrEqual, dateFrom);
        dbm.Criteria.Add(TzPostingFrnFilter.TzPostingFrnFilter_DATE, TzSQLOperator.TzOperatorLessOrEqual, dateUntil);
        // Comparing the warning flag with less-or-equal against false keeps only rows whose flag
        // is false.
        dbm.Criteria.Add(TzPostingFrnFilter.TzPostingFrnFilter_POSTING_IS_WARNING, TzSQLOperator.TzOperatorLessOrEqual, false);

        TzDataTable dtPosting;

        // When invoice IDs are given, the same list used in the IN condition is also passed to
        // dbSelectSplit; otherwise a plain dbSelect runs.
        if (postingFilter.InvoiceIds.Any())
        {
            dbm.dbSelectSplit(out dtPosting, postingFilter.InvoiceIds, false).ThrowExceptionIfError();
        }
        else
        {

            dbm.dbSelect(out dtPosting).ThrowExceptionIfError();
        }

        return dtPosting;
    }


    /// <summary>
    /// Builds one Posting per row, in row order. The first Amount pairs the net amount with the tax
    /// and the second pairs the gross amount with the contained VAT; both get a Rate built from the
    /// same RATE and RATE2 columns. The posting type is cast straight from the stored integer.
    /// </summary>
    private IReadOnlyCollection<Posting> MapPostings(IxtaVik.TzDataTable dtPosting) =>
        dtPosting.Rows.Select(dr => new Posting(
            new Account(dr[TzPostingFilter.TzPostingFilter_ACC_NUMBER].IntValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_ACC_DESCRIPTION].StringTrimValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_ACC_NUMBER_DESC].StringTrimValue),
            new Amount(dr[TzPostingFilter.TzPostingFilter_NET_AMOUNT].DecimalValue, dr[TzPostingFilter.TzPostingFilter_TAX].DecimalValue, new Rate(dr[TzPostingFilter.TzPostingFilter_RATE].DecimalValue, dr[TzPostingFilter.TzPostingFilter_RATE2].DecimalValue)),
            new Amount(dr[TzPostingFilter.TzPostingFilter_GROSS_AMOUNT].DecimalValue, dr[TzPostingFilter.TzPostingFilter_CONTAINS_VAT].DecimalValue, new Rate(dr[TzPostingFilter.TzPostingFilter_RATE].DecimalValue, dr[TzPostingFilter.TzPostingFilter_RATE2].DecimalValue)),
            new Currency(dr[TzPostingFrnFilter.TzPostingFrnFilter_VAT_CURRENCY_ID].IntValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_VAT_CURRENCY_CODE].StringTrimValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_VAT_CURRENCY_DECIMAL].DecimalValue),
            new ExchangeRate(dr[TzPostingFilter.TzPostingFilter_EXCHANGE_RATE].DecimalValue),
            dr[TzPostingFilter.TzPostingFilter_LOCKED].BooleanValue,
            dr[TzPostingFilter.TzPostingFilter_ReconcileState].StringTrimValue,
            new Vat(dr[TzPostingFilter.TzPostingFilter_VAT].IntValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_VAT_CODE].StringTrimValue),
            dr[TzPostingFrnFilter.TzPostingFrnFilter_DATE].DateValue,
            MapInvoice(dr),
            (TzPostingType)dr[TzPostingFilter.TzPostingFilter_POSITION_TYPE].IntValue,
            dr[TzPostingFrnFilter.TzPostingFrnFilter_POSTING_ID].IntValue))
        .ToList();

    /// <summary>
    /// An empty invoice GUID means the posting has no receipt, so the shared Invoice.Empty is
    /// returned and none of the receipt columns are read.
    /// </summary>
    private Invoice MapInvoice(IxtaVik.TzDataRow dr)
    {
        if (dr[TzPostingFilter.TzPostingFilter_InvoiceID].GuidValue == System.Guid.Empty)
        {
            return Invoice.Empty;
        }

        return new(
            dr[TzPostingFilter.TzPostingFilter_InvoiceID].GuidValue,
            dr[TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_NUMBER].IntValue,
            dr[TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_DATE_TIME].StringTrimValue,
            dr[TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_PARTNER_NAME].StringTrimValue,
            (TzPersonRole)dr[TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_PARTNER_TYPE].IntValue,
            new Party(dr[TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_RECEIVER_TYPE].IntValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_FA_FILE_TYPE].StringTrimValue),
            dr[TzPostingFrnFilter.TzPostingFrnFilter_DUE_DATE].DateValue,
            dr[TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_NET_AMOUNT].DecimalValue,
            dr[TzPostingFrnFilter.TzPostingFrnFilter_RECEIPT_GROSS_AMOUNT].DecimalValue,
            new Currency(dr[TzPostingFrnFilter.TzPostingFrnFilter_CURRENCY_ID].IntValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_CURRENCY_CODE].StringTrimValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_CURRENCY_DECIMAL].DecimalValue),
            new ExchangeRate(dr[TzPostingFrnFilter.TzPostingFrnFilter_INVOICE_EXCHANGE_RATE].DecimalValue),
            new Vat(dr[TzPostingFrnFilter.TzPostingFrnFilter_VAT_ID].IntValue, dr[TzPostingFrnFilter.TzPostingFrnFilter_VAT_NAME].StringTrimValue));
    }
}
