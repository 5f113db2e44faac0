/*
 * Holds three strings and one integer, with no logic or checks.
 */
namespace Iron.BarCode.Extensions
{
    internal class aieutz
    {
        public string rkenfs { get; set; }

        public string rkenft { get; set; }

        public int rkenfu { get; set; }

        public string rkenfv { get; set; }
    }
}
