/*
 * Value type holding a from date, an until date and a number, copied on each assignment. ToString
 * prints all three on one line.
 */
namespace NorteNix.Models
{
    using System;
    
    public struct Period
    {
        public DateTime dateFrom { get; set; }
        public DateTime dateUntil { get; set; }
        public int number { get; set; }

        public override string ToString()
        {
            return $"DateFrom: {dateFrom}, DateUntil: {dateUntil}, Number: {number}";
        }
    }
}
