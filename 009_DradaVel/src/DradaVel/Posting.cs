/*
 * Represents one posting as a data row over TzTable.Posting. Each stored field is read and written
 * through the row indexer with a TzPostingFilter key. The read-only fields use TzPostingFrnFilter
 * keys and return trimmed strings for text. CalcAmounts is the only logic: from one input amount
 * it fills the net amount, the VAT amount and their foreign-currency counterparts. The owning
 * Transaction links postings to itself by writing TransactionFID in AddPosting and in its ID
 * setter.
 */
using System;
using System.Runtime.InteropServices;

using IxtaVik;
using ObbenixLogicLayer;

namespace DradaVel
{
	#region Posting

	/// <summary>
	/// Summary description for Posting.
	/// </summary>
	[Guid("6DBC6B31-7E6F-433f-BE53-B7BD6C023B4C")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class Posting : TzDataRow, IPosting
	{
		/// <summary>
		/// This is a plain object reference kept apart from TransactionFID. Transaction.AddPosting
		/// and the Transaction.ID setter only write TransactionFID and never assign this field.
		/// </summary>
		public Transaction Transaction;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Posting() : base(TzTable.Posting){}

		#region ToXXXX

		/// <summary>
		/// Lists and combo boxes that call ToString show the posting's Text column. An unset Text
		/// gives whatever StringValue returns.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}

		#endregion

		/// <summary>
		/// Hides the base ID and maps straight onto base.Guid. Transaction copies this same Guid
		/// space into TransactionFID.
		/// </summary>
		public new Guid ID
		{
			get{ return base.Guid;} 
			set{ base.Guid = value;}
		}

		public Guid TransactionFID
		{
			get {return this[TzPostingFilter.TransactionFID].GuidValue;}
			set {this[TzPostingFilter.TransactionFID].Value = value;}
		
		}
		public Guid InvoiceFID
		{
			get {return this[TzPostingFilter.InvoiceFID].GuidValue;}
			set {this[TzPostingFilter.InvoiceFID].Value = value;}
		}
		public int AccountFID
		{
			get {return this[TzPostingFilter.AccountFID].IntValue;}
			set {this[TzPostingFilter.AccountFID].Value = value;}
		}
		public int ContraAccountFID
		{
			get {return this[TzPostingFilter.ContraAccountFID].IntValue;}
			set {this[TzPostingFilter.ContraAccountFID].Value = value;}
		}
		public int VatFID
		{
			get {return this[TzPostingFilter.VatFID].IntValue;}
			set {this[TzPostingFilter.VatFID].Value = value;}
		}
		public int VatAccountFID 
		{
			get {return this[TzPostingFilter.VatAccountFID].IntValue;}
			set {this[TzPostingFilter.VatAccountFID].Value = value;}
		}
		public int VatAcquisitionAccountFID
		{
			get {return this[TzPostingFilter.VatAcquisitionAccountFID].IntValue;}
			set {this[TzPostingFilter.VatAcquisitionAccountFID].Value = value;}
		}
		public int CostCenterFID
		{
			get {return this[TzPostingFilter.CostCenterFID].IntValue;}
			set {this[TzPostingFilter.CostCenterFID].Value = value;}
		}

		public int PostingTypeFID
		{
			get {return this[TzPostingFilter.PostingTypeFID].IntValue;}
			set {this[TzPostingFilter.PostingTypeFID].Value = value;}
		}
		/// <summary>
		/// Shares the PostingTypeFID column with the integer property above. Writing either one
		/// changes what both return, and the enum is a plain cast with no range check.
		/// </summary>
		public TzPostingType PostingType
		{
			get {return (TzPostingType)this[TzPostingFilter.PostingTypeFID].IntValue;}
			set {this[TzPostingFilter.PostingTypeFID].Value = (int)value;}
		}

		public decimal Amount
		{
			get {return this[TzPostingFilter.Amount].DecimalValue;}
			set {this[TzPostingFilter.Amount].Value = value;}
		}
		public decimal FcAmount
		{
			get {return this[TzPostingFilter.FcAmount].DecimalValue;}
			set {this[TzPostingFilter.FcAmount].Value = value;}
		}
		public decimal ExchangeRate
		{
			get {return this[TzPostingFilter.ExchangeRate].DecimalValue;}
			set
			{
				// A zero rate is stored as 1, so setting 0 and reading it back gives 1. Negative
				// and other nonzero values are stored as given.
				if (value==0) 
					value = 1;
				this[TzPostingFilter.ExchangeRate].Value = value;
			}
		}
		public decimal VatAmount
		{
			get {return this[TzPostingFilter.VatAmount].DecimalValue;}
			set {this[TzPostingFilter.VatAmount].Value = value;}
		}
		public decimal VatFcAmount
		{
			get {return this[TzPostingFilter.VatFcAmount].DecimalValue;}
			set {this[TzPostingFilter.VatFcAmount].Value = value;}
		}
		public decimal VatPercent
		{
			get {return this[TzPostingFilter.VatPercent].DecimalValue;}
			set {this[TzPostingFilter.VatPercent].Value = value;}
		}
		public decimal VatQuote
		{
			get {return this[TzPostingFilter.VatQuote].DecimalValue;}
			set {this[TzPostingFilter.VatQuote].Value = value;}
		}
		public string Text
		{
			get {return this[TzPostingFilter.Text].StringValue;}
			set {this[TzPostingFilter.Text].Value = value;}
		}
		public string FreeCode
		{
			get {return this[TzPostingFilter.FreeCode].StringValue;}
			set {this[TzPostingFilter.FreeCode].Value = value;}
		}
		public bool IsDebit
		{
			get {return this[TzPostingFilter.IsDebit].BooleanValue;}
			set {this[TzPostingFilter.IsDebit].Value = value;}
		}
		public bool IsInclusive
		{
			get {return this[TzPostingFilter.IsInclusive].BooleanValue;}
			set {this[TzPostingFilter.IsInclusive].Value = value;}
		}
		public bool IsInvisible
		{
			get {return this[TzPostingFilter.IsInvisible].BooleanValue;}
			set {this[TzPostingFilter.IsInvisible].Value = value;}
		}
		public int PostingIndex
		{
			get {return this[TzPostingFilter.PostingIndex].IntValue;}
			set {this[TzPostingFilter.PostingIndex].Value = value;}
		}

		#region Non DB Fields

		/// <summary>
		/// Columns from here on are read through TzPostingFrnFilter keys and have no setters, so
		/// they can only be filled by whatever loads the row.
		/// </summary>
		public int PartyNum
		{
			get
			{
				return this[TzPostingFrnFilter.PartyNum].IntValue;
			}
		}

		public string FreePartyNum
		{
			get
			{
				return this[TzPostingFrnFilter.FreePartyNum].StringTrimValue;
			}
		}

		public string PartyName
		{
			get
			{
				return this[TzPostingFrnFilter.PartyName].StringTrimValue;
			}
		}

		public int InvoiceNum
		{
			get
			{
				return this[TzPostingFrnFilter.InvoiceNum].IntValue;
			}
		}

		public string FreeInvoiceNum
		{
			get
			{
				return this[TzPostingFrnFilter.InvoiceFreeNum].StringTrimValue;		
			}
		}

		public DateTime InvoiceDate
		{
			get
			{
				return this[TzPostingFrnFilter.InvoiceDate].DateTimeValue;		
			}
		}
		#endregion

		/// <summary>
		/// When VatFID is -1 there is no VAT split: for example, amount 100 gives Amount 100 and
		/// VatAmount 0. Otherwise TzFormat.CalcVATAmount splits the input using VatPercent,
		/// VatQuote, IsInclusive and the rounding flag, so those fields must be set before the
		/// call. The foreign-currency amounts are derived last, from the just-stored Amount and
		/// VatAmount and the current ExchangeRate, so the exchange rate also has to be in place
		/// first.
		/// </summary>
		public void CalcAmounts(decimal amount, bool isRounding)
		{
			if ( this.VatFID != -1 )
			{				
				decimal netAmount = 0;
				decimal vatAmount = 0;
				TzFormat.CalcVATAmount(amount,this.VatPercent, this.VatQuote, this.IsInclusive, isRounding, out netAmount, out vatAmount);
				this.Amount = netAmount;
				this.VatAmount = vatAmount;													   
			}
			else
			{
				this.Amount = amount;
				this.VatAmount = 0;
			}
			// Runs after both branches, so the FC values always follow the newly written local
			// amounts rather than any earlier ones.
			this.FcAmount = TzFormat.CalcFCAmount(this.Amount, this.ExchangeRate,1);
			this.VatFcAmount = TzFormat.CalcFCAmount(this.VatAmount, this.ExchangeRate,1);
		}

		public string VatCode
		{
			get
			{
				return this[TzPostingFrnFilter.VatCode].StringTrimValue;
			}
		}

		/// <summary>
		/// Depends on the trimmed VatCode column, not on VatFID, which is what CalcAmounts tests.
		/// </summary>
		public bool HasVat
		{
			get 
			{ 
				return !TzIxtaVikHelper.IsEmpty(VatCode); 
			}
		}
	}
	#endregion
}
