namespace DrabeRelCode.Extensions
{
	internal sealed class PrimaryKeyNames
	{
		public static readonly NamePath Root;

		public static readonly NamePath First;

		public static readonly NamePath Second;

		public static readonly NamePath Third;

		public static readonly NamePath FirstChild;

		public static readonly NamePath ThirdChild;

		public static readonly NamePath SecondChild;

		private PrimaryKeyNames()
		{
		}

		static PrimaryKeyNames()
		{
			Root = new NamePath(StringTable.Get("", 63627));
			First = new NamePath(string.Concat(Root, StringTable.Get("", 59448)));
			Second = new NamePath(string.Concat(Root, StringTable.Get("", 58715)));
			Third = new NamePath(string.Concat(Root, StringTable.Get("", 57458)));
			FirstChild = new NamePath(string.Concat(First, StringTable.Get("", 58715)));
			ThirdChild = new NamePath(string.Concat(Third, StringTable.Get("", 58715)));
			SecondChild = new NamePath(string.Concat(Second, StringTable.Get("", 58715)));
		}
	}
}
