using IxtaVik;

namespace DradaVel
{
	// The rows of the tables the client manager keeps lists of (TzClientManager): each is a row of
	// its TzTable, reached through the field enums like every TzDataRow.

	public class Account : TzDataRow { public Account() : base(TzTable.Account) { } }
	public class AccountArea : TzDataRow { public AccountArea() : base(TzTable.AccountArea) { } }
	public class Bank : TzDataRow { public Bank() : base(TzTable.Bank) { } }
	public class BankAccount : TzDataRow { public BankAccount() : base(TzTable.BankAccount) { } }
	public class Budget : TzDataRow { public Budget() : base(TzTable.Budget) { } }
	public class COA : TzDataRow { public COA() : base(TzTable.COA) { } }
	public class CostCenter : TzDataRow { public CostCenter() : base(TzTable.CostCenter) { } }
	public class Country : TzDataRow { public Country() : base(TzTable.Country) { } }
	public class Currency : TzDataRow { public Currency() : base(TzTable.Currency) { } }
	public class Depreciation : TzDataRow { public Depreciation() : base(TzTable.Depreciation) { } }
	public class FrTree : TzDataRow { public FrTree() : base(TzTable.FRTree) { } }
	public class Interest : TzDataRow { public Interest() : base(TzTable.Interest) { } }
	public class Invoice : TzDataRow { public Invoice() : base(TzTable.Invoice) { } }
	public class Language : TzDataRow { public Language() : base(TzTable.Language) { } }
	public class NumRange : TzDataRow { public NumRange() : base(TzTable.NumRange) { } }
	public class Partner : TzDataRow { public Partner() : base(TzTable.Partner) { } }
	public class Party : TzDataRow { public Party() : base(TzTable.Party) { } }
	public class Payment : TzDataRow { public Payment() : base(TzTable.Payment) { } }
	public class PayTerm : TzDataRow { public PayTerm() : base(TzTable.PayTerm) { } }
	public class PayType : TzDataRow { public PayType() : base(TzTable.PayType) { } }
	public class UserAccount : TzDataRow { public UserAccount() : base(TzTable.UserAccount) { } }
	public class UserGroup : TzDataRow { public UserGroup() : base(TzTable.UserGroup) { } }
	public class VAT : TzDataRow { public VAT() : base(TzTable.VAT) { } }

	/// <summary>The user's defaults for the current fiscal year: a row of the UserFiscalYear table.</summary>
	public class Defaults : TzDataRow { public Defaults() : base(TzTable.UserFiscalYear) { } }
}
