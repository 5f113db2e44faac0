/*
 * Holds a recurrent transaction: a from/until range, a value date, accrual and deferral accounts,
 * and template postings. Both constructors reject an until date earlier than the from date.
 * GetPostings builds Posting rows for one execution date and prorates each amount through
 * GetAmount. It makes the last posting balance the others, then redoes that balance when rows with
 * postingTypeFID 8 end the list.
 */
namespace IxtaVik
{
	using System;
	using System.Collections.Generic;

	public class TzRecurrentTransaction: TzRecurrentTransactionDataRow
	{
		private List<TzRecurrentPosting> m_postings;

		public TzRecurrentTransaction(DateTime dateFrom, DateTime dateUntil, DateTime dateValue,
			Int32 deferralAccountFID, Int32 accrualAccountFID)
		{
			this[TzRecurrentTransactionFilter.dateFrom].Value = dateFrom;
			this[TzRecurrentTransactionFilter.dateUntil].Value = dateUntil;
			this[TzRecurrentTransactionFilter.dateValue].Value = dateValue;
			this[TzRecurrentTransactionFilter.deferralAccountFID].Value = deferralAccountFID;
			this[TzRecurrentTransactionFilter.accrualAccountFID].Value = accrualAccountFID;
			TzCommandError error = CheckDates(this.BeginDate, this.EndDate);
			if (error != TzCommandError.OK)
				throw new TzCommandErrorException(error);
			this.m_postings = new List<TzRecurrentPosting>();
		}

		public TzRecurrentTransaction(TzDataRow drTransaction, TzDataTable dtPosting)
		{
			Import(drTransaction);
			TzCommandError error = CheckDates(this.BeginDate, this.EndDate);
			if (error != TzCommandError.OK)
				throw new TzCommandErrorException(error);
			this.m_postings = new List<TzRecurrentPosting>();
			// LinkTag is copied only when the source row's runtime type is exactly
			// TzRecurrentPostingDataRow, not a subclass.
			foreach (TzDataRow drPosting in dtPosting.Rows)
			{
				TzRecurrentPosting posting = new TzRecurrentPosting(drPosting);
				if (drPosting.GetType() == typeof(TzRecurrentPostingDataRow))
					posting.LinkTag = ((TzRecurrentPostingDataRow)drPosting).LinkTag;
				this.m_postings.Add(posting);
			}
		}

		public DateTime BeginDate => this[TzRecurrentTransactionFilter.dateFrom].DateValue;

		public DateTime EndDate => this[TzRecurrentTransactionFilter.dateUntil].DateValue;

		public DateTime ValueDate => this[TzRecurrentTransactionFilter.dateValue].DateValue;

		public Int32 AccrualAccountFID => this[TzRecurrentTransactionFilter.accrualAccountFID].IntValue;

		public Int32 DeferralAccountFID => this[TzRecurrentTransactionFilter.deferralAccountFID].IntValue;

		/// <summary>
		/// By days: from day 1 to day 10, value day 1, execution day 4 and amount 1000 give period
		/// 10, duration 4, deferral 3 and a prorated 400. The result is 1000 - 400 = 600 with
		/// isDebit flipped. With the value date on day 5, deferral is -1 and the result is 0 + 400
		/// = 400 with isDebit kept.
		/// </summary>
		public decimal GetAmount(decimal amount, DateTime executionDate, TzPeriodType periodType, ref Boolean isDebit)
		{
			if (executionDate.Date > this.EndDate.Date)
			{
				return 0;
			}
			Int32 period = 1;
			Int32 duration = 1;
			Int32 deferral = 0;
			switch (periodType)
			{
				case TzPeriodType.Days:
					period += EndDate.Date.Subtract(BeginDate.Date).Days;
					duration += executionDate.Date.Subtract(BeginDate.Date).Days;
					deferral += executionDate.Date.Subtract(ValueDate.Date).Days;
					break;

				case TzPeriodType.Monthes:
					// Months count calendar months only: from the 15th of one month to the 10th
					// three months later gives period 4. Any other period type keeps 1, 1 and 0,
					// which returns 0 with isDebit flipped.
					period += (((EndDate.Year - BeginDate.Year) * 12) + (EndDate.Month - BeginDate.Month));
					duration += (((executionDate.Year - BeginDate.Year) * 12) + (executionDate.Month - BeginDate.Month));
					deferral += (((executionDate.Year - ValueDate.Year) * 12) + (executionDate.Month - ValueDate.Month));
					break;
			}
			if (duration < 0)
				duration = 0;
			decimal durationAmount = (decimal)duration * amount / (decimal)period;
			decimal amountForAccrual = (deferral >= 0 ? amount : 0);
			int signForDeferral = (deferral >= 0 ? 1 : -1);
			isDebit = (deferral >= 0 ? !isDebit : isDebit);
			// Rounding happens once, away from zero: duration 1 of period 3 on 1000 gives
			// 666.666…, stored as 666.67.
			return Decimal.Round(amountForAccrual - (decimal)signForDeferral * durationAmount, 2, MidpointRounding.AwayFromZero);
		}

		public TzDataTable GetPostings(DateTime executionDate, TzPeriodType periodType)
		{
			decimal actualBalance = 0;
			// добавление строк проводок
			TzDataTable dtPosting = new TzDataTable(TzTable.Posting);
			int count = 0;
			foreach (TzRecurrentPosting posting in this.m_postings)
			{
				count++;
				TzDataRow drNew = posting.GetPostingDataRow();
				drNew.Tag = posting.LinkTag;
				dtPosting.Rows.Add(drNew);
				Boolean isDebit = posting.IsDebit;
				drNew[TzPostingFilter.amount].Value = GetAmount(posting.Amount, executionDate, periodType, ref isDebit);
				drNew[TzPostingFilter.isDebit].Value = isDebit;
				// Rows whose postingTypeFID is 8 keep their prorated amount and take no part in
				// the balance.
				if (drNew[TzPostingFilter.postingTypeFID].IntValue != 8)
				{
					if (count < this.m_postings.Count)
					{
						actualBalance -= (isDebit ? drNew[TzPostingFilter.amount].DecimalValue : -drNew[TzPostingFilter.amount].DecimalValue);
						isDebit = posting.IsDebit;
						drNew[TzPostingFilter.fcAmount].Value = GetAmount(posting.FCAmount, executionDate, periodType, ref isDebit);
					}
					else
					{
						// The final posting in list order takes the opposite of the others' net,
						// so a balance of -600 (after a 600 debit) gives a 600 credit.
						drNew[TzPostingFilter.amount].Value = Math.Abs(actualBalance);
						isDebit = (actualBalance > 0);
						drNew[TzPostingFilter.isDebit].Value = isDebit;
						drNew[TzPostingFilter.fcAmount].Value = GetAmount(posting.FCAmount, executionDate, periodType, ref isDebit);
					}
					// A template account of -1 is chosen from isDebit as the last FC GetAmount
					// call left it: accrual for debit, deferral for credit.
					if (posting.AccountFID == -1)
					{
						drNew[TzPostingFilter.accountFID].Value = (isDebit ? this.AccrualAccountFID : this.DeferralAccountFID);
					}
				}
			}
			// корректировка
			actualBalance = 0;
			Boolean lastIndex = true;
			List<TzDataRow> rows = new List<TzDataRow>();
			// Walking back from the last row, rows collects the trailing type-8 rows and the last
			// row of another type. actualBalance sums only the earlier non-type-8 rows.
			for (int i = (this.m_postings.Count - 1); i >= 0; i--)
			{
				TzDataRow drNow = dtPosting.Rows[i];
				if (lastIndex)
					rows.Add(drNow);
				if (drNow[TzPostingFilter.postingTypeFID].IntValue != 8)
				{
					var isDebit = drNow[TzPostingFilter.isDebit].BooleanValue;
					if (!lastIndex)
					{
						actualBalance -= (isDebit ? drNow[TzPostingFilter.amount].DecimalValue : -drNow[TzPostingFilter.amount].DecimalValue);
					}
					lastIndex = false;
				}
			}
			var prevsCharges = Math.Abs(actualBalance);
			// Take A as a 600 debit, then B, then type-8 rows C at 50 and D. rows is [D, C, B] and
			// the balance is -600, so B becomes a 600 credit. C lowers prevsCharges to 550, and D
			// is set to 550; D, at index 0, is never subtracted.
			for (int i = 0; i < rows.Count; i++)
			{
				TzDataRow dr = rows[i];
				if (dr[TzPostingFilter.postingTypeFID].IntValue == 8)
				{
					if (i > 0)
						prevsCharges -= dr[TzPostingFilter.amount].DecimalValue;
				}
				else
				{
					dr[TzPostingFilter.amount].Value = Math.Abs(actualBalance);
					dr[TzPostingFilter.isDebit].Value = (actualBalance > 0);
				}
			}
			if (rows.Count > 1)
				rows[0][TzPostingFilter.amount].Value = Math.Abs(prevsCharges);
			return dtPosting;
		}

		public static TzCommandError CheckDates(DateTime beginDate, DateTime endDate)
		{
			if (beginDate.Date > endDate.Date)
				return TzCommandError.RECURRENT_TRANSACTION_END_DATE;
			return TzCommandError.OK;
		}
	}
}
