/*
 * Transaction is a data row over TzTable.Transaction that owns a list of Posting rows. Postings
 * point back to it through TransactionFID. AddPosting writes the current ID into each posting it
 * adds, and the ID setter rewrites the ID on every posting already in the list. Because of this,
 * ID can be assigned before or after the postings are added. Reset clears both the row state and
 * the posting list.
 */
using System;
using System.Runtime.InteropServices;

using ObbenixLogicLayer;
using IxtaVik;

namespace DradaVel
{
	#region Transaction

	/// <summary>
	/// Summary description for Transaction.
	/// </summary>
	[Guid("DD19CAB1-DBB1-4533-9D91-508DC2AD1E1C")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class Transaction : TzDataRow, ITransaction
	{
		/// <summary>
		/// A public field separate from the ExistsChanges column that the constructor initialises.
		/// Nothing in this class reads or writes it.
		/// </summary>
		public bool existChanges = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Transaction() : base (TzTable.Transaction)
		{
			this.TransactionTypeFID = (int)TzTransactionTypeFID.Other_Main;
			// These flags are written through TzTransactionFrnFilter keys. The IsDeleted property
			// below reads the TzTransactionFilter key instead.
			this[TzTransactionFrnFilter.IsDeleted].Value = false;
			this[TzTransactionFrnFilter.ExistsChanges].Value = false;
		}

		/// <summary>
		/// Stamps the posting with this transaction's current ID before adding it. It does not set
		/// the posting's Transaction field and does not check for duplicates.
		/// </summary>
		public void AddPosting(Posting p)
		{
			p.TransactionFID = this.ID;
			this.Postings.Add(p);
		}

		#region ReLoadable object

		public override void Reset()
		{
			// The base state is reset first, and then the postings are dropped so that no rows
			// from the earlier state stay attached.
			base.Reset ();
			this.Postings.Clear();
		}
		#endregion

		#region ToXXXX

		public override string ToString()
		{
			return DocNum.ToString();
		}

		#endregion

		#region Fields

		public new Guid ID
		{
			get{ return base.Guid;} 
			set
			{ 
				// postingList is created by its field initialiser, so this loop can run as soon as
				// the object exists. Each posting receives the newly assigned Guid.
				base.Guid = value;
				//set all postings with the same transaction guid
				foreach (Posting item in postingList)
					item.TransactionFID = ID;
			}
		}
		public int FiscalYearFID
		{
			get {return this[TzTransactionFilter.FiscalYearFID].IntValue;}
			set {this[TzTransactionFilter.FiscalYearFID].Value = value;}
		}
		public int UserFID
		{
			get {return this[TzTransactionFilter.UserFID].IntValue;}
			set {this[TzTransactionFilter.UserFID].Value = value;}
		}
		public int TransactionTypeFID
		{
			get {return this[TzTransactionFilter.TransactionTypeFID].IntValue;}
			set {this[TzTransactionFilter.TransactionTypeFID].Value = value;}
		}
		public TzTransactionType TransactionType
		{
			get {return (TzTransactionType)this[TzTransactionFilter.TransactionTypeFID].IntValue;}
			set {this[TzTransactionFilter.TransactionTypeFID].Value = (int) value;}
		}
		public string DocType
		{
			get {return this[TzTransactionFilter.DocType].StringValue;}
			set {this[TzTransactionFilter.DocType].Value = value;}
		}
		public int DocNum
		{
			get {return this[TzTransactionFilter.DocNum].IntValue;}
			set {this[TzTransactionFilter.DocNum].Value = value;}
		}
		public DateTime DocDate
		{
			get {return this[TzTransactionFilter.DocDate].DateValue;}
			// Only the date part is stored, so a value at 14:30 is saved as midnight of the same
			// day.
			set {this[TzTransactionFilter.DocDate].Value = value.Date;}
		}
		public DateTime ModifyDate
		{
			get {return this[TzTransactionFilter.ModifyDate].DateTimeValue;}
			set {this[TzTransactionFilter.ModifyDate].Value = value;}
		}
		public bool IsConfirmed
		{
			get {return this[TzTransactionFilter.IsConfirmed].BooleanValue;}
			set {this[TzTransactionFilter.IsConfirmed].Value = value;}
		}
		 
		public int NumRangeFID
		{
			get {return this[TzTransactionFrnFilter.NumRangeID].IntValue;}
			set {this[TzTransactionFrnFilter.NumRangeID].Value = value;}
		}
		
		public bool HasDocument
		{
			get {return this[TzTransactionFrnFilter.HasAttachment].BooleanValue;}
			// Writes both the joined and the base HasAttachment columns so they stay equal, but
			// the getter reads only the joined column.
			set {this[TzTransactionFrnFilter.HasAttachment].Value =  value; this[TzTransactionFilter.HasAttachment].Value =  value;}
		}

		public string RawId
		{
			get {return this[TzTransactionFilter.RawID].StringTrimValue;}
			set {this[TzTransactionFilter.RawID].Value =  value;}
		}
		
		public bool IsDeleted
		{
			get
			{
				return this[TzTransactionFilter.IsDeleted].BooleanValue;
			}
		}
		public string BarCode
		{
			get
			{
				return this[TzTransactionFilter.BarCode].StringTrimValue;
			}

			set {this[TzTransactionFilter.BarCode].Value =  value;}		
		  }
		public Guid ReportFID
		{
			get {return this[TzTransactionFrnFilter.ReportFID].GuidValue;}
			set {this[TzTransactionFrnFilter.ReportFID].Value = value;}
		}
		#endregion


		#region Postings

		/// <summary>
		/// A single list instance for the object's lifetime. Reset empties it rather than replacing
		/// it.
		/// </summary>
		private DataRowList<Posting> postingList = new DataRowList<Posting>();
		public DataRowList<Posting> Postings
		{
			get {return this.postingList;}
		}

		IData ITransaction.Postings
		{
			// Hands COM and interface callers the same list instance as Postings, so changes
			// through either one are seen by both.
			get {return this.postingList;}
		}

		#endregion
		
	}

	#endregion
}
