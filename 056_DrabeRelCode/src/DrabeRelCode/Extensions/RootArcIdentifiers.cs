/*
 * Builds one root wcrktv and four branches from it when the type is first used, and exposes them
 * as fixed shared values.
 */
using System.Runtime.CompilerServices;
using EngineCryptIceFlowBar;
namespace DrabeRelCode.Extensions
{
	internal abstract class RootArcIdentifiers
	{
		public static readonly wcrktv Root;
		public static readonly wcrktv Branch1;
		public static readonly wcrktv Branch2;
		public static readonly wcrktv Branch3;
		public static readonly wcrktv Branch4;
		protected RootArcIdentifiers()
		{
		}
		static RootArcIdentifiers()
		{
			Root = new wcrktv(wcrmyh.sqfrgm("", 58113));
			// Root must be set first, because each branch calls pqtyqd on it; reordering these
			// lines would call pqtyqd on a null reference.
			Branch1 = Root.pqtyqd(wcrmyh.sqfrgm("", 61479));
			Branch2 = Root.pqtyqd(wcrmyh.sqfrgm("", 62357));
			Branch3 = Root.pqtyqd(wcrmyh.sqfrgm("", 61315));
			Branch4 = Root.pqtyqd(wcrmyh.sqfrgm("", 57736));
		}
	}
}
