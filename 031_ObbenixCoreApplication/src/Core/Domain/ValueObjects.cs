using System;

namespace Obbenix.Core.Domain.Shared.ValueObjects
{
    /// <summary>A currency by its ISO code; two currencies are equal when their codes are.</summary>
    public sealed record Currency(string Code)
    {
        public static readonly Currency Undefined = new(string.Empty);

        public static Currency Of(string code) => new((code ?? string.Empty).Trim());
    }

    /// <summary>An account of the chart of accounts by its code, kept in its currency.</summary>
    public sealed record Account(string Code, Currency Currency)
    {
        public static readonly Account Undefined = new(string.Empty, Currency.Undefined);
    }

    /// <summary>Debtor (customer, debit side) or creditor (supplier, credit side) of an invoice.</summary>
    public sealed record PersonRole(int Id, bool IsDebit)
    {
        public static readonly PersonRole Debtor = new(1, true);
        public static readonly PersonRole Creditor = new(2, false);

        public static PersonRole OfId(int id) => id == Debtor.Id ? Debtor : id == Creditor.Id ? Creditor
            : throw new ArgumentOutOfRangeException(nameof(id), id, "Unknown person role");

        public static PersonRole OfIsDebit(bool isDebit) => isDebit ? Debtor : Creditor;
    }

    /// <summary>The kind of a journal transaction; stored by number in the legacy transaction type column.</summary>
    public enum TransactionType
    {
        None = 0,
        Simple = 1,
        Compound = 2,
        Invoice = 3,
    }

    /// <summary>A calendar day, without time.</summary>
    public sealed record Date
    {
        public Date(DateTime value) => Value = value.Date;

        public DateTime Value { get; }

        public static implicit operator Date(DateTime value) => new(value);

        public static implicit operator DateTime(Date date) => date.Value;

        public override string ToString() => Value.ToString("yyyy-MM-dd");
    }

    /// <summary>How many currency units one exchange rate refers to.</summary>
    public enum DomainCurrencyUnit
    {
        Single = 1,
        Hundred = 100,
        Thousand = 1000,
    }

    /// <summary>Rate key-currency per Unit foreign units; Undefined when no rate is known.</summary>
    public sealed record ExchangeRate(decimal Rate, int Unit)
    {
        public static readonly ExchangeRate Undefined = new(0M, 1);
    }

    /// <summary>An amount in a (foreign) currency with the rate it was converted at.</summary>
    public sealed record CurrencyAmount(decimal Value, Currency Currency, ExchangeRate ExchangeRate);

    /// <summary>An amount in the key currency (Value) beside its currency amount.</summary>
    public sealed record AccountingAmount(decimal Value, CurrencyAmount CurrencyAmount)
    {
        public static AccountingAmount Zero(Currency currency) => new(0M, new CurrencyAmount(0M, currency, ExchangeRate.Undefined));
    }

    /// <summary>
    /// Builds an accounting amount. The foreign amount defaults to the amount; without a rate the
    /// amount carries ExchangeRate.Undefined.
    /// </summary>
    public class AccountingAmountBuilder
    {
        private decimal _amount;
        private decimal? _foreignAmount;
        private string _currencyCode = string.Empty;
        private decimal? _rate;
        private int? _rateUnit;
        private int _currencyUnit = (int)DomainCurrencyUnit.Single;

        private bool _swissRounded;

        public static AccountingAmountBuilder Create() => new();

        /// <summary>A builder whose key-currency amount is rounded to 0.05 when swissRounded.</summary>
        public static AccountingAmountBuilder Create(bool swissRounded) => new() { _swissRounded = swissRounded };

        public AccountingAmountBuilder WithAmount(decimal amount)
        {
            _amount = amount;
            return this;
        }

        public AccountingAmountBuilder WithForeignAmount(decimal? foreignAmount)
        {
            _foreignAmount = foreignAmount;
            return this;
        }

        public AccountingAmountBuilder OfCurrency(string currencyCode)
        {
            _currencyCode = currencyCode;
            return this;
        }

        public AccountingAmountBuilder WithExchangeRate(decimal? rate, int? unit = null)
        {
            _rate = rate;
            _rateUnit = unit;
            return this;
        }

        public AccountingAmountBuilder WithExchangeRate(decimal? rate, DomainCurrencyUnit unit) => WithExchangeRate(rate, (int)unit);

        /// <summary>The unit a rate refers to when WithExchangeRate names none.</summary>
        public AccountingAmountBuilder WithCurrencyUnit(DomainCurrencyUnit unit)
        {
            _currencyUnit = (int)unit;
            return this;
        }

        public AccountingAmount Build()
        {
            var rate = _rate.HasValue ? new ExchangeRate(_rate.Value, _rateUnit ?? _currencyUnit) : ExchangeRate.Undefined;
            var amount = _swissRounded ? Math.Round(_amount * 20M, MidpointRounding.AwayFromZero) / 20M : _amount;
            return new AccountingAmount(amount, new CurrencyAmount(_foreignAmount ?? _amount, Currency.Of(_currencyCode), rate));
        }
    }

    /// <summary>
    /// A VAT rate (percent) valid from DateFrom. Inclusive: amounts are gross, the VAT is contained.
    /// </summary>
    public class Vat
    {
        public static readonly Vat Undefined = new(string.Empty, Account.Undefined, Account.Undefined, 0M, 0M, false, false, false);

        public Vat(string code, Account vatAccount, Account revVatAccount, decimal rate, decimal quota, bool inclusive,
            bool simplified, bool swissRounded, DateTime dateFrom = default)
        {
            Code = code;
            VatAccount = vatAccount;
            RevVatAccount = revVatAccount;
            Rate = rate;
            Quota = quota;
            Inclusive = inclusive;
            Simplified = simplified;
            SwissRounded = swissRounded;
            DateFrom = dateFrom;
        }

        public string Code { get; }
        public Account VatAccount { get; }
        public Account RevVatAccount { get; }
        public decimal Rate { get; }
        public decimal Quota { get; }
        public bool Inclusive { get; }
        public bool Simplified { get; }
        public bool SwissRounded { get; }
        public DateTime DateFrom { get; }
    }

    /// <summary>The VAT part of a posting.</summary>
    public sealed record VatAmount(Vat Vat, decimal Value, CurrencyAmount CurrencyAmount)
    {
        public VatAmount(Vat vat, AccountingAmount amount) : this(vat, amount.Value, amount.CurrencyAmount)
        {
        }
    }

    /// <summary>A posting's amount split into net amount and VAT.</summary>
    public sealed record PostingAmount(AccountingAmount NetAmount, VatAmount VatAmount)
    {
        public static PostingAmount OfNetAmount(AccountingAmount netAmount, VatAmount vatAmount) => new(netAmount, vatAmount);

        /// <summary>
        /// Splits a gross amount: the VAT is gross * rate / (100 + rate), rounded to cents, in both
        /// currencies; without VAT the whole amount is net.
        /// </summary>
        public static PostingAmount OfGrossAmount(AccountingAmount grossAmount, Vat vat)
        {
            var currency = grossAmount.CurrencyAmount;
            if (vat == null || vat == Vat.Undefined || vat.Rate == 0M)
                return new PostingAmount(grossAmount, new VatAmount(vat ?? Vat.Undefined, AccountingAmount.Zero(currency.Currency)));

            decimal VatOf(decimal gross) => Math.Round(gross * vat.Rate / (100M + vat.Rate), 2, MidpointRounding.AwayFromZero);
            var vatValue = VatOf(grossAmount.Value);
            var vatFc = VatOf(currency.Value);
            var net = new AccountingAmount(grossAmount.Value - vatValue, currency with { Value = currency.Value - vatFc });
            return new PostingAmount(net, new VatAmount(vat, vatValue, currency with { Value = vatFc }));
        }
    }
}

namespace Obbenix.Core.Domain.Shared.Amounts
{
    using Obbenix.Core.Domain.Shared.ValueObjects;

    /// <summary>Builds a posting amount without VAT.</summary>
    public class PostingAmountBuilder
    {
        private readonly AccountingAmountBuilder _builder = AccountingAmountBuilder.Create();

        public static PostingAmountBuilder Create() => new();

        public PostingAmountBuilder WithAmount(decimal amount)
        {
            _builder.WithAmount(amount);
            return this;
        }

        public PostingAmountBuilder WithForeignAmount(decimal amount)
        {
            _builder.WithForeignAmount(amount);
            return this;
        }

        public PostingAmountBuilder OfCurrency(string currencyCode)
        {
            _builder.OfCurrency(currencyCode);
            return this;
        }

        public PostingAmountBuilder WithExchangeRate(decimal rate)
        {
            _builder.WithExchangeRate(rate);
            return this;
        }

        public PostingAmount Build() => PostingAmount.OfGrossAmount(_builder.Build(), Vat.Undefined);
    }
}
