/*
 * Payment record of type TA_836 that adds a conversion rate, two beneficiary-institution lines,
 * three purpose lines, a charges rule number and two one-character identifiers, one for the bank
 * address and one for the purpose. Unlike the TA_827, TA_830, TA_832 and TA_870 records, it has no
 * helper that tests whether its lines are empty.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for TA836PaymentRecord.
	/// </summary>
	public class TA836PaymentRecord : PaymentRecord
	{
		private double conversionRate;

		private string beneficiaryInstitutionLine1;
		private string beneficiaryInstitutionLine2;
		private string purposeLine1;
		private string purposeLine2;
		private string purposeLine3;

		/// <summary>
		/// Plain integer with no range check; defaults to 0 until set.
		/// </summary>
		private int rulesForCharges;
		/// <summary>
		/// Both identifier characters hold '\0' until set and accept any character.
		/// </summary>
		private char identificationOfBankAddress;
		private char identificationPurpose;

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.TA_836;
			}
		}

		public double ConversionRate
		{
			get
			{
				return this.conversionRate;
			}
			set
			{
				this.conversionRate = value;
			}
		}

		/// <summary>
		/// Stored as set; no trimming or length limit is applied in this class.
		/// </summary>
		public string BeneficiaryInstitutionLine1
		{
			get
			{
				return this.beneficiaryInstitutionLine1;
			}
			set
			{
				this.beneficiaryInstitutionLine1 = value;
			}
		}

		public string BeneficiaryInstitutionLine2
		{
			get
			{
				return this.beneficiaryInstitutionLine2;
			}
			set
			{
				this.beneficiaryInstitutionLine2 = value;
			}
		}

		public string PurposeLine1
		{
			get
			{
				return this.purposeLine1;
			}
			set
			{
				this.purposeLine1	=	value;
			}
		}

		public string PurposeLine2
		{
			get
			{
				return this.purposeLine2;
			}
			set
			{
				this.purposeLine2	=	value;
			}
		}

		public string PurposeLine3
		{
			get
			{
				return this.purposeLine3;
			}
			set
			{
				this.purposeLine3	=	value;
			}
		}

		public int RulesForCharges
		{
			get
			{
				return rulesForCharges;
			}
			set
			{
				rulesForCharges	=	value;
			}
		}

		public char IdentificationOfBankAddress
		{
			get
			{
				return this.identificationOfBankAddress;
			}
			set
			{
				this.identificationOfBankAddress	=	value;
			}
		}

		public char IdentificationPurpose
		{
			get
			{
				return this.identificationPurpose;
			}
			set
			{
				this.identificationPurpose	=	value;
			}
		}
	}
}
