using IxtaVik;
using JalraRex;

namespace UnitTests.JalraRex;

/// <summary>The invoice balance recalculation: what settles an invoice, and its open balance.</summary>
public class InvoiceCalculatorTests
{
    private static readonly Guid Invoice = Guid.NewGuid();

    [Theory]
    [InlineData(0, 100, 0)]     // paid in full
    [InlineData(0, 40, 60)]     // partly paid
    [InlineData(0, 120, -20)]   // overpaid
    public void A_debtors_invoice_stays_open_by_its_amount_less_the_credits_that_settle_it(decimal debit, decimal credit, decimal open)
    {
        // A debtor's invoice is settled by credits: 100 less 40 paid leaves 60 open, and an
        // overpaid 120 leaves -20. A creditor's is settled by debits, so the same figures go in
        // swapped.
        Assert.Equal(open, TzInvoiceCalculator.OpenBalance(TzPersonRole.Debtor, 100m, debit, credit));
        Assert.Equal(open, TzInvoiceCalculator.OpenBalance(TzPersonRole.Creditor, 100m, credit, debit));
    }

    [Fact]
    public void Only_the_postings_of_other_live_transactions_settle_an_invoice_apart_per_fiscal_year_and_confirmation()
    {
        var transactions = new TzDataTable(TzTable.Transaction);
        // Builds one transaction row and returns its id. A given id lets the invoice's own
        // transaction share the invoice's Guid.
        Guid Transaction(int fiscalYear, bool confirmed, bool deleted = false, Guid id = default)
        {
            TzDataRow t = transactions.NewRow();
            t[TzTransactionFilter.transactionID].Value = id == default ? Guid.NewGuid() : id;
            t[TzTransactionFilter.fiscalYearFID].Value = fiscalYear;
            t[TzTransactionFilter.isConfirmed].Value = confirmed;
            t[TzTransactionFilter.isDeleted].Value = deleted;
            transactions.Rows.Add(t);
            return t[TzTransactionFilter.transactionID].GuidValue;
        }
        var postings = new TzDataTable(TzTable.Posting);
        void Posting(Guid transaction, decimal amount, bool isDebit, TzPostingType type = TzPostingType.Payment)
        {
            TzDataRow p = postings.NewRow();
            p[TzPostingFilter.invoiceFID].Value = Invoice;
            p[TzPostingFilter.transactionFID].Value = transaction;
            p[TzPostingFilter.amount].Value = amount;
            // The foreign amount is twice the key amount, so each FC sum can be told apart: the
            // credit of 40 shows as 80 in CreditFC.
            p[TzPostingFilter.fcAmount].Value = amount * 2;
            p[TzPostingFilter.isDebit].Value = isDebit;
            p[TzPostingFilter.postingTypeFID].Value = (int)type;
            postings.Rows.Add(p);
        }
        // This posting sits in the invoice's own transaction, so it must not settle the invoice.
        // Debit stays 0.
        Posting(Transaction(1, true, id: Invoice), 100m, true, TzPostingType.Invoice);   // the invoice's own posting
        Guid payment = Transaction(1, true);
        Posting(payment, 40m, false);
        // The discount debit of 2 does not show in Debit either, and the asserted sum stays 0.
        Posting(payment, 2m, true, TzPostingType.Discount);
        // A deleted transaction's 30 is left out of every sum.
        Posting(Transaction(1, true, deleted: true), 30m, false);
        // An unconfirmed transaction in fiscal year 2 opens a second settlement. Its 10 counts as
        // NotConfirmedCredit, which is 20 in FC.
        Posting(Transaction(2, false), 10m, false);

        var sums = TzInvoiceCalculator.Settle(postings, transactions);

        // Settlements are keyed by (invoice, fiscal year), so one invoice yields one entry per
        // year.
        Assert.Equal(2, sums.Count);
        TzInvoiceCalculator.Settlement first = sums[(Invoice, 1)];
        Assert.Equal((0m, 40m, 80m, 0m), (first.Debit, first.Credit, first.CreditFC, first.NotConfirmedCredit));
        TzInvoiceCalculator.Settlement second = sums[(Invoice, 2)];
        Assert.Equal((0m, 10m, 20m), (second.Credit, second.NotConfirmedCredit, second.NotConfirmedCreditFC));
    }
}
