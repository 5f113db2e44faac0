/*
 * Packages one account's current-year and prior-year balances, read from two data rows, with a
 * table of extra named amounts. The current-year row also supplies the account ID and type.
 */
using System;
using System.Collections;
using IxtaVik;

namespace JalraRex;

public partial class TzNetClient
{
	#region TzBalanceAccountItem
	public class TzBalanceAccountItem
	{
		public readonly decimal balance;
		public readonly decimal balancePY;
		public readonly int accountID;
		public readonly TzAccountTypeEnum accountType;
		public readonly System.Collections.Hashtable BalanceItems;

		public TzBalanceAccountItem(System.Data.DataRow drCurrentYear, System.Data.DataRow drPrevYear, string[] balanceItemsName)
		{
			this.accountID = (int)drCurrentYear["accountID"];
			this.accountType = (TzAccountTypeEnum)(int)drCurrentYear["accTypeFID"];
			this.balance = (decimal)drCurrentYear["balance"];
			this.balancePY = (decimal)drPrevYear["balance"];
			this.BalanceItems = new System.Collections.Hashtable();

			// Every requested name gets an entry that starts at 0m. A current-year column wins
			// over a prior-year one, and a name found in neither table stays 0. A repeated name
			// makes Add throw.
			foreach (string name in balanceItemsName)
			{
				this.BalanceItems.Add(name, 0m);

				if (drCurrentYear.Table.Columns.Contains(name))
					this.BalanceItems[name] = drCurrentYear[name];
				else if (drPrevYear.Table.Columns.Contains(name))
					this.BalanceItems[name] = drPrevYear[name];
			}
		}
	}
	#endregion
}
