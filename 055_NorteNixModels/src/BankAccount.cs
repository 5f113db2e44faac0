/*
 * Plain data holder that links a named bank account to an account record and a bank by id. It also
 * holds the iban, account number, credit line and display codes.
 */
namespace NorteNix.Models
{
    using System.ComponentModel.DataAnnotations;
    
    public class BankAccount
    {
        public int id { get; set; }
        /// <summary>
        /// When validated through DataAnnotations, name must be present and 1 to 52 characters
        /// long.
        /// </summary>
        [Required]
        [StringLength(52, MinimumLength = 1)]
        public string name { get; set; }
        public string iban { get; set; }
        public string accountNum { get; set; }
        public decimal creditLine { get; set; }
        public int accountFID { get; set; }
        public int bankFID { get; set; }
        public int bankAccountTypeFID { get; set; }
        public string accountCode { get; set; }
        public string bankCode { get; set; }
        public string currencyCode { get; set; }

        /// <summary>
        /// The keys start at -1, except bankAccountTypeFID, which starts at 1, so a new instance
        /// already points at type 1.
        /// </summary>
        public BankAccount()
        {
            id = -1;
            accountFID = -1;
            bankFID = -1;
            bankAccountTypeFID = 1;
        }
    }
}
