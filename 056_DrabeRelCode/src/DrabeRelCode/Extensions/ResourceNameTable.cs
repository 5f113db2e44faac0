/*
 * Builds a fixed table of ResourceName values once, when the type is first initialized. Root comes
 * from one deciphered string, and each of Key01 through Key31 is Root's text followed by its own
 * deciphered suffix, so every key shares Root as a prefix. Each string is fetched from StringStore
 * and passed with a KeyTable entry to StringCipher.Decrypt. PrimaryKey and SecondaryKey are not
 * built here but copied from KnownResourceNames. The static constructor must assign Root before
 * any key, since the keys read it.
 */
namespace DrabeRelCode.Extensions
{
  /// <summary>
  /// Abstract with only static members, so it is never instantiated and its names are read through
  /// the type itself.
  /// </summary>
  internal abstract class ResourceNameTable
  {

    /// <summary>
    /// Common prefix for Key01 through Key31; changing its source string changes the text of all
    /// thirty-one keys.
    /// </summary>
    public static readonly ResourceName Root;

    /// <summary>
    /// Key01 to Key31 are readonly and set only in the static constructor, so they stay fixed for
    /// the life of the process once initialization finishes.
    /// </summary>
    public static readonly ResourceName Key01;

    public static readonly ResourceName Key02;

    public static readonly ResourceName Key03;

    public static readonly ResourceName Key04;
    public static readonly ResourceName Key05;
    public static readonly ResourceName Key06;
    public static readonly ResourceName Key07;
    public static readonly ResourceName Key08;
    public static readonly ResourceName Key09;
    public static readonly ResourceName Key10;
    public static readonly ResourceName Key11;
    public static readonly ResourceName Key12;
    public static readonly ResourceName Key13;
    public static readonly ResourceName Key14;
    public static readonly ResourceName Key15;
    public static readonly ResourceName Key16;
    public static readonly ResourceName Key17;
    public static readonly ResourceName Key18;
    public static readonly ResourceName Key19;
    public static readonly ResourceName Key20;
    public static readonly ResourceName Key21;
    public static readonly ResourceName Key22;
    public static readonly ResourceName Key23;
    public static readonly ResourceName Key24;
    public static readonly ResourceName Key25;
    public static readonly ResourceName Key26;
    public static readonly ResourceName Key27;
    public static readonly ResourceName Key28;
    public static readonly ResourceName Key29;
    public static readonly ResourceName Key30;
    public static readonly ResourceName Key31;

    /// <summary>
    /// These two hold whatever KnownResourceNames.Primary and Secondary contain when this type
    /// initializes, rather than values derived from Root.
    /// </summary>
    public static readonly ResourceName PrimaryKey;
    public static readonly ResourceName SecondaryKey;

    /// <summary>
    /// Runs once, on first use of the type, executing the assignments top to bottom.
    /// </summary>
    static ResourceNameTable()
    {
      // Root's own text has no prefix; it comes straight from one StringStore entry and its
      // KeyTable value.
      Root = new ResourceName(StringCipher.Decrypt(StringStore.Get("Culture", 63175), KeyTable.Get(1147)));

      // Root was assigned on the line above, so Root?.ToString() yields its text; if Root were
      // null the null-conditional would give null, which string concatenation treats as empty,
      // leaving the key as its suffix alone. For example, a Root text R and a suffix S give the
      // name R followed by S.
      Key01 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 61140), KeyTable.Get(2354)));
      Key02 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 59923), KeyTable.Get(1546)));
      Key03 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 63349), KeyTable.Get(2355)));
      Key04 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 62018), KeyTable.Get(2356)));
      Key05 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 59750), KeyTable.Get(2357)));
      // The first argument to StringStore.Get differs across these lines, but every key still
      // follows the same Root-plus-suffix pattern regardless of it.
      Key06 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Miscellaneous", 61302), KeyTable.Get(2358)));
      Key07 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 62742), KeyTable.Get(2359)));
      Key08 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 61513), KeyTable.Get(2360)));
      Key09 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 59643), KeyTable.Get(2361)));
      Key10 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 62977), KeyTable.Get(1174)));
      Key11 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("PaymentTypes", 62611), KeyTable.Get(2362)));
      Key12 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("PaymentTypes", 63735), KeyTable.Get(2363)));
      Key13 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 61731), KeyTable.Get(2364)));
      Key14 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 59937), KeyTable.Get(2365)));
      Key15 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 58829), KeyTable.Get(2366)));
      Key16 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 61008), KeyTable.Get(1463)));
      Key17 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Relationship", 60758), KeyTable.Get(2162)));
      Key18 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 58691), KeyTable.Get(2367)));
      Key19 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 58703), KeyTable.Get(2368)));
      Key20 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 60380), KeyTable.Get(1173)));
      Key21 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 63310), KeyTable.Get(2369)));
      Key22 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 60208), KeyTable.Get(2370)));
      Key23 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 57970), KeyTable.Get(2371)));
      Key24 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 60424), KeyTable.Get(2372)));
      Key25 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("PaymentTypes", 60590), KeyTable.Get(2373)));
      Key26 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 58575), KeyTable.Get(2374)));
      Key27 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 58031), KeyTable.Get(2375)));
      Key28 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 63411), KeyTable.Get(2376)));
      Key29 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 60515), KeyTable.Get(2377)));
      Key30 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Culture", 63463), KeyTable.Get(693)));
      Key31 = new ResourceName(Root?.ToString() + StringCipher.Decrypt(StringStore.Get("Code", 58458), KeyTable.Get(2378)));

      // Assigned last and independent of Root; reading KnownResourceNames here runs that type's
      // initialization first if it has not yet happened.
      PrimaryKey = KnownResourceNames.Primary;
      SecondaryKey = KnownResourceNames.Secondary;
    }
  }
}
