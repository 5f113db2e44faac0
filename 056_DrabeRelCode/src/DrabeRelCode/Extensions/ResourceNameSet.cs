/*
 * Holds four shared ResourceName values that the static constructor builds once, each from a
 * StringStore entry passed to StringCipher.Decrypt with its own KeyTable value; callers read them
 * only after type initialization.
 */
namespace DrabeRelCode.Extensions
{
  internal abstract class ResourceNameSet
	{

    #region

    public static readonly ResourceName Name1;
		public static readonly ResourceName Name2;
		public static readonly ResourceName Name3;
		public static readonly ResourceName Name4;

    #endregion

    static ResourceNameSet()
    {
      Name1 = new ResourceName(StringCipher.Decrypt(StringStore.Get("", 63299), KeyTable.Get(2379)));
      Name2 = new ResourceName(StringCipher.Decrypt(StringStore.Get("", 61136), KeyTable.Get(2380)));
      Name3 = new ResourceName(StringCipher.Decrypt(StringStore.Get("", 62696), KeyTable.Get(2381)));
      Name4 = new ResourceName(StringCipher.Decrypt(StringStore.Get("", 60197), KeyTable.Get(1675)));
    }
  }
}
