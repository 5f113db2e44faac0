/*
 * Builds a fixed table of shared, read-only wcrisi values once, when the type is first
 * initialized. Each value is made from two lookups combined by wcriuv.qibeqg. Root values use one
 * such pair alone, while dependent values take an earlier field, add a pair's result to it with
 * the + operator and then wrap the sum, forming parent–child chains up to three levels deep
 * (GroupB, GroupBChild, GroupBChildItem1). Nothing here changes the fields after initialization.
 */
namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// The class is abstract and holds only static members, so it cannot be instantiated and serves
	/// purely as a static container; internal keeps the fields within the assembly.
	/// </summary>
	internal abstract class EncodedNames
	{
		/// <summary>
		/// Every field has one shape: wcrmyh.sqfrgm gets string.Empty and a number, wcrmye.sqfrgc
		/// gets a second number, wcriuv.qibeqg combines both results, and that value goes to the
		/// wcrisi constructor. Changing either number changes this field and any field built from
		/// it.
		/// </summary>
		public static readonly wcrisi Name01 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 61126), wcrmye.sqfrgc(1870)));
		public static readonly wcrisi Name02 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60999), wcrmye.sqfrgc(1874)));
		public static readonly wcrisi Name03 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 63328), wcrmye.sqfrgc(1875)));
		public static readonly wcrisi Name04 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 59283), wcrmye.sqfrgc(1873)));
		public static readonly wcrisi Name05 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 59834), wcrmye.sqfrgc(346)));
		public static readonly wcrisi Name06 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 59574), wcrmye.sqfrgc(1511)));
		public static readonly wcrisi Name07 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62010), wcrmye.sqfrgc(1872)));
		/// <summary>
		/// GroupA is a parent: the four GroupAItem fields read it during their own initialization,
		/// so editing its arguments changes all of them too.
		/// </summary>
		public static readonly wcrisi GroupA = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 63037), wcrmye.sqfrgc(1871)));
		/// <summary>
		/// Static field initializers run in declaration order, so GroupA must stay declared above
		/// this line; if it were moved below, it would still hold its default value when read here.
		/// </summary>
		public static readonly wcrisi GroupAItem1 = new wcrisi(GroupA + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62416), wcrmye.sqfrgc(1876)));
		public static readonly wcrisi GroupAItem2 = new wcrisi(GroupA + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1877)));
		public static readonly wcrisi GroupAItem3 = new wcrisi(GroupA + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1878)));
		public static readonly wcrisi GroupAItem4 = new wcrisi(GroupA + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 61849), wcrmye.sqfrgc(1879)));
		/// <summary>
		/// GroupB is the root of a two-level chain: GroupBChild and GroupBSecondChild derive from
		/// it, and their items derive from them.
		/// </summary>
		public static readonly wcrisi GroupB = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 59019), wcrmye.sqfrgc(1880)));
		/// <summary>
		/// GroupBChild must come after GroupB for the same ordering reason, and it is the parent of
		/// the twenty GroupBChildItem fields below.
		/// </summary>
		public static readonly wcrisi GroupBChild = new wcrisi(GroupB + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60916), wcrmye.sqfrgc(1881)));
		/// <summary>
		/// The pair (62416, 1876) here matches GroupAItem1's, so the two fields differ only by the
		/// parent value in front. The lower-numbered items of several groups reuse the same pairs
		/// in the same order.
		/// </summary>
		public static readonly wcrisi GroupBChildItem1 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62416), wcrmye.sqfrgc(1876)));
		/// <summary>
		/// Items 2 and 3 pass the same first number, 62317, but different second numbers, 1877 and
		/// 1878, so only the second lookup tells them apart.
		/// </summary>
		public static readonly wcrisi GroupBChildItem2 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1877)));
		public static readonly wcrisi GroupBChildItem3 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1878)));
		public static readonly wcrisi GroupBChildItem4 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 61849), wcrmye.sqfrgc(1879)));
		public static readonly wcrisi GroupBChildItem5 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 58421), wcrmye.sqfrgc(1882)));
		public static readonly wcrisi GroupBChildItem6 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60724), wcrmye.sqfrgc(1883)));
		public static readonly wcrisi GroupBChildItem7 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60653), wcrmye.sqfrgc(1884)));
		public static readonly wcrisi GroupBChildItem8 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 63308), wcrmye.sqfrgc(1885)));
		public static readonly wcrisi GroupBChildItem9 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 63550), wcrmye.sqfrgc(1886)));
		public static readonly wcrisi GroupBChildItem10 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 61649), wcrmye.sqfrgc(1887)));
		public static readonly wcrisi GroupBChildItem11 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62420), wcrmye.sqfrgc(1008)));
		public static readonly wcrisi GroupBChildItem12 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 63212), wcrmye.sqfrgc(1888)));
		public static readonly wcrisi GroupBChildItem13 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 58085), wcrmye.sqfrgc(1889)));
		public static readonly wcrisi GroupBChildItem14 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 58640), wcrmye.sqfrgc(1890)));
		public static readonly wcrisi GroupBChildItem15 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 59978), wcrmye.sqfrgc(1891)));
		public static readonly wcrisi GroupBChildItem16 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 61029), wcrmye.sqfrgc(1892)));
		public static readonly wcrisi GroupBChildItem17 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60373), wcrmye.sqfrgc(1893)));
		public static readonly wcrisi GroupBChildItem18 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 59380), wcrmye.sqfrgc(1894)));
		public static readonly wcrisi GroupBChildItem19 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60058), wcrmye.sqfrgc(1895)));
		public static readonly wcrisi GroupBChildItem20 = new wcrisi(GroupBChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 63582), wcrmye.sqfrgc(1896)));
		/// <summary>
		/// GroupBSecondChild is a second branch under GroupB, built with the same pair as
		/// GroupBChildItem1. It is then the parent of seven items that repeat the first seven
		/// GroupBChild item pairs.
		/// </summary>
		public static readonly wcrisi GroupBSecondChild = new wcrisi(GroupB + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62416), wcrmye.sqfrgc(1876)));
		/// <summary>
		/// Because GroupBSecondChild already includes the (62416, 1876) pair, this item adds that
		/// pair's result a second time after the GroupB prefix.
		/// </summary>
		public static readonly wcrisi GroupBSecondChildItem1 = new wcrisi(GroupBSecondChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62416), wcrmye.sqfrgc(1876)));
		public static readonly wcrisi GroupBSecondChildItem2 = new wcrisi(GroupBSecondChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1877)));
		public static readonly wcrisi GroupBSecondChildItem3 = new wcrisi(GroupBSecondChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1878)));
		public static readonly wcrisi GroupBSecondChildItem4 = new wcrisi(GroupBSecondChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 61849), wcrmye.sqfrgc(1879)));
		public static readonly wcrisi GroupBSecondChildItem5 = new wcrisi(GroupBSecondChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 58421), wcrmye.sqfrgc(1882)));
		public static readonly wcrisi GroupBSecondChildItem6 = new wcrisi(GroupBSecondChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60724), wcrmye.sqfrgc(1883)));
		public static readonly wcrisi GroupBSecondChildItem7 = new wcrisi(GroupBSecondChild + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60653), wcrmye.sqfrgc(1884)));
		/// <summary>
		/// Name08 and Name09 are standalone roots that no other field in this class reads, so their
		/// position affects only their own values.
		/// </summary>
		public static readonly wcrisi Name08 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 59369), wcrmye.sqfrgc(1898)));
		public static readonly wcrisi Name09 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60348), wcrmye.sqfrgc(1897)));
		/// <summary>
		/// GroupC has three children. Its first child starts from the (62317, 1877) pair, and
		/// GroupCItem3 reuses GroupBChildItem16's pair (61029, 1892).
		/// </summary>
		public static readonly wcrisi GroupC = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 57785), wcrmye.sqfrgc(1899)));
		public static readonly wcrisi GroupCItem1 = new wcrisi(GroupC + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1877)));
		public static readonly wcrisi GroupCItem2 = new wcrisi(GroupC + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1878)));
		public static readonly wcrisi GroupCItem3 = new wcrisi(GroupC + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 61029), wcrmye.sqfrgc(1892)));
		/// <summary>
		/// Name10 is another standalone root placed between GroupC and GroupD; no other field reads
		/// it.
		/// </summary>
		public static readonly wcrisi Name10 = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 59205), wcrmye.sqfrgc(1900)));
		/// <summary>
		/// GroupD must precede its eight items for the same initialization-order reason as GroupA.
		/// </summary>
		public static readonly wcrisi GroupD = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 58982), wcrmye.sqfrgc(756)));
		public static readonly wcrisi GroupDItem1 = new wcrisi(GroupD + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62416), wcrmye.sqfrgc(1876)));
		public static readonly wcrisi GroupDItem2 = new wcrisi(GroupD + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1877)));
		public static readonly wcrisi GroupDItem3 = new wcrisi(GroupD + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 62317), wcrmye.sqfrgc(1878)));
		public static readonly wcrisi GroupDItem4 = new wcrisi(GroupD + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 61849), wcrmye.sqfrgc(1879)));
		public static readonly wcrisi GroupDItem5 = new wcrisi(GroupD + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 58421), wcrmye.sqfrgc(1882)));
		public static readonly wcrisi GroupDItem6 = new wcrisi(GroupD + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60724), wcrmye.sqfrgc(1883)));
		public static readonly wcrisi GroupDItem7 = new wcrisi(GroupD + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 60653), wcrmye.sqfrgc(1884)));
		/// <summary>
		/// GroupDItem8 repeats GroupBChildItem8's pair (63308, 1885), so the shared item sequence
		/// goes one step further here than under GroupBSecondChild.
		/// </summary>
		public static readonly wcrisi GroupDItem8 = new wcrisi(GroupD + wcriuv.qibeqg(wcrmyh.sqfrgm(string.Empty, 63308), wcrmye.sqfrgc(1885)));
	}
}
