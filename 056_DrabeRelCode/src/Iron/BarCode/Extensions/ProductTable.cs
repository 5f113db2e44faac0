/*
 * Holds two static lookups keyed by the same ten mkoutv.njytvz calls. productNumbers maps each key
 * to four integers, and productLabels maps each key to a second text. Both are exposed through
 * settable properties, so assigning ProductNumbers or ProductLabels replaces the whole table for
 * every later reader.
 */
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{

  internal static class ProductTable
  {
    /// <summary>
    /// Each entry holds exactly four integers, kept in the order written.
    /// </summary>
    private static Dictionary<string, int[]> productNumbers = new Dictionary<string, int[]>()
    {
      {
        mkoutv.njytvz(25804),
        new int[4]{ 74, 5131, 4, 53 }
      },
      {
        mkoutv.njytvz(25816),
        new int[4]{ 221, 975, 71, 37 }
      },
      {
        mkoutv.njytvz(25809),
        new int[4]{ 157, 1273, 2, 87 }
      },
      {
        mkoutv.njytvz(25833),
        new int[4]{ 226, 1026, 7, 91 }
      },
      {
        mkoutv.njytvz(25824),
        new int[4]{ 172, 2173, 1, 92 }
      },
      {
        mkoutv.njytvz(25848),
        new int[4]{ 257, 4513, 5, 131 }
      },
      {
        mkoutv.njytvz(25846),
        new int[4]{ 211, 755, 81, 55 }
      },
      {
        mkoutv.njytvz(25735),
        new int[4]{ 123, 2137, 3, 76 }
      },
      {
        mkoutv.njytvz(25752),
        new int[4]{ 532, 633, 42, 12 }
      },
      {
        mkoutv.njytvz(25744),
        new int[4]{ 54, 523, 221, 2 }
      }
    };
    /// <summary>
    /// Uses the same ten keys as productNumbers, so a key found in one table is also in the other
    /// unless a setter replaces either table.
    /// </summary>
    private static Dictionary<string, string> productLabels = new Dictionary<string, string>()
    {
      {
        mkoutv.njytvz(25804),
        mkoutv.njytvz(25774)
      },
      {
        mkoutv.njytvz(25816),
        mkoutv.njytvz(25726)
      },
      {
        mkoutv.njytvz(25809),
        mkoutv.njytvz(31694)
      },
      {
        mkoutv.njytvz(25833),
        mkoutv.njytvz(31646)
      },
      {
        mkoutv.njytvz(25824),
        mkoutv.njytvz(31605)
      },
      {
        mkoutv.njytvz(25848),
        mkoutv.njytvz(31429)
      },
      {
        mkoutv.njytvz(25846),
        mkoutv.njytvz(31420)
      },
      {
        mkoutv.njytvz(25735),
        mkoutv.njytvz(31244)
      },
      {
        mkoutv.njytvz(25752),
        mkoutv.njytvz(31196)
      },
      {
        mkoutv.njytvz(25744),
        mkoutv.njytvz(31148)
      }
    };

    /// <summary>
    /// The setter swaps in a new dictionary without checking its keys against ProductLabels.
    /// </summary>
    public static Dictionary<string, int[]> ProductNumbers
    {
      get => ProductTable.productNumbers;
      set => ProductTable.productNumbers = value;
    }

    public static Dictionary<string, string> ProductLabels
    {
      get => ProductTable.productLabels;
      set => ProductTable.productLabels = value;
    }
  }
}
