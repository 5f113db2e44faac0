/*
 * Keeps a running debit and credit total for one balance on one day, and defines the small value
 * records that identify accounts, cost centers, tenants, budgets and dates. A DailyBalance is
 * built through its Create factories, which set both amounts, and AddBalance then adds a
 * BalanceAmount's debit and credit onto them in place. Year, Date and DateRange compare by their
 * wrapped values, so range checks reduce to integer and DateOnly comparisons.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;

public class DailyBalance
{
    private Amount _debit;
    private Amount _credit;

    public BalanceId BalanceId { get; init; }
    public Date Date { get; init; }
    public decimal DebitValue => _debit.Value;
    public decimal CreditValue => _credit.Value;

    /// <summary>
    /// Outside code must go through Create, which always sets both amounts before AddBalance adds
    /// to them.
    /// </summary>
    private DailyBalance() { }

    /// <summary>
    /// Uses Amount's addition on each side; adding the same BalanceAmount twice counts it twice, as
    /// nothing records what was already added.
    /// </summary>
    public void AddBalance(BalanceAmount balanceAmount)
    {
        _debit += balanceAmount.DebitAmount;
        _credit += balanceAmount.CreditAmount;
    }

    public static DailyBalance Create(BalanceId balanceId, Date date)
    {
        return new DailyBalance
        {
            BalanceId = balanceId,
            Date = date,
            _debit = Amount.Empty,
            _credit = Amount.Empty,
        };
    }

    public static DailyBalance Create(BalanceId balanceId, Date date, decimal debit, decimal credit)
    {
        return new DailyBalance
        {
            BalanceId = balanceId,
            Date = date,
            _debit = Amount.Of(debit),
            _credit = Amount.Of(credit),
        };
    }   
}

public record BalanceId(Guid Value);
public record AccountId(int Value)
{
    public static AccountId Of(int value) => new(value);
}
public record CostCenterId(int Value)
{
    public static CostCenterId Of(int value) => new(value);    
}
public record TenantId(Guid Value)
{
    public static TenantId Of(Guid value) => new(value);
}
public record BudgetId(int Value)
{
    public static BudgetId Empty { get; } = new(-1);
    /// <summary>
    /// A null id maps to Empty's -1, so Of(null) equals Empty under record value equality.
    /// </summary>
    public static BudgetId Of(int? value) => new(value ?? Empty.Value);
}
public record Year(int Value)
{
    public static Year Of(DateOnly date) => new(date.Year);
    public static Year Of(DateTime date) => new(date.Year);
    public static Year Of(int value) => new(value);

    /// <summary>
    /// Returns January 1 of this year.
    /// </summary>
    public Date GetBeginDate() => Date.Of(new DateOnly(Value, 1, 1));

    public static bool operator >=(Year left, Year right) => left.Value >= right.Value;
    public static bool operator <=(Year left, Year right) => left.Value <= right.Value;

    public static bool operator >(Year left, Year right) => left.Value > right.Value;
    public static bool operator <(Year left, Year right) => left.Value < right.Value;
}

public record Date(DateOnly Value)
{
    public Year GetYear() => Year.Of(Value);

    public static Date Of(DateOnly date) => new(date);
    public static Date Of(DateTime date) => new(DateOnly.FromDateTime(date));

    public static bool operator >=(Date left, Date right) => left.Value >= right.Value;
    public static bool operator <=(Date left, Date right) => left.Value <= right.Value;

    public static bool operator >(Date left, Date right) => left.Value > right.Value;
    public static bool operator <(Date left, Date right) => left.Value < right.Value;
}

public record DateRange(Date DateFrom, Date DateUntil) : IComparable<DateRange>
{
    /// <summary>
    /// Both ends are inclusive, so a range from the 1st to the 10th contains both the 1st and the
    /// 10th; a range whose DateFrom is after DateUntil contains no date.
    /// </summary>
    public bool Contains(Date date) => date >= DateFrom && date <= DateUntil;
    /// <summary>
    /// Compares only year numbers, so a range from mid-year to mid next year counts both years even
    /// for months outside the range.
    /// </summary>
    public bool ContainsYear(Year year) => year >= DateFrom.GetYear() && year <= DateUntil.GetYear();
    /// <summary>
    /// Because the ends are inclusive, a range contains itself.
    /// </summary>
    public bool Contains(DateRange range) => Contains(range.DateFrom) && Contains(range.DateUntil);

    public static DateRange Of(Date dateFrom, Date dateUntil) => new(dateFrom, dateUntil);
    public static DateRange Of(DateTime dateFrom, DateTime dateUntil) => new(Date.Of(dateFrom), Date.Of(dateUntil));

    /// <summary>
    /// Orders by start date alone, so two ranges with equal starts compare as 0 even when their
    /// ends differ; a null other sorts before this one.
    /// </summary>
    public int CompareTo(DateRange? other)
    {
        if (other is null)
            return 1;

        return DateFrom.Value.CompareTo(other.DateFrom.Value);
    }


    /// <summary>
    /// These operators also look only at DateFrom, matching CompareTo.
    /// </summary>
    public static bool operator <(DateRange left, DateRange right) => left.DateFrom < right.DateFrom;
    public static bool operator >(DateRange left, DateRange right) => left.DateFrom > right.DateFrom;
    public static bool operator <=(DateRange left, DateRange right) => left.DateFrom <= right.DateFrom;
    public static bool operator >=(DateRange left, DateRange right) => left.DateFrom >= right.DateFrom;

}

public record AccountBalanceKey(AccountId AccountId, CostCenterId CostCenterId)
{
    /// <summary>
    /// Sentinel key with -1 for both ids, the same marker value BudgetId.Empty uses.
    /// </summary>
    public static AccountBalanceKey Empty { get; } = new(AccountId.Of(-1), CostCenterId.Of(-1));
    public static AccountBalanceKey Of(int accountId, int costCengerId) => new(AccountId.Of(accountId), CostCenterId.Of(costCengerId));
}

public record DailyBalanceAmount(AccountBalanceKey AccountBalanceKey, Date Date, BalanceAmount Balance);
