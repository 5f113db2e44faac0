/*
 * Lists report options, each paired by a Name attribute with a string key that may differ from the
 * member's own name; every value is set explicitly, so reordering members leaves their numbers
 * unchanged.
 */
using Obbenix.Fa.Client.Framework.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common
{
    [Serializable]
    public enum CommonOption
    {
        /// <summary>
        /// Zero, so an unset field or default(CommonOption) reads as none.
        /// </summary>
        [Name("none")] none = 0,
        [Name("includeEmpty")] includeEmpty = 1,
        [Name("includeInactive")] includeInactive = 2,
        [Name("includeZero")] includeZero = 3,
        /// <summary>
        /// Key is inclAccountCode, not the member name; showAccountCode at 46 carries the same key.
        /// </summary>
        [Name("inclAccountCode")] showAccountCodeWithPartner = 4,
        [Name("inclEmptyItem")] inclEmptyItem = 5,
        [Name("inclInvisibleItem")] inclInvisibleItem = 6,
        [Name("inclInvoiceInPaymentRun")] inclInvoiceInPaymentRun = 7,
        [Name("inclNotAuthorized")] inclNotAuthorized = 8,
        [Name("inclSenderAddressIR")] inclSenderAddressIR = 9,
        [Name("includeZeroTurnoverParties")] includeZeroTurnoverParties = 10,
        [Name("inclZeroAccount")] inclZeroAccount = 11,
        [Name("inclZeroCounterResult")] inclZeroCounterResult = 12,
        [Name("inclZeroGroup")] inclZeroGroup = 13,
        [Name("isLink")] isLink = 14,
        [Name("isPlaned")] isPlaned = 15,
        [Name("isVATIncludedIR")] isVATIncludedIR = 16,
        [Name("newPagePerAccount")] newPagePerAccount = 17,
        [Name("newPagePerCostCenter")] newPagePerCostCenter = 18,
        [Name("newPagePerParty")] newPagePerParty = 19,
        [Name("newPagePerPaymentRun")] newPagePerPaymentRun = 20,
        [Name("newPagePerProject")] newPagePerProject = 21,
        [Name("onlyNotAuthorized")] onlyNotAuthorized = 22,
        [Name("showOnlyNotConfirmed")] showOnlyNotConfirmed = 23,
        [Name("printCurrentDate")] printCurrentDate = 24,
        [Name("showAccPercentage")] showAccPercentage = 25,
        [Name("showFCAmount")] showFCAmount = 26,
        [Name("showHeader")] showHeader = 27,
        [Name("showOnlyModified")] showOnlyModified = 28,
        [Name("showRecap")] showRecap = 29,
        [Name("suppressDetail")] suppressDetail = 30,
        [Name("suppressInvisible")] suppressInvisible = 31,
        [Name("turnoverIncludeVAT")] turnoverIncludeVAT = 32,
        [Name("useVATIR")] useVATIR = 33,
        [Name("usedailyRates")] usedailyRates = 34,
        /// <summary>
        /// withDetail here and withDetails at 36 are two distinct keys differing by one letter.
        /// </summary>
        [Name("withDetail")] withDetail = 35,
        [Name("withDetails")] withDetails = 36,
        [Name("withFrames")] withFrames = 37,

        /// <summary>
        /// From here on, each member except withDifferencePostings reuses an earlier key, so one
        /// key maps back to several members: withDetails alone names 36, 39, 40 and 41.
        /// </summary>
        [Name("includeEmpty")] showAccountsWithoutPostings = 38,
        [Name("withDetails")] showInvoicesWithDetails = 39,
        [Name("withDetails")] showPartiesWithDetails = 40,
        [Name("withDetails")] includePostings = 41,
        /// <summary>
        /// Only member of this group whose key appears nowhere else in the enum.
        /// </summary>
        [Name("withDifferencePostings")] withDifferencePostings = 42,
        /// <summary>
        /// Shares the key withDetail with member 35.
        /// </summary>
        [Name("withDetail")] sumUpSimilarAssignments = 43,
        [Name("includeInactive")] showInactiveParty = 44,
        [Name("inclNotAuthorized")] showNotAuthorized = 45,
        [Name("inclAccountCode")] showAccountCode = 46,
    }
}
