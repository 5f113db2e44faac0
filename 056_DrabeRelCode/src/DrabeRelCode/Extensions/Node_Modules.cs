using System.Xml.Serialization;

namespace DrabeRelCode.Extensions
{
    internal sealed class Node_Modules
    {
        public static readonly NodePath Root = new NodePath(Text(57357, 2393));
        public static readonly NodePath RootItem1 = new NodePath(Root + Text(59364, 2394));
        public static readonly NodePath RootItem2 = new NodePath(Root + Text(59311, 2395));
        public static readonly NodePath RootItem3 = new NodePath(Root + Text(61146, 2396));
        public static readonly NodePath RootItem4 = new NodePath(Root + Text(61178, 1660));
        public static readonly NodePath Branch = new NodePath(Root + Text(57629, 2397));
        public static readonly NodePath BranchItem1 = new NodePath(Branch + Text(57629, 2397));
        public static readonly NodePath BranchItem2 = new NodePath(Branch + Text(63408, 2101));
        public static readonly NodePath BranchItem3 = new NodePath(Branch + Text(58958, 1976));
        public static readonly NodePath BranchItem4 = new NodePath(Branch + Text(62307, 2398));
        public static readonly NodePath BranchItem5 = new NodePath(Branch + Text(62304, 2399));
        public static readonly NodePath BranchItem6 = new NodePath(Branch + Text(58817, 2124));
        public static readonly NodePath BranchItem7 = new NodePath(Branch + Text(60358, 1767));
        public static readonly NodePath BranchItem8 = new NodePath(Branch + Text(59443, 2400));
        public static readonly NodePath BranchItem9 = new NodePath(Branch + Text(59231, 2401));
        public static readonly NodePath BranchItem10 = new NodePath(Branch + Text(57623, 2402));
        public static readonly NodePath BranchItem11 = new NodePath(Branch + Text(60045, 2403));
        public static readonly NodePath BranchItem12 = new NodePath(Branch + Text(61183, 2404));
        public static readonly NodePath BranchItem13 = new NodePath(Branch + Text(63181, 2405));
        public static readonly NodePath BranchItem14 = new NodePath(Branch + Text(58700, 2406));
        public static readonly NodePath BranchItem15 = new NodePath(Branch + Text(62342, 1483));
        public static readonly NodePath BranchItem16 = new NodePath(Branch + Text(58648, 2407));
        public static readonly NodePath BranchItem17 = new NodePath(Branch + Text(60082, 1273));
        public static readonly NodePath BranchItem18 = new NodePath(Branch + Text(63667, 2408));
        public static readonly NodePath BranchItem19 = new NodePath(Branch + Text(62294, 1135));
        public static readonly NodePath BranchItem20 = new NodePath(Branch + Text(58870, 2409));
        public static readonly NodePath BranchItem21 = new NodePath(Branch + Text(62558, 2410));
        public static readonly NodePath SecondBranch = new NodePath(Root + Text(58958, 1976));
        public static readonly NodePath SecondBranchItem1 = new NodePath(SecondBranch + Text(57629, 2397));
        public static readonly NodePath SecondBranchItem2 = new NodePath(SecondBranch + Text(63408, 2101));
        public static readonly NodePath SecondBranchItem3 = new NodePath(SecondBranch + Text(58958, 1976));
        public static readonly NodePath SecondBranchItem4 = new NodePath(SecondBranch + Text(62307, 2398));

        private Node_Modules()
        {
        }

        private static string Text(int tableIndex, int keyIndex)
        {
            return StringCipher.Decode(StringTable.Get("", tableIndex), ConstantTable.Get(keyIndex));
        }
    }

    // Abstract node class
    internal abstract class Node
    {
        public static readonly NodePath Entry1 = new NodePath(Text(60276, 2411));
        public static readonly NodePath Entry2 = new NodePath(Text(62201, 2412));
        public static readonly NodePath Entry3 = new NodePath(Text(58785, 2424));
        public static readonly NodePath Entry4 = new NodePath(Text(59680, 2419));
        public static readonly NodePath Entry5 = new NodePath(Text(58501, 508));
        public static readonly NodePath Entry6 = new NodePath(Text(57357, 2416));
        public static readonly NodePath Entry7 = new NodePath(Text(58974, 705));
        public static readonly NodePath Entry8 = new NodePath(Text(61274, 2414));
        public static readonly NodePath Entry9 = new NodePath(Text(60578, 2418));
        public static readonly NodePath Entry10 = new NodePath(Text(62745, 2423));
        public static readonly NodePath Entry11 = new NodePath(Text(59516, 1269));
        public static readonly NodePath Entry12 = new NodePath(Text(61708, 2422));
        public static readonly NodePath Entry13 = new NodePath(Text(63652, 2413));
        public static readonly NodePath Entry14 = new NodePath(Text(61011, 2420));
        public static readonly NodePath Entry15 = new NodePath(Text(61869, 438));
        public static readonly NodePath Entry16 = new NodePath(Text(63491, 2417));
        public static readonly NodePath Entry17 = new NodePath(Text(61987, 1301));
        public static readonly NodePath Entry18 = new NodePath(Text(63257, 2415));
        public static readonly NodePath Entry19 = new NodePath(Text(58596, 2421));
        public static readonly NodePath Entry20 = new NodePath(Text(63257, 2415));
        public static readonly NodePath Entry21 = new NodePath(Text(58596, 2421));

        protected Node()
        {
        }

        private static string Text(int tableIndex, int keyIndex)
        {
            return StringCipher.Decode(StringTable.Get("", tableIndex), ConstantTable.Get(keyIndex));
        }
    }
}
