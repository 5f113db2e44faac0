namespace DrabeRelCode.Extensions
{
	internal abstract class KeyNameBase
	{
		public static readonly NamePath First;

		public static readonly NamePath Second;

		public static readonly NamePath Third;

		public static readonly NamePath Fourth;

		public static readonly NamePath Fifth;

		protected KeyNameBase()
		{
		}
	}
}
