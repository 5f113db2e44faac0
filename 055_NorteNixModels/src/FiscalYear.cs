/*
 * Plain data holder for a fiscal year: a name, two date ranges (dateFrom to dateUntil and
 * docDateFrom to docDateUntil), a closed flag, and an id that starts at -1.
 */
namespace NorteNix.Models
{
    using System;
    
    public class FiscalYear
    {
        public int id { get; set; }
        public string name { get; set; }
        public DateTime dateFrom { get; set; }
        public DateTime dateUntil { get; set; }
        public DateTime docDateFrom { get; set; }
        public DateTime docDateUntil { get; set; }
        public bool closed { get; set; }

        public FiscalYear()
        {
            id = -1;
        }
    }
}
