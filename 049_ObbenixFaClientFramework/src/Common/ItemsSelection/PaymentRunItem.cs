/*
 * Immutable payment run row for a selection list, copied field by field from a PaymentRun, keyed
 * by its Guid and carrying a Selected flag that notifies on change.
 */
namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public class PaymentRunItem(
	System.Guid id,
	int documentNumber,
	System.DateTime documentDate,
	System.DateTime valueDate,
	string? text,
	string accountCode,
	decimal amount,
	decimal foreignCurrencyAmount,
	string currencyCode,
	bool isKeyCurrency,
	decimal exchangeRate,
	bool isConfirmed,
	bool isSent,
	bool isInstant,
	int invoicesNumber,
	System.DateTime? sendDate,
	string? freePartyNum) : ISelectableItem<System.Guid>
{
	/// <summary>
	/// A straight one-to-one copy; a field added to PaymentRunItem has to be added both here and in
	/// the constructor parameters.
	/// </summary>
	public static PaymentRunItem Map(PaymentRun pr)
	{
		return new PaymentRunItem(
			pr.Id,
			pr.DocumentNumber,
			pr.DocumentDate,
			pr.ValueDate,
			pr.Text,
			pr.AccountCode,
			pr.Amount,
			pr.ForeignCurrencyAmount,
			pr.CurrencyCode,
			pr.IsKeyCurrency,
			pr.ExchangeRate,
			pr.IsConfirmed,
			pr.IsSent,
			pr.IsInstant,
			pr.InvoicesNumber,
			pr.SendDate,
			pr.FreePartyNum);
	}

	public System.Guid Id { get; } = id;

	public int DocumentNumber { get; } = documentNumber;

	public System.DateTime DocumentDate { get; } = documentDate;

	public System.DateTime ValueDate { get; } = valueDate;

	public string? Text { get; } = text;

	public string AccountCode { get; } = accountCode;

	public decimal Amount { get; } = amount;

	public decimal ForeignCurrencyAmount { get; } = foreignCurrencyAmount;

	public string CurrencyCode { get; } = currencyCode;

	public bool IsKeyCurrency { get; } = isKeyCurrency;

	public decimal ExchangeRate { get; } = exchangeRate;

	public bool IsConfirmed { get; } = isConfirmed;

	public bool IsSent { get; } = isSent;

	public bool IsInstant { get; } = isInstant;

	public int InvoicesNumber { get; } = invoicesNumber;

	public System.DateTime? SendDate { get; } = sendDate;

	public string? FreePartyNum { get; } = freePartyNum;

	private bool? _selected;

	/// <summary>
	/// The Guid Id is the key the selection model uses to identify this run.
	/// </summary>
	public System.Guid ItemId => Id;

	public bool? Selected
	{
		get => _selected;
		set
		{
			// Only a real change raises SelectedChanged, so setting the same value again,
			// including null, stays silent.
			if (_selected == value) return;

			_selected = value;
			SelectedChanged?.Invoke(this, System.EventArgs.Empty);
		}
	}

	public event System.EventHandler? SelectedChanged;

	/// <summary>
	/// Uses the run's text when present, otherwise the document number; an empty Text with
	/// DocumentNumber 1005 shows "#1005".
	/// </summary>
	public string DisplayName => string.IsNullOrEmpty(Text)
		? $"#{DocumentNumber}"
		: Text!;

	/// <summary>
	/// Changes this object rather than making a copy, and returns it so calls can chain.
	/// </summary>
	public PaymentRunItem WithSelected(bool selected)
	{
		Selected = selected;
		return this;
	}
}
