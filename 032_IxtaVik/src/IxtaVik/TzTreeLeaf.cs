/*
 * Holds one tree node as a plain data object, with its identity fixed at construction while its
 * level, decimal amounts and flags stay public and mutable so they can be changed in place.
 */
namespace IxtaVik
{
    // ==========================================
    // 基础数据容器: 代表树中的一个节点
    // ==========================================
    public class TzTreeLeaf
    {
        /// <summary>
        /// These four fields are readonly, so only the constructor can assign them.
        /// </summary>
        public readonly int ID;
        public readonly int groupID;
        public readonly int prevID;
        public readonly object tag;

        /// <summary>
        /// Level is not a constructor parameter, so it stays 0 until assigned after construction.
        /// </summary>
        public int level;
        public decimal balance;
        public decimal prevBalance;
        public decimal debitAmount;
        public decimal creditAmount;
        public decimal balanceCF;
        public bool isInvisible;
        public bool state;
        public bool isEmpty;

        public TzTreeLeaf(
            int ID,
            int groupID,
            int prevID,
            decimal balance,
            decimal prevBalance,
            decimal debitAmount,
            decimal creditAmount,
            decimal balanceCF,
            bool isInvisible,
            bool state,
            bool isEmpty,
            object tag)
        {
            // Each argument is copied straight to its field, with no checks on the values.
            this.ID = ID;
            this.groupID = groupID;
            this.prevID = prevID;
            this.tag = tag;

            this.balance = balance;
            this.prevBalance = prevBalance;
            this.debitAmount = debitAmount;
            this.creditAmount = creditAmount;
            this.balanceCF = balanceCF;
            this.isInvisible = isInvisible;
            this.state = state;
            this.isEmpty = isEmpty;
        }
    }
}
