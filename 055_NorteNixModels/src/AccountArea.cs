/*
 * Plain data holder pairing an id and name with one boolean flag.
 */
namespace NorteNix.Models
{
    public class AccountArea
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool balanceOrNominal { get; set; }
    }
}
