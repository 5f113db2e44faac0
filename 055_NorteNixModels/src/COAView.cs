/*
 * Plain data holder for an id, a name and a coaFID; both ids start at -1.
 */
namespace NorteNix.Models
{
    public class COAView
    {
        public int id { get; set; }
        public string name { get; set; }
        public int coaFID { get; set; }

        public COAView()
        {
            id = -1;
            coaFID = -1;
        }
    }
}
