/*
 * Plain data holder for a budget's id, name and comment; id starts at -1.
 */
namespace NorteNix.Models
{
    public class Budget
    {
        public int id { get; set; }
        public string name { get; set; }
        public string comment { get; set; }

        public Budget()
        {
            id = -1;
        }
    }
}
