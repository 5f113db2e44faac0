/*
 * Converts an Invoice into rows in a DataSet and rebuilds an Invoice from such a DataSet. The
 * write path emits one invoice row, one transaction row and a run of posting rows: first the
 * total, then each position followed by its cost-center rows, all keyed by the invoice Id. The
 * read path takes the first invoice row, skips the first posting row and walks the rest in order.
 * While it does so, GetCostCenterPositions consumes the cost-center rows after each position
 * through a shared ref index. Both directions depend on the posting rows keeping that sequence.
 */
using System.Collections;
using System.Data;
using IxtaVik;
using Obbenix.Core.Domain;
using Obbenix.Core.Domain.Invoices;
using Obbenix.Core.Domain.Shared.ValueObjects;
using PersonRole = Obbenix.Core.Domain.Shared.ValueObjects.PersonRole;

namespace JalraRex.Core.Data.Mappers
{
  public static class InvoiceMapper
  {
    /// <summary>
    /// Fills ds, or a new DataSet when ds is null, and returns it. If the passed DataSet already
    /// holds a table of the same name, ExportToDataSet adds the new rows to that table instead of
    /// replacing it.
    /// </summary>
    public static DataSet Map(Invoice invoice, DataSet ds)
    {
      ds ??= new DataSet();

      var invoiceRow = new TzDataRow(TzTable.Invoice);
      invoiceRow[TzInvoiceFilter.Date].Value = invoice.Date;
      invoiceRow[TzInvoiceFilter.DueDate].Value = invoice.DueDate;
      // The invoice Id is reused as the transaction Guid and as both foreign keys on every posting
      // row, which is what ties all the written rows together.
      invoiceRow[TzInvoiceFilter.Guid].Value = invoice.Id;
      invoiceRow[TzInvoiceFilter.Text].Value = invoice.Text;
      // Local total, foreign total and rate all come from the same TotalAmount, so the invoice row
      // and the total posting row carry matching figures.
      invoiceRow[TzInvoiceFilter.AmountLocal].Value = invoice.TotalAmount.Value;
      invoiceRow[TzInvoiceFilter.AmountForeign].Value = invoice.TotalAmount.CurrencyAmount.Value;
      invoiceRow[TzInvoiceFilter.Rate].Value = invoice.TotalAmount.CurrencyAmount.ExchangeRate.Rate;
      invoiceRow[TzInvoiceFrnFilter.PaytermCode].Value = invoice.PaymentTerm.Code;
      invoiceRow[TzInvoiceFilter.FK_MediumLink].Value = invoice.PaymentMethod.Id;
      invoiceRow[TzInvoiceFilter.Number].Value = invoice.ReferenceNumber;
      invoiceRow[TzInvoiceFilter.FK_PersonDate].Value = invoice.PersonRole.Id;
      invoiceRow[TzInvoiceFilter.IsDeleted].Value = invoice.Deleted;

      ExportToDataSet(ds, invoiceRow);

      // Transaktion
      var transactionRow = new TzDataRow(TzTable.Transaction);
      transactionRow[TzTransactionFilter.Guid].Value = invoice.Id;
      transactionRow[TzTransactionFilter.Date].Value = invoice.Date;
      transactionRow[TzTransactionFilter.FK_Type].Value = 3;
      ExportToDataSet(ds, transactionRow);

      // Gesamtbetrag
      var postingRow = new TzDataRow(TzTable.Posting);
      postingRow[TzPostingFilter.FK_Transactionguid].Value = invoice.Id;
      postingRow[TzPostingFilter.FK_DocumentLink].Value = invoice.Id;
      postingRow[TzPostingFilter.Amount].Value = invoice.TotalAmount.Value;
      postingRow[TzPostingFilter.AmountForeign].Value = invoice.TotalAmount.CurrencyAmount.Value;
      // The total is booked on the opposite side from the positions. For a Debtor role the total
      // is debit while position and cost-center rows are credit, and for a Creditor role it is the
      // reverse. Any other role leaves every row non-debit.
      postingRow[TzPostingFilter.IsDebit].Value = invoice.PersonRole == PersonRole.Debtor;
      postingRow[TzPostingFilter.Text].Value = invoice.Text;
      // The total is booked to the payment method's account, while each position row uses the
      // position's own account.
      postingRow[TzPostingFrnFilter.AccCode].Value = invoice.PaymentMethod.Account.Code;
      ExportToDataSet(ds, postingRow);

      // Each position adds one row plus one row per cost-center split, and GetPositions relies on
      // reading them back in exactly this sequence.
      foreach (var position in invoice.GetPositions())
      {
        // Position
        postingRow = new TzDataRow(TzTable.Posting);
        postingRow[TzPostingFilter.FK_Transactionguid].Value = invoice.Id;
        postingRow[TzPostingFilter.FK_DocumentLink].Value = invoice.Id;
        postingRow[TzPostingFilter.Amount].Value = position.Amount.NetAmount.Value;
        postingRow[TzPostingFilter.AmountForeign].Value = position.Amount.NetAmount.CurrencyAmount.Value;
        postingRow[TzPostingFilter.IsDebit].Value = invoice.PersonRole == PersonRole.Creditor;
        postingRow[TzPostingFilter.Text].Value = position.Text;
        postingRow[TzPostingFilter.TaxAmount].Value = position.Amount.VatAmount.Value;
        postingRow[TzPostingFilter.TaxAmountForeign].Value = position.Amount.VatAmount.CurrencyAmount.Value;
        postingRow[TzPostingFrnFilter.TaxCode].Value = position.Amount.VatAmount.Vat.Code;
        postingRow[TzPostingFrnFilter.AccCode].Value = position.Account.Code;
        // VAT inclusiveness is stored in the TaxLocal column, which the reader hands back to the
        // Vat constructor.
        postingRow[TzPostingFilter.TaxLocal].Value = position.Amount.VatAmount.Vat.Inclusive;

        ExportToDataSet(ds, postingRow);

        foreach (var costCenterPosition in position.CostCenterPositions)
        {
          postingRow = new TzDataRow(TzTable.Posting);
          postingRow[TzPostingFilter.FK_Transactionguid].Value = invoice.Id;
          postingRow[TzPostingFilter.FK_DocumentLink].Value = invoice.Id;
          // Cost-center rows take the position's account but their own amount and text, and no tax
          // columns are set on them.
          postingRow[TzPostingFilter.Amount].Value = costCenterPosition.Amount.Value;
          postingRow[TzPostingFilter.AmountForeign].Value = costCenterPosition.Amount.CurrencyAmount.Value;
          postingRow[TzPostingFilter.IsDebit].Value = invoice.PersonRole == PersonRole.Creditor;
          postingRow[TzPostingFrnFilter.AccCode].Value = position.Account.Code;
          postingRow[TzPostingFilter.Text].Value = costCenterPosition.Text;
          postingRow[TzPostingFrnFilter.CCCode].Value = costCenterPosition.CostCenterCode;
          // PostingType 8 is the marker GetCostCenterPositions checks to tell these rows from the
          // next position. Position rows are not given a PostingType here.
          postingRow[TzPostingFilter.PostingType].Value = 8; // Kostenstelle
          ExportToDataSet(ds, postingRow);
        }

      }

      return ds;
    }

   
    /// <summary>
    /// Rebuilds an Invoice from the first row of the invoice table, the payterm-detail table and
    /// the posting table, taking rounding and VAT settings from the client. A missing or empty
    /// invoice table throws before anything is built, and any further invoice rows are ignored.
    /// </summary>
    public static Invoice? Map(DataSet ds, TzNetClient TZ_CI)
    {
      var invoiceRow = new TzDataRow(ds.Tables[TzTable.Invoice.ToString()].Rows[0]);

      var amount = AccountingAmountBuilder.Create()
        .WithAmount(invoiceRow[TzInvoiceFilter.AmountLocal].DecimalValue)
        .WithForeignAmount(invoiceRow[TzInvoiceFilter.AmountForeign].DecimalValue)
        .OfCurrency(invoiceRow[TzInvoiceFrnFilter.CurISO].StringTrimValue)
        .WithExchangeRate(invoiceRow[TzInvoiceFilter.Rate].DecimalValue, decimal.ToInt32(invoiceRow[TzInvoiceFrnFilter.CurNum].DecimalValue));

      // Rounding amounts use the invoice currency and currency number, but they get a default
      // (zero) rate instead of the row's Rate column.
      var roundingAmount = AccountingAmountBuilder.Create()
        .WithAmount(invoiceRow[TzInvoiceFrnFilter.RoundLocal].DecimalValue)
        .WithForeignAmount(invoiceRow[TzInvoiceFrnFilter.RoundForeign].DecimalValue)
        .OfCurrency(invoiceRow[TzInvoiceFrnFilter.CurISO].StringTrimValue)
        .WithExchangeRate(default, decimal.ToInt32(invoiceRow[TzInvoiceFrnFilter.CurNum].DecimalValue));

      // The payterm details are passed as a deferred sequence, so their table is only read when
      // that sequence is enumerated.
      var paymentTerm = new PaymentTerm(invoiceRow[TzInvoiceFilter.FK_Payterm].IntValue,
                                        invoiceRow[TzInvoiceFrnFilter.PaytermCode].StringTrimValue,
                                        invoiceRow[TzInvoiceFrnFilter.PaytermDaysDue].IntValue,
                                        GetPaytermDetails(ds));
      var currency = Currency.Of(invoiceRow[TzInvoiceFrnFilter.CurISO].StringTrimValue);
      // The account code comes from the MediumNumber column. The write side stores only the
      // payment method Id and puts the account code on the total posting row.
      var account = new Account(invoiceRow[TzInvoiceFrnFilter.MediumNumber].StringTrimValue, currency);
      var paymentMethod = new PaymentMethod(invoiceRow[TzInvoiceFilter.FK_MediumLink].IntValue, account);

      var invoice = Invoice.Load(invoiceRow.Guid,
                               PersonRole.OfId(invoiceRow[TzInvoiceFilter.FK_PersonDate].IntValue),
                               invoiceRow[TzInvoiceFilter.FK_Company].IntValue,
                               paymentMethod,
                               invoiceRow[TzInvoiceFilter.Number].StringTrimValue,
                               (Date)invoiceRow[TzInvoiceFilter.Date].DateValue,
                               invoiceRow[TzInvoiceFilter.Text].StringTrimValue,
                               amount.Build(),
                               roundingAmount.Build(),
                               TZ_CI.isDiscountSwissRounded,
                               paymentTerm,
                               invoiceRow[TzInvoiceFilter.IsDeleted].BooleanValue,
                               invoiceRow[TzInvoiceFrnFilter.IsInvoice].BooleanValue,
                               GetPositions(ds, TZ_CI));

      return invoice;
    }

    /// <summary>
    /// Yields one PaymentTermDetail per row, built from that row's days and discount. Nothing runs
    /// until the sequence is enumerated, so any failure reading the table surfaces then, and an
    /// empty table yields an empty sequence.
    /// </summary>
    private static IEnumerable<PaymentTermDetail> GetPaytermDetails(DataSet ds)
    {
      var dt = new TzDataTable(ds.Tables[TzTable.PaytermDetail.ToString()]);
      foreach(var paytermDetailRow in dt.Rows)
      {
        yield return new PaymentTermDetail(paytermDetailRow[TzPayTermDetailFilter.PaytermDays].IntValue, paytermDetailRow[TzPayTermDetailFilter.Discount].DecimalValue);        
      }
    }

    /// <summary>
    /// Only position rows become InvoicePositions. Row 0 is skipped because the write side fills it
    /// with the invoice total, and the cost-center rows are skipped through the ref index.
    /// </summary>
    private static List<InvoicePosition> GetPositions(DataSet ds, TzNetClient TZ_CI)
    {
      var dt = new TzDataTable(ds.Tables[TzTable.Posting.ToString()]);
      var result = new List<InvoicePosition>();
      for(var index = 1; index < dt.Rows.Count; index++)
      {
        var row = dt.Rows[index];

        var currency = Currency.Of(row[TzPostingFrnFilter.CurISO].StringTrimValue);
        var account = new Account(row[TzPostingFrnFilter.AccCode].StringTrimValue, currency);
        var vatCostAccount = new Account(row[TzPostingFrnFilter.TaxAccCode].StringTrimValue, currency);
        var revVatBalAccount = new Account(row[TzPostingFrnFilter.RevTaxAccCode].StringTrimValue, currency);

        // Net and VAT amounts share the row's currency, FxRate and currency number, and both
        // builders receive the client's isKCSwissRounded flag.
        var postingAmount = AccountingAmountBuilder.Create(TZ_CI.isKCSwissRounded)
          .WithAmount(row[TzPostingFilter.Amount].DecimalValue)
          .WithForeignAmount(row[TzPostingFilter.AmountForeign].DecimalValue)
          .OfCurrency(row[TzPostingFrnFilter.CurISO].StringTrimValue)
          .WithExchangeRate(row[TzPostingFilter.FxRate].DecimalValue, decimal.ToInt32(row[TzPostingFrnFilter.CurNum].DecimalValue));
          
        var vatAmount = AccountingAmountBuilder.Create(TZ_CI.isKCSwissRounded)
          .WithAmount(row[TzPostingFilter.TaxAmount].DecimalValue)
          .WithForeignAmount(row[TzPostingFilter.TaxAmountForeign].DecimalValue)
          .OfCurrency(row[TzPostingFrnFilter.CurISO].StringTrimValue)
          .WithExchangeRate(row[TzPostingFilter.FxRate].DecimalValue, decimal.ToInt32(row[TzPostingFrnFilter.CurNum].DecimalValue));

        // The Vat combines the row's tax code, two tax accounts in the posting currency, rate,
        // quota and TaxLocal with the client's two VAT flags.
        var vat = new Vat(row[TzPostingFrnFilter.TaxCode].StringTrimValue,
                          vatCostAccount,
                          revVatBalAccount,
                          row[TzPostingFilter.TaxRate].DecimalValue,
                          row[TzPostingFilter.TaxQuota].DecimalValue,
                          row[TzPostingFilter.TaxLocal].BooleanValue,
                          TZ_CI.isVATSimplified,
                          TZ_CI.isVATSwissRounded);

        var valueAmount = new VatAmount(vat, vatAmount.Build());
        // The posting amount is assembled from the built net amount together with its VatAmount.
        var posAmount = PostingAmount.OfNetAmount(postingAmount.Build(), valueAmount);

        // Example with rows [total, P1, C1, C2, P2]: at index 1 this call consumes rows 2 and 3
        // and leaves index at 3. The loop's index++ then lands on P2 at 4, where the call returns
        // an empty array.
        var costCenterPositions = GetCostCenterPositions(TZ_CI, dt, ref index);
        result.Add(new InvoicePosition(account,
                                       posAmount,
                                       row[TzPostingFilter.Text].StringTrimValue,
                                       costCenterPositions));
      }

      return result;
    }

    /// <summary>
    /// Collects the consecutive PostingType-8 rows directly after currentPostingIndex and moves
    /// that index past them, so the caller resumes at the next position. It returns an empty array
    /// when the current row is the last one or the next row is not type 8.
    /// </summary>
    private static CostCenterPosition[] GetCostCenterPositions(TzNetClient TZ_CI, TzDataTable dtPostings, ref int currentPostingIndex)
    {
      // On the last row there is no following row to inspect.
      if (currentPostingIndex >= dtPostings.Rows.Count - 1)
      {
        return [];
      }

      var result = new List<CostCenterPosition>();
      // idx and currentPostingIndex advance together, so idx + 1 is always the row just after the
      // last one consumed. The loop ends at the table's end or at the first row that is not a
      // cost-center row.
      for(var idx = currentPostingIndex; idx + 1 < dtPostings.Rows.Count; idx++)
      {
        var row = dtPostings.Rows[idx + 1];

        if (row[TzPostingFilter.PostingType].IntValue != 8)
          break;

        // The index is advanced only after the type check, so a non-8 row is left for the caller
        // to read as the next position.
        currentPostingIndex++;

        var amount = AccountingAmountBuilder.Create(TZ_CI.isKCSwissRounded)
          .WithAmount(row[TzPostingFilter.Amount].DecimalValue)
          .WithForeignAmount(row[TzPostingFilter.AmountForeign].DecimalValue)
          .OfCurrency(row[TzPostingFrnFilter.CurISO].StringTrimValue)
          .WithExchangeRate(row[TzPostingFilter.FxRate].DecimalValue, decimal.ToInt32(row[TzPostingFrnFilter.CurNum].DecimalValue))
          .Build();

        result.Add(new CostCenterPosition(row[TzPostingFrnFilter.CCCode].StringTrimValue, amount, row[TzPostingFilter.Text].StringTrimValue));
      }

      return result.ToArray();
    }

    /// <summary>
    /// Adds dr to the table of the same name in ds. On first use of a TableName, that table is
    /// created from the row; after that, the row is exported into the existing table.
    /// </summary>
    private static void ExportToDataSet(DataSet ds, TzDataRow dr)
    {
      if (!ds.Tables.Contains(dr.TableName))
      {
        ds.Tables.Add(dr.ExportToFullDataTable());
      }
      else
      {
        dr.ExportToFullDataRow(ds.Tables[dr.TableName]);
      }
    }
  }
}
