namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation
{
	/// <summary>
	/// Summary description for InternalConstants.
	/// </summary>
	abstract class InternalConstants
	{
		internal const char BLANK		= ' ';
		internal const char ZERO		= '0';

		/// <summary>
		/// Prefix written before an account number.
		/// </summary>
		internal const string ACCOUNT_PREFIX	=	"/C/";		// Account number prefix
		/// <summary>
		/// Two-digit year, month, day; a date such as 2024-03-07 renders as 240307.
		/// </summary>
		internal const string DATE_FORMAT		=	"yyMMdd";		// Date field format
		/// <summary>
		/// Always at least two integer digits and two decimals; 5 renders as 05.00.
		/// </summary>
		internal const string NUMBER_FORMAT		=	"#############00.00";	// Number field format

		internal const int RECORD_LENGTH		=	128;
		internal const string CRLF				=	"\r\n";

		internal const string alphaCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; // Алфавит нашей раскладки
		/// <summary>
		/// Transaction number plus record number make an 11-character TransactionNumber.
		/// </summary>
		internal const int TRANSACTION_NUM_LENGTH = 7;
		internal const int RECORD_NUM_LENGTH = 4;
	}
}
