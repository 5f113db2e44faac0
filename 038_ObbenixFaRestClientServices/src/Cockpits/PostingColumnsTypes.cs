/*
 * Lists the posting columns a user can choose, each with a short display label in a Description
 * attribute from System.ComponentModel. Values start at 1, so default(PostingColumnsTypes), which
 * is 0, matches no member. No member has the value 24, so numbering jumps from PartyNo = 23 to
 * Timestamp = 25, and code that maps integers to this enum must not assume a contiguous range.
 */
using System.ComponentModel;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits;

public enum PostingColumnsTypes
{
	[Description("Doc No")]DocNumber = 1,
	[Description("Date")] DocDate = 2,
	[Description("Doc-Grp")] DGrp = 3,
	[Description("Acc")] Acc = 4,
	[Description("Text")] Text = 5,
	[Description("Debit")] Debit = 6,
	[Description("Credit")] Credit = 7,
	[Description("C/Acc")] CAcc = 8,
	[Description("VATAmoun")] VATAmount = 9,
	[Description("Balance")] Balance = 10,
	[Description("Link")] Link = 11,
	[Description("Balance FC")] BalanceFC = 12,
	[Description("CC No")] CCNo = 13,
	[Description("Credit FC")] CreditFC = 14,
	[Description("Curr")] Curr = 15,
	[Description("Debit FC")] DebitFC = 16,
	[Description("Ex Rate")] ExRate = 17,
	[Description("F-Amount")] FAmount = 18,
	[Description("Free")] Free = 19,
	[Description("Free Inv No")] FreeInvNo = 20,
	[Description("Inv No")] InvNo = 21,
	[Description("P-Name")] PName = 22,
	[Description("Party No")] PartyNo = 23,
	[Description("Timestamp")] Timestamp = 25,
	[Description("User")] User = 26,
	[Description("VAT %")] VAT = 27,
	[Description("VAT Code")] VATCode = 28,
	
}
