/*
 * Plain data holder for a file name, a modify date and a string id.
 */
namespace NorteNix.Models
{
    using System;
    
    public class Document
    {
        public string fileName { get; set; }
        public DateTime modifyDate { get; set; }
        public string id { get; set; }
    }
}
