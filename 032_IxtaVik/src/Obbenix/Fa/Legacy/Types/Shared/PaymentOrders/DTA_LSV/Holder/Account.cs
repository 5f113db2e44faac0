/*
 * Mutable holder for one account: number, clearing number, an IBAN flag and four free address
 * lines. PaymentRecord and some of its subclasses create these in their constructors and expose
 * them read-only, so callers fill the fields in place. ToString gives a bracketed text of every
 * field for logs.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for Account.
	/// </summary>
	public class Account
	{
		private string accountNumber;
		private string clearingNumber;
		/// <summary>
		/// Stored alongside the number; nothing in this class checks the number against it.
		/// </summary>
		private bool isIBAN;
		private string addressLine1;
		private string addressLine2;
		private string addressLine3;
		private string addressLine4;

		public string AccountNumber
		{
			get	
			{ 
				return accountNumber; 
			}
	
			set	
			{ 
				accountNumber = value; 
			}
		}

		public string ClearingNumber
		{
			get	
			{ 
				return clearingNumber; 
			}
	
			set	
			{ 
				clearingNumber = value; 
			}
		}

		public bool IsIBAN
		{
			get	
			{ 
				return isIBAN; 
			}
	
			set	
			{ 
				isIBAN = value; 
			}
		}

		public string AddressLine1
		{
			get	
			{ 
				return addressLine1; 
			}
	
			set	
			{ 
				addressLine1 = value; 
			}
		}

		public string AddressLine2
		{
			get	
			{ 
				return addressLine2; 
			}
	
			set	
			{ 
				addressLine2 = value; 
			}
		}

		public string AddressLine3
		{
			get	
			{ 
				return addressLine3; 
			}
	
			set	
			{ 
				addressLine3 = value; 
			}
		}

		public string AddressLine4
		{
			get	
			{ 
				return addressLine4; 
			}
	
			set	
			{ 
				addressLine4 = value; 
			}
		}

		/// <summary>
		/// Null fields print as empty text and the flag prints as True or False.
		/// </summary>
		public override string ToString()
		{
			return "[accountNumber=[" + accountNumber + "], isIBAN=[" + isIBAN + "], clearingNumber=[" + clearingNumber +
				   "], addressLine1=[" + addressLine1 + "], addressLine2=[" + addressLine2 + "], addressLine3=[" +
				   addressLine3 + "], addressLine4=[" + addressLine4 + "]";

		}
	}
}
