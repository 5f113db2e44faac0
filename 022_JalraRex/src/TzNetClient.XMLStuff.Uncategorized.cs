/*
 * Computes a mirror account's figures from the account balances in accountHash, looked up by
 * AccountID. The mirror takes only the negative part of the source account as its balance and
 * reports it under the opposite account type. With m_withoutMirrors set, it only flips the type
 * and zeroes the totals.
 */
using System;

namespace JalraRex;

public partial class TzNetClient
{
	#region COAAccountMirrorItem
	public partial class COAAccountMirrorItem : COAAccountItem
	{
		public override void OnCalculateBalance(System.Collections.Hashtable accountHash, COAItem[] innerItems, ref decimal balance, ref decimal balancePY, ref decimal reportBalance, ref decimal reportBalancePY, ref System.Collections.Hashtable balanceItems, ref System.Collections.Hashtable reportBalanceItems, ref System.Collections.Hashtable plainBalanceItems, ref IxtaVik.TzAccountTypeEnum accType)
		{
			// The as cast gives null when the entry is missing or is not a TzBalanceAccountItem.
			var balanceAcc = accountHash[AccountID] as TzBalanceAccountItem;
			balanceItems = GetBalanceItems();
			reportBalanceItems = GetBalanceItems();

			// Balances are zeroed, while the item tables stay as fresh GetBalanceItems tables. The
			// switch changes accType only for the four listed types and leaves any other type as
			// passed in.
			if (m_withoutMirrors)
			{
				balance = 0;
				balancePY = 0;
				reportBalance = 0;
				reportBalancePY = 0;
				switch (balanceAcc.accountType)
				{
					case IxtaVik.TzAccountTypeEnum.Debit:
						{
							accType = IxtaVik.TzAccountTypeEnum.Credit;
						}
						break;

					case IxtaVik.TzAccountTypeEnum.Credit:
						{
							accType = IxtaVik.TzAccountTypeEnum.Debit;
						}
						break;
					case IxtaVik.TzAccountTypeEnum.IncomingStatus:
						{
							accType = IxtaVik.TzAccountTypeEnum.OutgoingStatus;
						}
						break;
					case IxtaVik.TzAccountTypeEnum.OutgoingStatus:
						{
							accType = IxtaVik.TzAccountTypeEnum.IncomingStatus;
						}
						break;
				}
			}
			else
			{
				if (balanceAcc == null)
				{
					throw new Exception("There is no account in the hash");
				}

				// Only a negative source balance carries over, flipped to positive: -80 gives 80
				// and 120 gives 0. The named items and the prior-year balance follow the same
				// rule.
				if (balanceAcc.balance >= 0)
				{
					balance = 0;
				}
				else
				{
					balance = -balanceAcc.balance;
				}

				foreach (var item in BalanceItemsNames)
				{
					var oval = balanceAcc.BalanceItems[item];
					if ((decimal)oval >= 0)
					{
						balanceItems[item] = 0m;
					}
					else
					{
						balanceItems[item] = -(decimal)oval;
					}
				}

				if (balanceAcc.balancePY >= 0)
				{
					balancePY = 0;
				}
				else
				{
					balancePY = -balanceAcc.balancePY;
				}

				// The mirror is reported on the opposite side: Debit and Credit swap, and so do
				// IncomingStatus and OutgoingStatus.
				switch (balanceAcc.accountType)
				{
					case IxtaVik.TzAccountTypeEnum.Debit:
						{
							accType = IxtaVik.TzAccountTypeEnum.Credit;
						}
						break;

					case IxtaVik.TzAccountTypeEnum.Credit:
						{
							accType = IxtaVik.TzAccountTypeEnum.Debit;
						}
						break;
					case IxtaVik.TzAccountTypeEnum.IncomingStatus:
						{
							accType = IxtaVik.TzAccountTypeEnum.OutgoingStatus;
						}
						break;
					case IxtaVik.TzAccountTypeEnum.OutgoingStatus:
						{
							accType = IxtaVik.TzAccountTypeEnum.IncomingStatus;
						}
						break;
				}

				if (accType == IxtaVik.TzAccountTypeEnum.Credit || accType == IxtaVik.TzAccountTypeEnum.OutgoingStatus)
				{
					reportBalance = -balance;
					reportBalancePY = -balancePY;
					AddBalanceItems(reportBalanceItems, balanceItems, false);
					AddBalanceItems(plainBalanceItems, balanceItems, false);
				}
				else
				{
					reportBalance = balance;
					reportBalancePY = balancePY;
					AddBalanceItems(reportBalanceItems, balanceItems, true);
					AddBalanceItems(plainBalanceItems, balanceItems, true);
				}
				// The final report balance and the report and plain items come from GetAmount.
				// When the mirror type is Credit or OutgoingStatus, GetAmount gets the source
				// value negated. Example: a Debit account at -80 becomes Credit, and GetAmount(80,
				// Credit) returns -80.
				if (accType == IxtaVik.TzAccountTypeEnum.Credit || accType == IxtaVik.TzAccountTypeEnum.OutgoingStatus)
				{
					reportBalance = GetAmount(-balanceAcc.balance, accType);
					reportBalancePY = GetAmount(-balanceAcc.balancePY, accType);
					foreach (var item in BalanceItemsNames)
					{
						var oval = -(decimal)balanceAcc.BalanceItems[item];
						reportBalanceItems[item] = GetAmount(oval, accType);
						plainBalanceItems[item] = GetAmount(oval, accType);
					}
				}
				else
				{
					reportBalance = GetAmount(balanceAcc.balance, accType);
					reportBalancePY = GetAmount(balanceAcc.balancePY, accType);
					foreach (var item in BalanceItemsNames)
					{
						var oval = (decimal)balanceAcc.BalanceItems[item];
						reportBalanceItems[item] = GetAmount(oval, accType);
						plainBalanceItems[item] = GetAmount(oval, accType);
					}
				}
			}
		}

		/// <summary>
		/// Keeps only an amount that lies on the opposite side of the type, and negates it. For
		/// Debit or IncomingStatus, non-negative amounts give 0 and -40 gives 40. For Credit or
		/// OutgoingStatus, non-positive amounts give 0 and 80 gives -80. Any other type just
		/// negates.
		/// </summary>
		private decimal GetAmount(decimal amount, IxtaVik.TzAccountTypeEnum accType)
		{
			if (amount >= 0 && (accType == IxtaVik.TzAccountTypeEnum.Debit || accType == IxtaVik.TzAccountTypeEnum.IncomingStatus))
			{
				return 0;
			}
			else if (amount <= 0 && (accType == IxtaVik.TzAccountTypeEnum.Credit || accType == IxtaVik.TzAccountTypeEnum.OutgoingStatus))
			{
				return 0;
			}
			else
			{
				return -amount;
			}
		}
	}
	#endregion
}
