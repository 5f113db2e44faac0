/*
 * Names of report options as string constants, each equal to its own member name character for
 * character, so code can refer to an option through a checked identifier instead of repeating a
 * literal. The members sit in blank-line blocks roughly in alphabetical order by first letter,
 * except the last block. Since these are const fields, their values are compiled into every
 * assembly that uses them, so changing a value only takes effect in callers once they are rebuilt.
 * Case and spelling of each value are kept exactly as written.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Strings;

public static class ReportOptionName
{
    /// <summary>
    /// Keys starting with acc; accCodeFrom and accCodeTo bound one account code range.
    /// </summary>
    public const string accAreaFID = "accAreaFID";
    public const string accCodeFrom = "accCodeFrom";
    public const string accCodeTo = "accCodeTo";

    public const string additionalTitle = "additionalTitle";

    /// <summary>
    /// Budget keys; here the end of a date range is named Until, not To as for account codes.
    /// </summary>
    public const string budgetFID = "budgetFID";
    public const string budgetDateFrom = "budgetDateFrom";
    public const string budgetDateUntil = "budgetDateUntil";

    public const string cfTreeFID = "cfTreeFID";
    public const string coaFID = "coaFID";
    public const string coaViewFID = "coaViewFID";
    public const string costCenterFID = "costCenterFID";
    public const string costCenterCode = "costCenterCode";
    public const string costCenter = "costCenter";
    public const string dataViewFID = "dataViewFID";
    /// <summary>
    /// One unnumbered date range and three numbered ones; each dateFromN pairs with the dateUntilN
    /// of the same digit, for example dateFrom2 with dateUntil2.
    /// </summary>
    public const string dateFrom = "dateFrom";
    public const string dateFrom1 = "dateFrom1";
    public const string dateFrom2 = "dateFrom2";
    public const string dateFrom3 = "dateFrom3";
    public const string dateUntil = "dateUntil";
    public const string dateUntil1 = "dateUntil1";
    public const string dateUntil2 = "dateUntil2";
    public const string dateUntil3 = "dateUntil3";

    public const string filePath = "filePath";

    /// <summary>
    /// The first budget and fiscal year keys sit here, while their second and third counterparts
    /// sit in separate blocks further down.
    /// </summary>
    public const string firstBudgetFID = "firstBudgetFID";
    public const string firstFiscalYearFID = "firstFiscalYearFID";
    public const string footer = "footer";
    public const string frTreeFID = "frTreeFID";

    public const string image = "image";

    /// <summary>
    /// Inclusion flags use two prefixes, incl and include, which give different strings:
    /// inclZeroAccount and includeZero are separate keys.
    /// </summary>
    public const string inclAccountCode = "inclAccountCode";
    public const string inclEmptyItem = "inclEmptyItem";
    public const string inclInvisibleItem = "inclInvisibleItem";
    public const string inclInvoiceInPaymentRun = "inclInvoiceInPaymentRun";
    public const string inclNotAuthorized = "inclNotAuthorized";
    public const string inclSenderAddressIR = "inclSenderAddressIR";
    public const string inclZeroAccount = "inclZeroAccount";
    public const string inclZeroCounterResult = "inclZeroCounterResult";
    public const string inclZeroGroup = "inclZeroGroup";
    public const string includeCCPostings = "includeCCPostings";
    public const string includeEmpty = "includeEmpty";
    public const string includeInactive = "includeInactive";
    public const string includeZero = "includeZero";
    public const string includeZeroTurnoverParties = "includeZeroTurnoverParties";
    /// <summary>
    /// Numbered from one to three like the date ranges, with a second set carrying a CF suffix.
    /// </summary>
    public const string isBalance1 = "isBalance1";
    public const string isBalance2 = "isBalance2";
    public const string isBalance3 = "isBalance3";
    public const string isBalanceCF1 = "isBalanceCF1";
    public const string isBalanceCF2 = "isBalanceCF2";
    public const string isBalanceCF3 = "isBalanceCF3";
    public const string isLink = "isLink";
    public const string isPlaned = "isPlaned";
    public const string isVATIncludedIR = "isVATIncludedIR";

    /// <summary>
    /// One newPagePer key for each level at which a report can start a new page.
    /// </summary>
    public const string newPagePerAccount = "newPagePerAccount";
    public const string newPagePerCostCenter = "newPagePerCostCenter";
    public const string newPagePerParty = "newPagePerParty";
    public const string newPagePerPaymentRun = "newPagePerPaymentRun";
    public const string newPagePerProject = "newPagePerProject";

    /// <summary>
    /// showOnlyNotConfirmed sits in this block, apart from the other show keys further down.
    /// </summary>
    public const string onlyNotAuthorized = "onlyNotAuthorized";
    public const string showOnlyNotConfirmed = "showOnlyNotConfirmed";

    /// <summary>
    /// The prev pair follows the same From and Until naming as dateFrom and dateUntil.
    /// </summary>
    public const string prevDateFrom = "prevDateFrom";
    public const string prevDateUntil = "prevDateUntil";
    public const string printCurrentDate = "printCurrentDate";

    public const string secondBudgetFID = "secondBudgetFID";
    public const string secondFiscalYearFID = "secondFiscalYearFID";
    public const string showAccPercentage = "showAccPercentage";
    public const string showFCAmount = "showFCAmount";
    public const string showHeader = "showHeader";
    public const string showOnlyModified = "showOnlyModified";
    public const string showRecap = "showRecap";
    public const string suppressDetail = "suppressDetail";
    public const string suppressInvisible = "suppressInvisible";

    /// <summary>
    /// Five title slots after and five before, numbered 1 to 5; titleAfter1 and titleBefore1 are
    /// different keys.
    /// </summary>
    public const string titleAfter1 = "titleAfter1";
    public const string titleAfter2 = "titleAfter2";
    public const string titleAfter3 = "titleAfter3";
    public const string titleAfter4 = "titleAfter4";
    public const string titleAfter5 = "titleAfter5";
    public const string titleBefore1 = "titleBefore1";
    public const string titleBefore2 = "titleBefore2";
    public const string titleBefore3 = "titleBefore3";
    public const string titleBefore4 = "titleBefore4";
    public const string titleBefore5 = "titleBefore5";

    public const string thirdBudgetFID = "thirdBudgetFID";
    public const string thirdFiscalYearFID = "thirdFiscalYearFID";

    public const string turnoverIncludeVAT = "turnoverIncludeVAT";

    /// <summary>
    /// Casing inside the values follows the member names exactly, as in usedailyRates and useVATIR.
    /// </summary>
    public const string usedailyRates = "usedailyRates";
    public const string useForPreviousYear = "useForPreviousYear";
    public const string useVATIR = "useVATIR";

    /// <summary>
    /// withDetail and withDetails differ only by the trailing s and are two different keys.
    /// </summary>
    public const string withDetail = "withDetail";
    public const string withDetails = "withDetails";
    public const string withDifferencePostings = "withDifferencePostings";
    public const string withFrames = "withFrames";
    /// <summary>
    /// This last block does not follow the alphabetical order above, so check it before adding a
    /// key; the compiler rejects a duplicate member name but not two members with the same string
    /// value.
    /// </summary>
    public const string accountFID = "accountFID";
    public const string afterFirstLimit = "afterFirstLimit";
    public const string afterSecondLimit = "afterSecondLimit";
    public const string allParties = "allParties";
    public const string invoiceOrder = "invoiceOrder";
    public const string openStatus = "openStatus";
    public const string orderBy = "orderBy";
    public const string partyNumbers = "partyNumbers";
    public const string reportDate = "reportDate";
    public const string sinceFirstLimit = "sinceFirstLimit";
    public const string sinceSecondLimit = "sinceSecondLimit";
}
