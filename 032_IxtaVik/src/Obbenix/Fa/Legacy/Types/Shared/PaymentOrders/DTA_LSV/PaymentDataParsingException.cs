#region

using System;

#endregion

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV
{
	/// <summary>
	/// Summary description for PaymentDataParsingException.
	/// This exception is thrown when LSV/DTA file data couldn't be converted to internal
	/// LSV objects representation.
	/// </summary>
	public class PaymentDataParsingException : Exception
	{

		/// <summary>
		/// The numeric values double as indexes into ERROR_MESSAGES, so a new code must be added at
		/// the end of both, in the same order.
		/// </summary>
		public enum ERROR_CODE
		{
			EOF					= 0x00,		// Unexpected end-of-file reached
			IO					= 0x01,		// Error reading data file
			INVALID_DATA_FILE	= 0x02,		// Invalid data file
			TOO_MUCH_RECORDS	= 0x03,		// Too much records in a data file
			INVALID_RECORD_FORMAT	= 0x04,	// Invalid record format
			INVALID_DATE_FORMAT		= 0x05,	// Invalid date format
			INVALID_SEQUENCE_NUMBER_FORMAT	=	0x06,	// Invalid entry sequence number format
			INVALID_RECORDS_ORDER			=	0x07,	// Invalid records order
			INVALID_TRANSACTION_TYPE		=	0x08,	// Invalid transaction type
			INVALID_PAYMENT_TYPE			=	0x09,	// Invalid payment type
			INVALID_PROCESSING_FLAG			=	0x0A,	// Invalid processing flag
			INVALID_TRANSACTION_NUMBER		=	0x0B,	// Invalid transaction number
			INVALID_ACCOUNT_NUMBER			=	0x0C,	// Invalid account number
			INVALID_AMOUNT					=	0x0D,	// Invalid amount
			INVALID_ESR						=	0x0E,	// Invalid ESR
			INVALID_FIELD_FORMAT			=	0x0F	// Invalid field format
		}
		/// <summary>
		/// One message per ERROR_CODE, in enum order; a missing or misplaced entry gives the wrong
		/// text or an out-of-range index.
		/// </summary>
		private static string[] ERROR_MESSAGES = { 
			"Unexpected end-of-file reached",	// EOF
			"Error reading data file",			// IO
			"Invalid data file",				// INVALID_DATA_FILE
			"Too much records in a data file",	// TOO_MUCH_RECORDS
			"Invalid record format",			// INVALID_RECORD_FORMAT
			"Invalid date format",				// INVALID_DATE_FORMAT
			"Invalid entry sequence number format",				// INVALID_SEQUENCE_NUMBER_FORMAT
			"Invalid records order",			// INVALID_RECORDS_ORDER
			"Invalid transaction type",			// INVALID_TRANSACTION_TYPE
			"Invalid payment type",				// INVALID_PAYMENT_TYPE
			"Invalid processing flag",			// INVALID_PROCESSING_FLAG
			"Invalid transaction number",		// INVALID_TRANSACTION_NUMBER
			"Invalid account number",			// INVALID_ACCOUNT_NUMBER
			"Invalid amount",					// INVALID_AMOUNT
			"Invalid ESR",						// INVALID_ESR
			"Invalid field format"				// INVALID_FIELD_FORMAT
		};

		private ERROR_CODE errorCode;



		public PaymentDataParsingException(ERROR_CODE errorCode) : base(getErrorMessageByCode(errorCode))
		{
			this.errorCode = errorCode;
		}

		public PaymentDataParsingException(ERROR_CODE errorCode, Exception cause) : base(getErrorMessageByCode(errorCode), cause)
		{
			this.errorCode = errorCode;
		}

		/// <summary>
		/// The description is appended after "; ", so the message always starts with the code's
		/// fixed text.
		/// </summary>
		public PaymentDataParsingException(ERROR_CODE errorCode, string description) : base(getErrorMessageByCode(errorCode)+ "; " + description)
		{
			this.errorCode = errorCode;
		}

		public PaymentDataParsingException(ERROR_CODE errorCode, string description, Exception cause)
			: base(getErrorMessageByCode(errorCode) + "; " + description, cause)
		{
			this.errorCode = errorCode;
		}



		public ERROR_CODE ErrorCode
		{
			get	{
				return this.errorCode;
			}
		}



		/// <summary>
		/// Indexes the message table by the enum's numeric value; a value outside 0x00 to 0x0F
		/// throws IndexOutOfRangeException.
		/// </summary>
		public static string getErrorMessageByCode(ERROR_CODE errorCode)
		{
			return ERROR_MESSAGES[(int)errorCode];
		}

	}
}
