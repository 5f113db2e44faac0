using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Domain.Transactions;

namespace UnitTests.JalraRex;

/// <summary>What the legacy server's mappers rely on in the Obbenix.Core domain: amounts read in Swiss rounding, stored transactions loaded back.</summary>
public class CoreDomainTests
{
    [Theory]
    [InlineData(10.02, 10.00)]
    [InlineData(10.03, 10.05)]
    [InlineData(-10.075, -10.10)]
    public void SwissRoundedBuilderRoundsTheKeyCurrencyAmountToFiveCents(decimal amount, decimal expected)
    {
        // With Swiss rounding on, the key-currency value goes to the nearest 0.05: 10.02 gives
        // 10.00 and 10.03 gives 10.05. -10.075 lies halfway and goes to -10.10, away from zero.
        // The foreign-currency amount keeps its exact figure.
        var built = AccountingAmountBuilder.Create(true).WithAmount(amount).WithForeignAmount(amount).OfCurrency("CHF").Build();
        Assert.Equal(expected, built.Value);
        Assert.Equal(amount, built.CurrencyAmount.Value);
        // Without Swiss rounding the builder leaves the amount exactly as given.
        Assert.Equal(amount, AccountingAmountBuilder.Create(false).WithAmount(amount).Build().Value);
    }

    [Fact]
    public void LoadedTransactionKeepsItsStoredDataAndPostings()
    {
        var chf = Currency.Of("CHF");
        var amount = PostingAmount.OfGrossAmount(AccountingAmountBuilder.Create().WithAmount(50M).OfCurrency("CHF").Build(), Vat.Undefined);
        var postings = new[]
        {
            new Posting(new Account("1020", chf), AccountingSide.Debit, amount, "Rent"),
            new Posting(new Account("3000", chf), AccountingSide.Credit, amount, "Rent"),
        };
        var id = Guid.NewGuid();

        // The first date carries a time of 13:00, but the loaded Date comes back as the bare day.
        var loaded = Transaction.Load(id, TransactionType.Simple, 17, new DateTime(2024, 5, 2, 13, 0, 0), "RE", new DateTime(2024, 5, 3),
            new DateTime(2024, 5, 1), "BC1", true, true, postings);

        Assert.Equal(id, loaded.Id);
        Assert.Equal(TransactionType.Simple, loaded.Type);
        Assert.Equal(17, loaded.DocumentNumber);
        Assert.Equal(new DateTime(2024, 5, 2), (DateTime)loaded.Date);
        Assert.True(loaded.Confirmed);
        Assert.Equal(new[] { "1020", "3000" }, loaded.GetPostings().Select(p => p.Account.Code));
        // A new compound transaction reports its own type, so no load is needed to tell the two
        // kinds apart.
        Assert.Equal(TransactionType.Compound, new CompoundTransaction().Type);
    }
}
