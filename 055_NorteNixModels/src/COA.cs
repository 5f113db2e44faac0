/*
 * Plain data holder for an id, name and isMaster flag; id starts at -1.
 */
namespace NorteNix.Models
{
    public class COA
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool isMaster { get; set; }

        public COA()
        {
            id = -1;
        }
    }
}
