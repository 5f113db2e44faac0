/*
 * Plain data holder for a bank's code, name, address fields, swift and country; id starts at -1.
 */
namespace NorteNix.Models
{
    using System.ComponentModel.DataAnnotations;
    
    public class Bank
    {
        public int id { get; set; }
        /// <summary>
        /// DataAnnotations validation requires a code of 1 to 12 characters. The other fields carry
        /// no attributes.
        /// </summary>
        [Required]
        [StringLength(12, MinimumLength = 1)]
        public string code { get; set; }
        public string name { get; set; }
        public string address { get; set; }
        public string bankPC { get; set; }
        public string city { get; set; }
        public string postAddress { get; set; }
        public string swift { get; set; }
        public string zipCode { get; set; }
        public string countryCode { get; set; }
        public int countryFID { get; set; }

        public Bank()
        {
            id = -1;
        }
    }
}
