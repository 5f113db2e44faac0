using System;
using TzCommon;

namespace IxtaVik
{
    /// <summary>
    /// Class describes PersonFilter of Obbenix database
    /// </summary>
    [TzSetupTable(TzTable.Person)]
    public enum TzPersonFilter
    {
        /// <summary>
        /// Person unique identifier
        /// </summary>
        [TzDescription(@"Person unique identifier", TzRequieredState.requiered), TzField("personID", TzFieldType.Integer1m)]
        personID = 0,
        /// <summary>
        /// Link to party
        /// </summary>
        [TzDescription(@"Link to party", TzRequieredState.requiered), TzField("partyFID", TzFieldType.Integer1m), TzJoin(TzPartyFilter.partyID, TzRemoveConstraint.Auto),TzCoincedenceField]
        partyFID = 1,
        /// <summary>
        /// Person Role (1 = Party, 2 = Debtor, 3 = Creditor)
        /// </summary>
        [TzDescription(@"Person Role (1 = Party, 2 = Debtor, 3 = Creditor)", TzRequieredState.requiered), TzField("personRoleFID", TzFieldType.Integer1m), TzJoin(TzPersonRoleFilter.personRoleID), TzCoincedenceField]
        personRoleFID = 2,
        /// <summary>
        /// Person title
        /// </summary>
        [TzDescription(@"Person title", TzRequieredState.optional), TzField("title", TzFieldType.String, 0, 50), TzAnonymizedField]
        title = 3,
        /// <summary>
        /// Person first name
        /// </summary>
        [TzDescription(@"Person first name", TzRequieredState.optional), TzField("firstName", TzFieldType.String, 0, 50), TzLocalization(27023, "first name", null), TzAnonymizedField]
        firstName = 4,
        /// <summary>
        /// Person middle name
        /// </summary>
        [TzDescription(@"Person middle name", TzRequieredState.optional), TzField("middleName", TzFieldType.String, 0, 50), TzAnonymizedField]
        middleName = 5,
        /// <summary>
        /// Person last name
        /// </summary>
        [TzDescription(@"Person last name", TzRequieredState.optional), TzField("lastName", TzFieldType.String, 0, 50), TzAnonymizedField]
        lastName = 6,
        /// <summary>
        /// Person jobTitle
        /// </summary>
        [TzDescription(@"Person jobTitle", TzRequieredState.optional), TzField("jobTitle", TzFieldType.String, 0, 50), TzAnonymizedField]
        jobTitle = 7,
        /// <summary>
        /// Person titleSuffix(e.g. 'Mr.', 'Herr,' etc )
        /// </summary>
        [TzDescription(@"Person titleSuffix(e.g. 'Mr.', 'Herr,' etc )", TzRequieredState.optional), TzField("titleSuffix", TzFieldType.String, 0, 50), TzAnonymizedField]
        titleSuffix = 8,
        /// <summary>
        /// Person telephone
        /// </summary>
        [TzDescription(@"Person telephone", TzRequieredState.optional), TzField("telephone", TzFieldType.String, 0, 50), TzAnonymizedField]
        telephone = 9,
        /// <summary>
        /// Person mobile number
        /// </summary>
        [TzDescription(@"Person mobile number", TzRequieredState.optional), TzField("mobile", TzFieldType.String, 0, 50), TzAnonymizedField]
        mobile = 10,
        /// <summary>
        /// Person email
        /// </summary>
        [TzDescription(@"Person email", TzRequieredState.optional), TzField("email", TzFieldType.String, 0, 60), TzAnonymizedField]
        email = 11,
        /// <summary>
        /// Person Salutation (used in reporting e.g. Reminder)
        /// </summary>
        [TzDescription(@"Person Salutation (used in reporting e.g. Reminder)", TzRequieredState.optional), TzField("salutation", TzFieldType.String, 0, 128), TzAnonymizedField]
        salutation = 12,
        // The other spellings the server code uses for these members.
        Salutation = salutation,
        City = 13,
        CoName = 14,
        Company = 15,
        CountryCode = 16,
        DbPostBox = 17,
        DbPostBoxPlz = 18,
        Guid = 19,
        LanguageFID = 20,
        Role = personRoleFID,
        Street = 22,
        Zip = 23,
    };

    ///<summary>
    /// Frn ObbenixFilter for join implementation description of <c>TzPersonFilter</c> database table.
    /// </summary>	
    [TzSetupTable(TzTable.Person, isFrn: true)]
    public enum TzPersonFrnFilter
    {

        /// <summary>
        /// Client and party data are reached through partyFID and come from the linked party.
        /// </summary>
        [TzReference("clientFID", TzPersonFilter.partyFID, TzPartyFilter.clientFID)]
        clientFID = 0,
        /// <summary>
        /// Party number and free party number are the validation references, each with its own
        /// localized label.
        /// </summary>
        [TzReference("partyNum", TzPersonFilter.partyFID, TzPartyFilter.partyNum), TzDescription(@"Number of party to which person is linked", TzRequieredState.optional), TzValidationField, TzLocalization(26800, "Party#", null)]
        partyNum = 1,
        [TzReference("freePartyNum", TzPersonFilter.partyFID, TzPartyFilter.freePartyNum), TzDescription(@"Free Number of party to which person is linked", TzRequieredState.optional), TzValidationField, TzLocalization(26840, "Free#", null)]
        freePartyNum = 2,
        [TzReference("partyName", TzPersonFilter.partyFID, TzPartyFilter.name)]
        partyName = 3,
        [TzReference("partyShortName", TzPersonFilter.partyFID, TzPartyFilter.shortName)]
        partyShortName = 4,
        [TzReference("isPrivate", TzPersonFilter.partyFID, TzPartyFilter.isPrivate)]
        isPrivate = 5,
        [TzReference("remarks", TzPersonFilter.partyFID, TzPartyFilter.remarks)]
        remarks = 6,
        /// <summary>
        /// The three isHave flags come from criteria filters, not joins; each is tested separately
        /// per role.
        /// </summary>
        [TzField("isHaveParty", TzFieldType.False, TzCriteriaFilter.personIsHaveParty)]
        isHaveParty = 7,
        [TzField("isHaveDebtor", TzFieldType.False, TzCriteriaFilter.personIsHaveDebtor)]
        isHaveDebtor = 8,
        [TzField("isHaveCreditor", TzFieldType.False, TzCriteriaFilter.personIsHaveCreditor)]
        isHaveCreditor = 9,
        /// <summary>
        /// Kept so its value 10 stays reserved, and marked Obsolete so any new use raises a
        /// compiler warning.
        /// </summary>
        [TzField("isMale", TzFieldType.False, false), Obsolete]
        isMale = 10,
        // The other spellings the server code uses for these members.
        ClientFID = clientFID,
        BankAccountFID = 11,
        YOURAccountFID = 12,
    };
}
