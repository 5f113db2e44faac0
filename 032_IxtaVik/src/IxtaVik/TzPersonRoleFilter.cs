using System;
using TzCommon;

namespace IxtaVik
{
    /// <summary>
    /// Class describes PersonRoleFilter of Obbenix database
    /// </summary>
    [TzSetupTable(TzTable.PersonRole)]
    public enum TzPersonRoleFilter
    {
       /// <summary>
       /// Identifier referenced by the join on TzPersonFilter.personRoleFID.
       /// </summary>
       [TzField("personRoleID", TzFieldType.Integer1m)]
        personRoleID = 0,
        /// <summary>
        /// A name is required, one to 24 characters, and counts as a coincidence field.
        /// </summary>
        [TzField("name", TzFieldType.String, 1, 24), TzCoincedenceField]
        name = 1,
    };
    
    /// <summary>
    /// Bit flags for choosing roles. These are not the TzPersonRole codes: Creditor is 4 here but 3
    /// there, so they need a conversion, not a cast.
    /// </summary>
    [Flags]
    public enum TzPersonRoleFilterEnum
    {
        None=0,
        PartyPerson = 1,
        DebtorPerson = 2,
        CreditorPerson=4,
        /// <summary>
        /// All is the OR of the three role bits, 1|2|4 = 7; add a role and All must grow too.
        /// </summary>
        All=7,
        // The other spellings the server code uses for these flags.
        Debtor = DebtorPerson,
        Creditor = CreditorPerson,
        /// <summary>
        /// The roles that recurrent postings come from: debtor, creditor and the VAT unit, which
        /// is the party role (no debtor or creditor); the three together are all the roles.
        /// </summary>
        VATUnit = PartyPerson,
    }
}
