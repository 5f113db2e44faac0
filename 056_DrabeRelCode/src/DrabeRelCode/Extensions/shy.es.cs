/*
 * Builds two groups of static read-only shycve values, each from text that shycxr.jhdhry returns
 * for a pair of numeric arguments. In DerivedIdentifiers the values form a tree. Root stands
 * alone, and every other value is its parent's ToString() text followed by its own piece, so
 * parents must be assigned before their children. StandaloneIdentifiers holds independent values
 * with no parent. Both classes fill their fields once, in static constructors that the runtime
 * runs before first use, and neither class can be instantiated directly.
 */
namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Holds the tree-shaped values; it is sealed and has a private constructor, so only its static
	/// fields are reachable.
	/// </summary>
	sealed class DerivedIdentifiers
	{
		/// <summary>
		/// Top of the tree; its text is the prefix of every other field in this class.
		/// </summary>
		public static readonly shycve Root;

		public static readonly shycve RootChild1;

		public static readonly shycve RootChild2;

		public static readonly shycve RootChild3;

		public static readonly shycve RootChild4;

		/// <summary>
		/// Child of Root and parent of BranchChild1 through BranchChild21, so its text begins each
		/// of theirs.
		/// </summary>
		public static readonly shycve Branch;

		public static readonly shycve BranchChild1;

		public static readonly shycve BranchChild2;

		public static readonly shycve BranchChild3;

		public static readonly shycve BranchChild4;

		public static readonly shycve BranchChild5;

		public static readonly shycve BranchChild6;

		public static readonly shycve BranchChild7;

		public static readonly shycve BranchChild8;

		public static readonly shycve BranchChild9;

		public static readonly shycve BranchChild10;

		public static readonly shycve BranchChild11;

		public static readonly shycve BranchChild12;

		public static readonly shycve BranchChild13;

		public static readonly shycve BranchChild14;

		public static readonly shycve BranchChild15;

		public static readonly shycve BranchChild16;

		public static readonly shycve BranchChild17;

		public static readonly shycve BranchChild18;

		public static readonly shycve BranchChild19;

		public static readonly shycve BranchChild20;

		public static readonly shycve BranchChild21;

		/// <summary>
		/// Second child of Root with its own set of children; its piece comes from the same
		/// argument pair that BranchChild3 uses.
		/// </summary>
		public static readonly shycve SecondBranch;

		public static readonly shycve SecondBranchChild1;

		public static readonly shycve SecondBranchChild2;

		public static readonly shycve SecondBranchChild3;

		public static readonly shycve SecondBranchChild4;

		/// <summary>
		/// Blocks instantiation, since the class is used only through its static fields.
		/// </summary>
		private DerivedIdentifiers()
		{
		}

		/// <summary>
		/// Runs once, before the first access to any field of this class, and its assignment order
		/// is the dependency order. If a child's line were moved above its parent's, the parent
		/// would still be null, and the conditional would give null. C# string concatenation treats
		/// that null as empty, so the child would keep only its own piece with no prefix. If any
		/// call here throws, the runtime raises TypeInitializationException, and every later use of
		/// the class fails.
		/// </summary>
		static DerivedIdentifiers()
		{
			// Root has no parent, so its text is only the piece from jhdhry.
			Root = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 61367), shyhmb.dpdmfl(2391)));
			// Each RootChild value is Root's text followed by one more piece; RootChild1 through
			// RootChild4 differ only in their argument pair.
			RootChild1 = new shycve((Root != null ? Root.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 61195), shyhmb.dpdmfl(2392)));
			RootChild2 = new shycve((Root != null ? Root.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 57946), shyhmb.dpdmfl(2393)));
			RootChild3 = new shycve((Root != null ? Root.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 63110), shyhmb.dpdmfl(2394)));
			RootChild4 = new shycve((Root != null ? Root.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 61669), shyhmb.dpdmfl(1658)));
			Branch = new shycve((Root != null ? Root.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 58036), shyhmb.dpdmfl(2395)));
			// BranchChild1 reuses the exact argument pair Branch was built with, so its text is
			// Branch's text followed by a piece from the same call arguments.
			BranchChild1 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 58036), shyhmb.dpdmfl(2395)));
			BranchChild2 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 60575), shyhmb.dpdmfl(2099)));
			BranchChild3 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 62599), shyhmb.dpdmfl(1974)));
			BranchChild4 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 60987), shyhmb.dpdmfl(2396)));
			BranchChild5 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 59047), shyhmb.dpdmfl(2397)));
			BranchChild6 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 58554), shyhmb.dpdmfl(2122)));
			BranchChild7 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 58739), shyhmb.dpdmfl(1765)));
			BranchChild8 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 57764), shyhmb.dpdmfl(2398)));
			BranchChild9 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 62334), shyhmb.dpdmfl(2399)));
			BranchChild10 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 61459), shyhmb.dpdmfl(2400)));
			BranchChild11 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 60917), shyhmb.dpdmfl(2401)));
			BranchChild12 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 62553), shyhmb.dpdmfl(2402)));
			BranchChild13 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 60961), shyhmb.dpdmfl(2403)));
			BranchChild14 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 61373), shyhmb.dpdmfl(2404)));
			BranchChild15 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 63299), shyhmb.dpdmfl(1476)));
			BranchChild16 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 61917), shyhmb.dpdmfl(2405)));
			BranchChild17 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 63361), shyhmb.dpdmfl(1266)));
			BranchChild18 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 61050), shyhmb.dpdmfl(2406)));
			BranchChild19 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 61128), shyhmb.dpdmfl(1128)));
			BranchChild20 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 61246), shyhmb.dpdmfl(2407)));
			BranchChild21 = new shycve((Branch != null ? Branch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 62590), shyhmb.dpdmfl(2408)));
			// Example of shared pieces: SecondBranch is Root's text plus the piece from (62599,
			// 1974), the same arguments that BranchChild3 appends to Branch's text.
			SecondBranch = new shycve((Root != null ? Root.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 62599), shyhmb.dpdmfl(1974)));
			// SecondBranchChild1 through SecondBranchChild4 reuse, in order, the argument pairs of
			// BranchChild1 through BranchChild4, so they differ from those fields only in their
			// prefix: SecondBranch's text instead of Branch's.
			SecondBranchChild1 = new shycve((SecondBranch != null ? SecondBranch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 58036), shyhmb.dpdmfl(2395)));
			SecondBranchChild2 = new shycve((SecondBranch != null ? SecondBranch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 60575), shyhmb.dpdmfl(2099)));
			SecondBranchChild3 = new shycve((SecondBranch != null ? SecondBranch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 62599), shyhmb.dpdmfl(1974)));
			SecondBranchChild4 = new shycve((SecondBranch != null ? SecondBranch.ToString() : null) + shycxr.jhdhry(shyhme.dpdmfv("", 60987), shyhmb.dpdmfl(2396)));
		}
	}

	/// <summary>
	/// Holds flat values with no prefix; it is abstract with a protected constructor, so it cannot
	/// be created directly, but a subclass can derive from it.
	/// </summary>
	abstract class StandaloneIdentifiers
	{
		public static readonly shycve Identifier1;

		public static readonly shycve Identifier2;

		public static readonly shycve Identifier3;

		public static readonly shycve Identifier4;

		public static readonly shycve Identifier5;

		public static readonly shycve Identifier6;

		public static readonly shycve Identifier7;

		public static readonly shycve Identifier8;

		public static readonly shycve Identifier9;

		public static readonly shycve Identifier10;

		public static readonly shycve Identifier11;

		public static readonly shycve Identifier12;

		public static readonly shycve Identifier13;

		public static readonly shycve Identifier14;

		public static readonly shycve Identifier15;

		public static readonly shycve Identifier16;

		public static readonly shycve Identifier17;

		public static readonly shycve Identifier18;

		public static readonly shycve Identifier19;

		public static readonly shycve Identifier20;

		public static readonly shycve Identifier21;

		protected StandaloneIdentifiers()
		{
		}

		/// <summary>
		/// Each field is built only from its own argument pair, so, unlike in DerivedIdentifiers,
		/// the assignment order here carries no dependency and need not follow the field numbers. A
		/// throw in any call still leaves the class unusable through TypeInitializationException.
		/// </summary>
		static StandaloneIdentifiers()
		{
			Identifier1 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 61221), shyhmb.dpdmfl(2409)));
			Identifier17 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 62403), shyhmb.dpdmfl(1294)));
			Identifier2 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 58114), shyhmb.dpdmfl(2410)));
			Identifier13 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 59667), shyhmb.dpdmfl(2411)));
			Identifier8 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 60265), shyhmb.dpdmfl(2412)));
			// Identifier20 is built from the same argument pair (59560, 2413) as Identifier18.
			Identifier20 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 59560), shyhmb.dpdmfl(2413)));
			Identifier7 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 58772), shyhmb.dpdmfl(698)));
			Identifier6 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 61056), shyhmb.dpdmfl(2414)));
			Identifier16 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 58409), shyhmb.dpdmfl(2415)));
			Identifier11 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 62008), shyhmb.dpdmfl(1262)));
			Identifier9 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 61635), shyhmb.dpdmfl(2416)));
			Identifier4 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 60130), shyhmb.dpdmfl(2417)));
			Identifier14 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 59553), shyhmb.dpdmfl(2418)));
			// Identifier21 is built from the same argument pair (57622, 2419) as Identifier19.
			Identifier21 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 57622), shyhmb.dpdmfl(2419)));
			Identifier12 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 63314), shyhmb.dpdmfl(2420)));
			Identifier10 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 62517), shyhmb.dpdmfl(2421)));
			Identifier5 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 59827), shyhmb.dpdmfl(501)));
			Identifier3 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 60629), shyhmb.dpdmfl(2422)));
			Identifier19 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 57622), shyhmb.dpdmfl(2419)));
			Identifier15 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 59675), shyhmb.dpdmfl(431)));
			Identifier18 = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 59560), shyhmb.dpdmfl(2413)));
		}
	}
}
