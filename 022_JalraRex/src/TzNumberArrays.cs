using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace JalraRex
{
    /// <summary>
    /// The numbers in use of a series (invoice numbers, document numbers of a number range, the
    /// numbers that tell apart clients of one name). Add gives out the wanted number, or the next
    /// free one when it is taken, and keeps it; TryAdd only tells which one that would be.
    /// </summary>
    public class TzNumberArray
    {
        private readonly SortedSet<int> numbers = new SortedSet<int>();

        public TzNumberArray() : this(1) { }

        /// <summary>A series whose next number is start.</summary>
        public TzNumberArray(int start)
        {
            CurrNum = start;
        }

        /// <summary>The next number the series gives out.</summary>
        public int CurrNum { get; set; }

        /// <summary>The highest number in use (0 for none).</summary>
        public int LastNum => numbers.Count == 0 ? 0 : numbers.Max;

        public int MaxNum => LastNum;

        public bool Contains(int number) => numbers.Contains(number);

        /// <summary>The number, or the first free one after it when it is in use.</summary>
        public int TryAdd(int number)
        {
            while (numbers.Contains(number))
                number++;
            return number;
        }

        /// <summary>Takes the number (the first free one after it when it is in use) and returns it; the next number moves past it.</summary>
        public int Add(int number)
        {
            number = TryAdd(number);
            numbers.Add(number);
            if (number >= CurrNum)
                CurrNum = number + 1;
            return number;
        }

        /// <summary>As Add; without takeNextFree a number in use is not taken and gives -1 (a duplicate).</summary>
        public int Add(int number, bool takeNextFree)
        {
            if (!takeNextFree && numbers.Contains(number))
                return -1;
            return Add(number);
        }
    }

    /// <summary>
    /// The document numbers of one number range: it starts at StartNum and ends before the start
    /// of the range that follows it (StopNum; int.MaxValue for the last one). IsUpdated marks a
    /// range whose next number must be stored again.
    /// </summary>
    public class TzTransactionNumberArray : TzNumberArray
    {
        public TzTransactionNumberArray(int numRangeID, int startNum, int nextNum, TzTransactionNumberArray previous) : base(Math.Max(startNum, nextNum))
        {
            NumRangeID = numRangeID;
            StartNum = startNum;
            if (previous != null)
                previous.StopNum = startNum - 1;
        }

        public int NumRangeID { get; }
        public int StartNum { get; }
        public int StopNum { get; private set; } = int.MaxValue;
        public bool IsUpdated { get; set; }
    }

    /// <summary>
    /// Free invoice numbers (texts) in use: Add keeps the wanted text, or, when it is taken, the
    /// text with its trailing number counted up until it is free ("RE-0099" gives "RE-0100").
    /// </summary>
    public class TzCharacterNumberArray
    {
        private static readonly Regex TrailingNumber = new Regex(@"(\d+)$");
        private readonly HashSet<string> numbers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The text added last (empty for none).</summary>
        public string LastNum { get; private set; } = string.Empty;

        public bool Contains(string number) => numbers.Contains(number ?? string.Empty);

        public string Add(string number)
        {
            number = number ?? string.Empty;
            while (numbers.Contains(number))
            {
                Match match = TrailingNumber.Match(number);
                if (!match.Success)
                {
                    number += "1";
                    continue;
                }
                string next = (long.Parse(match.Value) + 1).ToString().PadLeft(match.Value.Length, '0');
                number = number.Substring(0, match.Index) + next;
            }
            numbers.Add(number);
            LastNum = number;
            return number;
        }
    }
}
