using IxtaVik;

namespace DradaVel
{
	// The rows of the tables the client manager keeps lists of (TzClientManager): each is a row of
	// its TzTable, reached through the field enums like every TzDataRow.

	public class Account : TzDataRow
	{
		/// <summary>
		/// Each row class binds one table in its constructor; its fields are then read through the
		/// indexer with that table's field enum, TzAccountFilter here.
		/// </summary>
		public Account() : base(TzTable.Account) { }

		public string Code => this[TzAccountFilter.Code].StringTrimValue;
		public bool IsMoneyAcc => this[TzAccountFilter.IsMoneyAcc].BooleanValue;
	}
	/// <summary>
	/// These one-line classes add no properties of their own; their columns are reached only
	/// through the indexer.
	/// </summary>
	public class AccountArea : TzDataRow { public AccountArea() : base(TzTable.AccountArea) { } }
	public class Bank : TzDataRow { public Bank() : base(TzTable.Bank) { } }
	public class BankAccount : TzDataRow { public BankAccount() : base(TzTable.BankAccount) { } }
	public class Budget : TzDataRow { public Budget() : base(TzTable.Budget) { } }
	public class COA : TzDataRow { public COA() : base(TzTable.COA) { } }
	public class CostCenter : TzDataRow { public CostCenter() : base(TzTable.CostCenter) { } }
	public class Country : TzDataRow { public Country() : base(TzTable.Country) { } }
	public class Currency : TzDataRow { public Currency() : base(TzTable.Currency) { } }
	public class Depreciation : TzDataRow { public Depreciation() : base(TzTable.Depreciation) { } }
	/// <summary>
	/// The class is FrTree while the table member is FRTree; the casing differs between the two.
	/// </summary>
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
	public class UserAccount : TzDataRow
	{
		/// <summary>
		/// Each getter reads StringTrimValue while each setter writes Value, so what reads back is
		/// not necessarily the raw text that was set.
		/// </summary>
		public UserAccount() : base(TzTable.UserAccount) { }

		// The account's own fields that the profile form edits.
		public string Login { get => this[TzUserAccountFilter.login].StringTrimValue; set => this[TzUserAccountFilter.login].Value = value; }
		public string Name { get => this[TzUserAccountFilter.name].StringTrimValue; set => this[TzUserAccountFilter.name].Value = value; }
		public string Street { get => this[TzUserAccountFilter.street].StringTrimValue; set => this[TzUserAccountFilter.street].Value = value; }
		public string City { get => this[TzUserAccountFilter.city].StringTrimValue; set => this[TzUserAccountFilter.city].Value = value; }
		/// <summary>
		/// Inside UserAccount, Country is this string field, not the Country row class declared
		/// above.
		/// </summary>
		public string Country { get => this[TzUserAccountFilter.country].StringTrimValue; set => this[TzUserAccountFilter.country].Value = value; }
		public string ZipCode { get => this[TzUserAccountFilter.zipCode].StringTrimValue; set => this[TzUserAccountFilter.zipCode].Value = value; }
		public string BusinessEMail { get => this[TzUserAccountFilter.businessEMail].StringTrimValue; set => this[TzUserAccountFilter.businessEMail].Value = value; }
		public string BusinessEMail2 { get => this[TzUserAccountFilter.businessEMail2].StringTrimValue; set => this[TzUserAccountFilter.businessEMail2].Value = value; }
		public string PrivateEMail { get => this[TzUserAccountFilter.privateEMail].StringTrimValue; set => this[TzUserAccountFilter.privateEMail].Value = value; }
		public string BusinessPhone { get => this[TzUserAccountFilter.businessPhone].StringTrimValue; set => this[TzUserAccountFilter.businessPhone].Value = value; }
		public string MobilePhone { get => this[TzUserAccountFilter.mobilePhone].StringTrimValue; set => this[TzUserAccountFilter.mobilePhone].Value = value; }
	}
	public class UserGroup : TzDataRow { public UserGroup() : base(TzTable.UserGroup) { } }
	public class VAT : TzDataRow { public VAT() : base(TzTable.VAT) { } }

	/// <summary>The user's defaults for the current fiscal year: a row of the UserFiscalYear table.</summary>
	public class Defaults : TzDataRow { public Defaults() : base(TzTable.UserFiscalYear) { } }
}
