namespace DrabeRelCode.Extensions
{
	internal sealed class SecondaryKeyNames
	{
		public static readonly NamePath Root;

		public static readonly NamePath First;

		public static readonly NamePath Second;

		private SecondaryKeyNames()
		{
		}

		static SecondaryKeyNames()
		{
			Root = new NamePath(StringTable.Get("", 59898));
			First = new NamePath(string.Concat(Root, StringTable.Get("", 62996)));
			Second = new NamePath(string.Concat(Root, StringTable.Get("", 62584)));
		}
	}
}
