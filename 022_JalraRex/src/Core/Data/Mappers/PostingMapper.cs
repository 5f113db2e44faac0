/*
 * Converts between Posting objects and rows of the posting table in both directions. Writing
 * stamps each row with the given transaction Id and exports a chosen set of columns. Reading
 * rebuilds the account, VAT, exchange rate and amounts for each row, taking the VAT flags from the
 * provider's client.
 */
using System.Data;
using IxtaVik;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Domain.Transactions;
using Obbenix.Core.Domain;

namespace JalraRex.Core.Data.Mappers
{
  public class PostingMapper
  {

    /// <summary>
    /// Every row gets the same transactionId in FK_Transactionguid, and an empty postings sequence
    /// adds no rows.
    /// </summary>
    public DataTable Map(Guid transactionId, IEnumerable<Posting> postings)
    {
      var dt = new TzDataTable(TzTable.Posting);
     
      foreach(var posting in postings)
      {
        var dr = new TzDataRow(TzTable.Posting);
        dr[TzPostingFrnFilter.AccCode].Value = posting.Account.Code;
        dr[TzPostingFrnFilter.TaxCode].Value = posting.PostingAmount.VatAmount.Vat.Code;
        dr[TzPostingFilter.Text].Value = posting.Text;
        // The accounting side is stored as a boolean, true for Debit and false for Credit, and the
        // reader maps it back the same way.
        dr[TzPostingFilter.IsDebit].Value = posting.AccountingSide == AccountingSide.Debit;
        dr[TzPostingFilter.Amount].Value = posting.PostingAmount.NetAmount.Value;
        dr[TzPostingFilter.AmountForeign].Value = posting.PostingAmount.NetAmount.CurrencyAmount.Value;
        dr[TzPostingFilter.TaxAmount].Value = posting.PostingAmount.VatAmount.Value;
        dr[TzPostingFilter.TaxAmountForeign].Value = posting.PostingAmount.VatAmount.CurrencyAmount.Value;
        dr[TzPostingFilter.TaxLocal].Value = posting.PostingAmount.VatAmount.Vat.Inclusive;
        dr[TzPostingFilter.FK_Transactionguid].Value = transactionId;
        dr[TzPostingFilter.TaxRate].Value = posting.PostingAmount.VatAmount.Vat.Rate;
        dr[TzPostingFilter.TaxQuota].Value = posting.PostingAmount.VatAmount.Vat.Quota;
        dt.Rows.Add(dr);
      }

      // Export receives the columns to keep, joined with |. The mask names every column set above
      // plus Mandant.
      return dt.Export(TzFilter.EmptyFilter |  
                       TzPostingFrnFilter.AccCode | 
                       TzPostingFrnFilter.Mandant | 
                       TzPostingFrnFilter.TaxCode |
                       TzPostingFilter.TaxQuota |
                       TzPostingFilter.TaxRate |
                       TzPostingFilter.Text |
                       TzPostingFilter.IsDebit |
                       TzPostingFilter.Amount |
                       TzPostingFilter.AmountForeign |
                       TzPostingFilter.TaxAmount |
                       TzPostingFilter.TaxAmountForeign |
                       TzPostingFilter.TaxLocal|
                       TzPostingFilter.FK_Transactionguid);
      
    }

    /// <summary>
    /// Builds one Posting per DataRow in table order, and an empty table gives an empty list.
    /// </summary>
    public IList<Posting> Map(DataTable dt, INetClientProvider netClientProvider)
    {

      var result = new List<Posting>();

      foreach (DataRow row in dt.Rows)
      {
        var dr = new TzDataRow(row);

        var currency = Currency.Of(dr[TzPostingFrnFilter.CurISO].StringTrimValue);


        // When Tws is true, the row's FxRate and CurNum are ignored and ExchangeRate.Undefined is
        // used. Otherwise CurNum is cast to int, which drops any fraction, so 100.7 becomes 100.
        var exchangeRate = dr[TzPostingFrnFilter.Tws].BooleanValue
          ? ExchangeRate.Undefined
          : new ExchangeRate(dr[TzPostingFilter.FxRate].DecimalValue, (int)dr[TzPostingFrnFilter.CurNum].DecimalValue);

        var account = new Account(dr[TzPostingFrnFilter.AccCode].StringTrimValue, currency);

        // Both tax accounts use the posting's currency, and the two VAT flags come from the
        // provider's client, not from the row.
        var vat = new Vat(dr[TzPostingFrnFilter.TaxCode].StringTrimValue, 
                          new Account(dr[TzPostingFrnFilter.TaxAccCode].StringTrimValue, currency), 
                          new Account(dr[TzPostingFrnFilter.RevTaxAccCode].StringTrimValue, currency), 
                          dr[TzPostingFilter.TaxRate].DecimalValue, 
                          dr[TzPostingFilter.TaxQuota].DecimalValue, 
                          dr[TzPostingFilter.TaxLocal].BooleanValue,
                          netClientProvider.TZ_CI.isVATSimplified,
                          netClientProvider.TZ_CI.isVATSwissRounded);


        // The VAT and net foreign amounts share the currency and exchange rate built above, so a
        // Tws row has an undefined rate on both.
        var vatCurrencyAmount = new CurrencyAmount(dr[TzPostingFilter.TaxAmountForeign].DecimalValue, currency, exchangeRate);
        var vatAmount = new VatAmount(vat, dr[TzPostingFilter.TaxAmount].DecimalValue, vatCurrencyAmount); 


        var netCurrencyAmount = new CurrencyAmount(dr[TzPostingFilter.AmountForeign].DecimalValue, currency, exchangeRate);
        var netAmount = new AccountingAmount(dr[TzPostingFilter.Amount].DecimalValue, netCurrencyAmount);
        var posAmount = PostingAmount.OfNetAmount(netAmount, vatAmount);

        var posting = new Posting(account, dr[TzPostingFilter.IsDebit].BooleanValue ? AccountingSide.Debit : AccountingSide.Credit, posAmount, dr[TzPostingFilter.Text].StringTrimValue);

        result.Add(posting);
      }

      return result;
    }
  }
}
