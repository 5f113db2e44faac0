/*
 * Holds a mutable bundle of integer fields, one flag and one wcrivy reference: eight private
 * values are exposed through get/set properties and the rest are internal fields that callers read
 * and write directly. cshikx overwrites one instance with another's values, and cshiky builds an
 * array filled with new instances. No member here checks or relates the values to one another.
 */
using System;
namespace DrabeRelCode.Extensions
{
#pragma warning disable
  internal sealed class wcrivx
  {
    /// <summary>
    /// storedValue0 through storedValue7 are reachable from outside only through the properties
    /// fwkiht through fwkiia, each a plain get/set with no validation.
    /// </summary>
    private int storedValue0;
    private int storedValue1;
    private int storedValue2;
    private int storedValue3;
    private int storedValue4;
    private int storedValue5;
    private int storedValue6;
    private int storedValue7;
    internal int kbkfsw;
    internal int kbkfsx;
    internal int kbkfsy;
    internal int kbkfsz;
    internal int kbkfta;
    internal bool kbkftb;
    internal int kbkftc;
    internal int kbkftd;
    internal int kbkfte;
    internal int kbkftf;
    internal int kbkftg;
    internal int kbkfth;
    internal wcrivy kbkfti;
    
    internal wcrivx()
    {
    }

    /// <summary>
    /// Copies every field of other into this instance field by field; because kbkfti is a
    /// reference, both instances then share the same wcrivy object. A null other throws
    /// NullReferenceException on the first read.
    /// </summary>
    internal void cshikx(wcrivx other)
    {
      this.storedValue0 = other.storedValue0;
      this.storedValue1 = other.storedValue1;
      this.storedValue2 = other.storedValue2;
      this.storedValue3 = other.storedValue3;
      this.storedValue4 = other.storedValue4;
      this.storedValue5 = other.storedValue5;
      this.storedValue6 = other.storedValue6;
      this.storedValue7 = other.storedValue7;
      this.kbkfsw = other.kbkfsw;
      this.kbkfsx = other.kbkfsx;
      this.kbkfsy = other.kbkfsy;
      this.kbkfsz = other.kbkfsz;
      this.kbkfta = other.kbkfta;
      this.kbkftb = other.kbkftb;
      this.kbkftc = other.kbkftc;
      this.kbkftd = other.kbkftd;
      this.kbkfte = other.kbkfte;
      this.kbkftf = other.kbkftf;
      this.kbkftg = other.kbkftg;
      this.kbkfth = other.kbkfth;
      this.kbkfti = other.kbkfti;
    }

    public int fwkiht
    {
      get
      {
        return this.storedValue0;
      }
      set
      {
        this.storedValue0 = value;
      }
    }

    public int fwkihu
    {
      get
      {
        return this.storedValue1;
      }
      set
      {
        this.storedValue1 = value;
      }
    }

    public int fwkihv
    {
      get
      {
        return this.storedValue2;
      }
      set
      {
        this.storedValue2 = value;
      }
    }

    public int fwkihw
    {
      get
      {
        return this.storedValue3;
      }
      set
      {
        this.storedValue3 = value;
      }
    }

    public int fwkihx
    {
      get
      {
        return this.storedValue4;
      }
      set
      {
        this.storedValue4 = value;
      }
    }

    public int fwkihy
    {
      get
      {
        return this.storedValue5;
      }
      set
      {
        this.storedValue5 = value;
      }
    }

    public int fwkihz
    {
      get
      {
        return this.storedValue6;
      }
      set
      {
        this.storedValue6 = value;
      }
    }

    public int fwkiia
    {
      get
      {
        return this.storedValue7;
      }
      set
      {
        this.storedValue7 = value;
      }
    }

    /// <summary>
    /// Read-only view of kbkfsz; changing it requires writing the internal field directly.
    /// </summary>
    public int fwkiib
    {
      get
      {
        return this.kbkfsz;
      }
    }

    /// <summary>
    /// Allocates count slots and creates an instance only in the slots the loop visits, whose start
    /// and stride come from wcrmye.sqfrgc; any slot it skips stays null.
    /// </summary>
    internal static wcrivx[] cshiky(int count)
    {
      // Counts below the loop's start value are rejected before anything is allocated.
      if (count < wcrmye.sqfrgc(3))
        throw new ArgumentOutOfRangeException(wcrmyh.sqfrgm("", 62138));
      wcrivx[] items = new wcrivx[count];
      for (int index = wcrmye.sqfrgc(3); index < items.Length; index += wcrmye.sqfrgc(2))
        items[index] = new wcrivx();
      return items;
    }
  }
}
