/*
 * Node of a tree that holds its own code, two names, remarks, balance, budget and layout figures,
 * plus a list of child nodes, and may carry a full Account. Besides the nested children, parentID,
 * groupID and the FID fields are plain ints that the class never resolves. The constructor sets
 * every one of these ints to -1 except type and linesBefore, which stay 0. It also gives children
 * an empty list, so code can add to it or iterate it without a null check.
 */
namespace NorteNix.Models
{
    using System.Collections.Generic;
    
    public class COATreeView
    {
        /// <summary>
        /// The constructor does not set account, so it stays null until assigned.
        /// </summary>
        public Account account { get; set; }
        public int id { get; set; }
        public int coaFID { get; set; }
        public int accAreaFID { get; set; }
        public int accountFID { get; set; }
        public int parentID { get; set; }
        public int groupID { get; set; }
        public int compareFID { get; set; }
        public int type { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public string name2 { get; set; }
        public string remarks { get; set; }
        /// <summary>
        /// Holds children by reference. Nothing here keeps this list in step with the int id
        /// fields.
        /// </summary>
        public IList<COATreeView> children { get; set; }
        public decimal balance { get; set; }
        public decimal prevBalance { get; set; }
        public decimal balanceCF { get; set; }
        public decimal budget { get; set; }
        public bool isInvisible { get; set; }
        public bool pageBefore { get; set; }
        public int linesBefore { get; set; }
        public bool isCredit { get; set; }
        public int interestFID { get; set; }
        public int liquidityGroupFID { get; set; }
        public int depreciationFID { get; set; }
        public int capitalPartnerFID { get; set; }
        public int privatePartnerFID { get; set; }
        public bool name2Usage { get; set; }
        public bool noAccBalance { get; set; }

        public COATreeView()
        {
            id = -1;
            coaFID = -1;
            accountFID = -1;
            accAreaFID = -1;
            parentID = -1;
            groupID = -1;
            compareFID = -1;
            interestFID = -1;
            liquidityGroupFID = -1;
            depreciationFID = -1;
            capitalPartnerFID = -1;
            privatePartnerFID = -1;
            children = new List<COATreeView>();
        }
    }
}
