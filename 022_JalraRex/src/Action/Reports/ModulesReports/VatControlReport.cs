/*
 * Builds a VAT control report from a provider response. It produces one section row per VAT
 * summary, account rows linked to their section row through a running vatRel number, optional
 * posting rows and the visible totals. GetDataMemberAsync reads the filter row that CreateFilter
 * defines and GetFilter completes. It asks the provider for the sections first, then optionally
 * for postings and for difference postings. The fill methods share the vatSections map, which
 * records each VAT id's section name and order. OrderBySection and FillPostingsTable later use
 * that map to sort and label postings.
 */
using System.Data;
using JalraRex.Base;
using JalraRex.Interface;
using Obbenix.Fa.Shared;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Contracts.Extensions;
using Obbenix.Fa.Vats.Contracts.Interfaces;
using Obbenix.Fa.Vats.Contracts.Models;
using IxtaVik;

namespace JalraRex.Action.Reports.ModulesReports
{
    internal class VatControlReport : ModuleReportBase
    {
        /// <summary>
        /// Used as both the VAT id key and the vatRel value of the no-VAT section. It is left out
        /// of the main postings request and asked for separately with the no-VAT accounts.
        /// </summary>
        private const int NoVatId = -1;

        internal override TzReportType Type => TzReportType.VAT_CONTROL;

        protected override async ValueTask<TzCommandError> GetDataMemberAsync(TzNetClient TZ_CI)
        {
            // Created before any fill call, because FillSectionTable and FillNoVatSectionTable add
            // their section rows straight to m_dataMember.
            m_dataMember = CreateSectionTable("VatControl");

            // Filled as a side effect of the section fills. It must be complete before the
            // postings requests, which derive their VAT ids from its keys.
            var vatSections = new Dictionary<int, VatSectionInfo>();
            var accountIds = new HashSet<int>();
            // Kept apart from accountIds, because no-VAT accounts are requested only together with
            // NoVatId.
            var noVatAccountIds = new HashSet<int>();

            var dtAccount = CreateAccountTable();
            var dtPostings = CreatePostingsTable();
            var dtTotals = CreateTotalsTable();

            // Direct casts assume the filter row holds dates; a DBNull value here would throw.
            var dateFrom = DateOnly.FromDateTime((DateTime)FilterRow["dateFrom"]);
            var dateUntil = DateOnly.FromDateTime((DateTime)FilterRow["dateUntil"]);

            var showPostings = DataRowHelper.GetSafeValue(FilterRow, "withDetails", false);
            var withDifferencePostings = DataRowHelper.GetSafeValue(FilterRow, "withDifferencePostings", false);

            var vatControlProvider = GetRequiredService<IVatControlReportProvider>();

            var request = new VatControlRequest(
                TZ_CI.ClientGUID,
                TZ_CI.Login,
                DateOnly.FromDateTime((DateTime)FilterRow["fiscalYearDateFrom"]),
                DateOnly.FromDateTime((DateTime)FilterRow["fiscalYearDateUntil"]),
                dateFrom,
                dateUntil,
                (string)FilterRow["currencyCode"],
                null,
                (VatPeriodType)FilterRow["selectedPeriodType"]
            );

            var response = await vatControlProvider.GetVatControlAsync(request);

            // A running counter passed by ref through every FillSectionTable call, so vatRel stays
            // unique across all sections. The first summary gets 1. Call order sets the sort order
            // of postings: sales tax, acquisition tax, input tax, then the input-tax subsections.
            // For example, two sales-tax codes and one acquisition code get vatRel 1, 2 and 3.
            int vatId = 0;

            if (response.SalesTaxSection is not null)
                FillSectionTable(Sections.SalesTax, string.Empty, dtAccount, response.SalesTaxSection.VatAmounts, vatSections, accountIds, ref vatId);

            if (response.AcquisitionTaxSection is not null)
                FillSectionTable(Sections.AcquisitionTax, string.Empty, dtAccount, response.AcquisitionTaxSection.VatAmounts, vatSections, accountIds, ref vatId);

            if (response.InputTaxSection is not null)
                FillSectionTable(Sections.InputTax, string.Empty, dtAccount, response.InputTaxSection.VatAmounts, vatSections, accountIds, ref vatId);

            // Subsections are stored under the InputTax section name, with the subsection label
            // written to the subSection column.
            if (response.InputTaxSection?.MaterialAndServiceCostsSection is not null)
                FillSectionTable(Sections.InputTax, SubSections.MaterialAndServiceCosts, dtAccount, response.InputTaxSection.MaterialAndServiceCostsSection.VatAmounts, vatSections, accountIds, ref vatId);

            if (response.InputTaxSection?.OperatingExpensesSection is not null)
                FillSectionTable(Sections.InputTax, SubSections.OperatingExpenses, dtAccount, response.InputTaxSection.OperatingExpensesSection.VatAmounts, vatSections, accountIds, ref vatId);

            if (response.InputTaxSection?.AdjustmentsAndReductionsSection is not null)
                FillSectionTable(Sections.InputTax, SubSections.AdjustmentsAndReductionsSection, dtAccount, response.InputTaxSection.AdjustmentsAndReductionsSection.VatAmounts, vatSections, accountIds, ref vatId);

            if (response.InputTaxSection?.NoCategorySection is not null)
                FillSectionTable(Sections.InputTax, SubSections.NoCategorySection, dtAccount, response.InputTaxSection.NoCategorySection.VatAmounts, vatSections, accountIds, ref vatId);

            // The no-VAT section comes last and does not advance vatId; all its rows use NoVatId.
            if (response.NoVatSection is not null)
                FillNoVatSectionTable(Sections.NoVat, dtAccount, response.NoVatSection.TotalAmounts, response.NoVatSection.AccountSummaries, vatSections, noVatAccountIds);


            // The NoVatId key exists only when a no-VAT section was present. It is removed here so
            // that the first request covers VAT sections only.
            var vatIdsToRequest = vatSections.Keys
                .Where(id => id != NoVatId)
                .ToArray();

            var accountIdsToRequest = accountIds.ToArray();

            // Postings from both requests are merged and then sorted together, so no-VAT postings
            // take their place by section order instead of by request order.
            if (showPostings)
            {
                var postings = new List<VatPosting>();

                var response1 = await vatControlProvider.GetVatPostingsAsync(new GetPostingsRequest(
                    TZ_CI.ClientGUID,
                    dateFrom,
                    dateUntil,
                    vatIdsToRequest,
                    accountIdsToRequest,
                    null,
                    null
                ));
                postings.AddRange(response1.Postings);

                // A second call is made only when the no-VAT section listed accounts. It pairs
                // NoVatId with exactly those accounts.
                if (noVatAccountIds.Count > 0)
                {
                    var response2 = await vatControlProvider.GetVatPostingsAsync(new GetPostingsRequest(
                   TZ_CI.ClientGUID,
                   dateFrom,
                   dateUntil,
                   new[] { NoVatId },
                   noVatAccountIds.ToArray(),
                   null,
                   null
               ));
                    postings.AddRange(response2.Postings);

                }


                FillPostingsTable(OrderBySection(postings, vatSections), dtPostings, false, vatSections);
            }
            // Difference postings are added after any regular postings in the same Postings table
            // and are flagged true in isDifference. Unlike the postings request, this request also
            // takes the fiscal-year bounds.
            if (withDifferencePostings)
            {
                var response3 = await vatControlProvider.GetVatDifferencePostingsAsync(new GetDifferencePostingsRequest(
                TZ_CI.ClientGUID,
                DateOnly.FromDateTime((DateTime)FilterRow["fiscalYearDateFrom"]),
                DateOnly.FromDateTime((DateTime)FilterRow["fiscalYearDateUntil"]),
                dateFrom,
                dateUntil,
                null));

                FillPostingsTable(OrderBySection(response3.Postings, vatSections), dtPostings, true, vatSections);
            }

            // Hidden totals are skipped. The type column holds the total type's name prefixed with
            // Total.
            foreach (var total in response.Totals)
            {
                if (total.State == VatControlVisibilityState.Visible)
                {
                    // Values are positional and must follow the column order of CreateTotalsTable.
                    dtTotals.Rows.Add($"Total{total.Type}", total.Value.NetAmount, total.Value.VatAmount);
                }
            }

            // Links each section row to its account rows by vatRel. No-VAT account rows carry
            // NoVatId, which matches the single no-VAT section row.
            AddRelation(m_dataMember.Columns["vatRel"]!, dtAccount.Columns["vatRel"]!);

            AddOutReportTable(TZ_CI, dtAccount);
            AddOutReportTable(TZ_CI, dtPostings);
            AddOutReportTable(TZ_CI, dtTotals);

            return TzCommandError.NotError;

        }

        /// <summary>
        /// Holds one row per visible total from the provider response.
        /// </summary>
        private DataTable CreateTotalsTable() => new DataTable("TotalAmounts")
        {
            Columns =
            {
               { "type", typeof(string)},
               { "netAmount", typeof(decimal)},
               { "vatAmount", typeof(decimal)}

            }
        };

        /// <summary>
        /// Column order must match the positional arguments in FillPostingsTable, since rows are
        /// added by position.
        /// </summary>
        private DataTable CreatePostingsTable() => new DataTable("Postings")
        {
            Columns =
            {
                { "docNum", typeof(int) },
                { "invoiceNum", typeof(int) },
                { "docDate", typeof(DateTime) },
                { "text", typeof(string) },
                { "accountCode", typeof(string) },
                { "vatCode", typeof(string) },
                { "partyShortName", typeof(string) },
                { "partyName", typeof(string) },
                { "partyNum", typeof(int) },
                { "partyNotes", typeof(string) },
                { "freeInvoiceNum", typeof(string) },
                { "freePartyNum", typeof(string) },
                { "displayInvoiceNum", typeof(string) },
                { "displayPartyNum", typeof(string) },
                { "netAmount", typeof(decimal) },
                { "vatAmount", typeof(decimal) },
                { "calculatedVatAmount", typeof(decimal) },
                { "vatAmountDifference", typeof(decimal) },
                { "netFcAmount", typeof(decimal) },
                { "vatFcAmount", typeof(decimal) },
                { "calculatedVatFcAmount", typeof(decimal) },
                { "vatFcAmountDifference", typeof(decimal) },
                { "vatRate", typeof(decimal) },
                { "modifyDate", typeof(DateTime) },
                { "isDifference", typeof(bool) },
                { "section", typeof(string) },
            }
        };

        /// <summary>
        /// Column order must match the positional Rows.Add calls in both FillSectionTable and
        /// FillNoVatSectionTable. vatRel points to the owning section row.
        /// </summary>
        private DataTable CreateAccountTable() => new DataTable("AccountControl")
        {
            Columns =
            {
                { "code", typeof(string) },
                { "name", typeof(string) },
                { "rate",typeof(decimal) },
                { "quote",typeof(decimal) },
                { "netAmount", typeof(decimal) },
                { "vatAmount", typeof(decimal) },
                { "calculatedVatAmount", typeof(decimal) } ,
                { "vatAmountDifference", typeof(decimal) },
                { "vatRel", typeof(int) }
            }
        };

        /// <summary>
        /// Used as the data member. vatRel is the key that the AccountControl rows refer to.
        /// </summary>
        private DataTable CreateSectionTable(string tableName) => new DataTable(tableName)
        {
            Columns =
            {
                { "code", typeof(string) },
                { "description", typeof(string) },
                { "netAmount", typeof(decimal) },
                { "vatAmount", typeof(decimal) },
                { "calculatedVatAmount", typeof(decimal) },
                { "vatAmountDifference", typeof(decimal) },
                 { "section", typeof(string) },
                { "subSection", typeof(string) },
                { "vatRel", typeof(int) }
            }
        };


        /// <summary>
        /// Sorts by the Order stored for each posting's VAT id and then by account code, compared
        /// ordinally. VAT ids missing from the map sort last with int.MaxValue, the same value the
        /// no-VAT section uses. For example, postings with orders 2 and 5 come out in that order,
        /// and a no-VAT posting follows both. LINQ OrderBy is stable, so postings with equal keys
        /// keep their input order.
        /// </summary>
        private static IReadOnlyList<VatPosting> OrderBySection(
            IReadOnlyList<VatPosting> postings,
            IReadOnlyDictionary<int, VatSectionInfo> vatSections)
            => postings
                .OrderBy(posting => vatSections.TryGetValue(posting.VatId, out var c) ? c.Order : int.MaxValue)
                .ThenBy(posting => posting.AccountCode, StringComparer.Ordinal)
                .ToList();

        /// <summary>
        /// Section names come from vatSections, or an empty string for unmapped VAT ids. Nullable
        /// numbers are stored as DBNull and missing texts as empty strings. DateOnly values become
        /// DateTime at midnight.
        /// </summary>
        private void FillPostingsTable(IReadOnlyList<VatPosting> postings, DataTable dtPostings, bool isDiffernce, IReadOnlyDictionary<int, VatSectionInfo> vatSections)
        {
            foreach (var posting in postings)
            {
                var vatSection = vatSections.TryGetValue(posting.VatId, out var vatSection2)
                    ? vatSection2.Name
                    : string.Empty;

                // Arguments are positional and must stay in the column order of
                // CreatePostingsTable.
                dtPostings.Rows.Add(
                    posting.DocumentNumber,
                    posting.InvoiceNumber ?? (object)DBNull.Value,
                    posting.Date.ToDateTime(TimeOnly.MinValue),
                    posting.Text,
                    posting.AccountCode,
                    posting.VatCode,
                    posting.PartyShortName,
                    posting.PartyName,
                    posting.PartyNumber ?? (object)DBNull.Value,
                    posting.PartyNotes ?? string.Empty,
                    posting.FreeInvoiceNumber ?? string.Empty,
                    posting.PartyFreeNumber ?? string.Empty,
                    posting.DisplayInvoiceNumber ?? string.Empty,
                    posting.DisplayPartyNumber ?? string.Empty,
                    posting.NetAmount,
                    posting.VatAmount,
                    posting.CalculatedVatAmount,
                    posting.VatAmountDifference,
                    posting.NetFcAmount,
                    posting.VatFcAmount,
                    posting.CalculatedVatFcAmount,
                    posting.VatFcAmountDifference,
                    posting.VatRate,
                    posting.ModifyDate.ToDateTime(TimeOnly.MinValue),
                    isDiffernce,
                    vatSection
                );
            }
        }

        /// <summary>
        /// For each VAT summary, vatId is incremented first. It then writes one section row and one
        /// account row per account, all sharing that vatId as vatRel. The HashSet drops account ids
        /// that occur under several VAT codes.
        /// </summary>
        private void FillSectionTable(string sectionName, string subSection, DataTable dtAccount, IReadOnlyList<VatSummary> vatAmounts, Dictionary<int, VatSectionInfo> vatSections, HashSet<int> accountIds, ref int vatId)
        {
            foreach (var vat in vatAmounts)
            {
                vatId++;
                m_dataMember.Rows.Add(vat.Code, vat.Description, vat.TotalAmounts.NetAmount, vat.TotalAmounts.VatAmount, vat.TotalAmounts.CalculatedVatAmount, vat.TotalAmounts.VatAmountDifference, sectionName, subSection, vatId);
                // Assignment overwrites, so a VAT id that appears in several sections keeps the
                // name and order of the last one filled.
                vatSections[vat.Id] = new VatSectionInfo(sectionName, vatId);

                foreach (var account in vat.AccountSummaries)
                {
                    accountIds.Add(account.id);
                    dtAccount.Rows.Add(account.Code, account.Name, account.Rate, account.Quote, account.Amounts.NetAmount, account.Amounts.VatAmount, account.Amounts.CalculatedVatAmount, account.Amounts.VatAmountDifference, vatId);
                }
            }
        }

        /// <summary>
        /// Writes a single section row with the net total, zero VAT amounts and NoVatId as vatRel,
        /// followed by its account rows. The no-VAT section receives no vatId counter value.
        /// </summary>
        private void FillNoVatSectionTable(string sectionName, DataTable dtAccount, Amounts amounts, IReadOnlyList<AccountSummary> accountAmounts, Dictionary<int, VatSectionInfo> vatSections, HashSet<int> accountIds)
        {
            m_dataMember.Rows.Add(
                string.Empty,
                string.Empty,
                amounts.NetAmount,
                0,
                0,
                0,
                sectionName,
                string.Empty,
                NoVatId);

            // An order of int.MaxValue places no-VAT postings after every numbered VAT section
            // when sorting.
            vatSections[NoVatId] = new VatSectionInfo(sectionName, int.MaxValue);

            foreach (var account in accountAmounts)
            {
                accountIds.Add(account.id);
                dtAccount.Rows.Add(
                    account.Code,
                    account.Name,
                    account.Rate,
                    account.Quote,
                    account.Amounts.NetAmount,
                    account.Amounts.VatAmount,
                    account.Amounts.CalculatedVatAmount,
                    account.Amounts.VatAmountDifference,
                    NoVatId);
            }
        }

        /// <summary>
        /// Name fills the section column of posting rows; Order is the vatRel given to the section
        /// row and serves as the sort key.
        /// </summary>
        private readonly record struct VatSectionInfo(string Name, int Order);

        /// <summary>
        /// These names are written to the section column of both the section table and the postings
        /// table.
        /// </summary>
        private static class Sections
        {
            public const string SalesTax = "SalesTax";
            public const string AcquisitionTax = "AcquisitionTax";
            public const string InputTax = "InputTax";
            public const string NoVat = "NoVat";
        }

        /// <summary>
        /// These labels are written only to the subSection column and never to posting rows.
        /// </summary>
        private static class SubSections
        {
            public const string MaterialAndServiceCosts = "MaterialAndServiceCosts";
            public const string OperatingExpenses = "OperatingExpenses";
            public const string AdjustmentsAndReductionsSection = "AdjustmentsAndReductionsSection";
            public const string NoCategorySection = "NoCategorySection";
        }

        /// <summary>
        /// The base filter is created first, and any error from it is returned unchanged. The
        /// reporting period defaults to the client's current fiscal year. The fiscal-year bounds
        /// are left empty so that GetFilter can resolve them.
        /// </summary>
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            var ret = base.CreateFilter(TZ_CI);
            if (ret != TzCommandError.NotError)
                return ret;

            m_reportFilter.Columns.Add("fiscalYearDateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("fiscalYearDateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("currencyCode", typeof(string));
            m_reportFilter.Columns.Add("selectedPeriodType", typeof(int));
            m_reportFilter.Columns.Add("withDetails", typeof(bool));
            m_reportFilter.Columns.Add("withDifferencePostings", typeof(bool));

            m_reportFilter.Rows[0]["dateFrom"] = TZ_CI.FiscalYearRow[TzFiscalYearFilter.DateFrom].DateTimeValue;
            m_reportFilter.Rows[0]["dateUntil"] = TZ_CI.FiscalYearRow[TzFiscalYearFilter.DateUntil].DateTimeValue;
            m_reportFilter.Rows[0]["currencyCode"] = string.Empty;
            // The default period is the whole fiscal year, the reconciliation period.
            m_reportFilter.Rows[0]["selectedPeriodType"] = (int)VatPeriodType.Reconciliation;
            m_reportFilter.Rows[0]["withDetails"] = false;
            m_reportFilter.Rows[0]["withDifferencePostings"] = false;


            return TzCommandError.NotError;
        }

        /// <summary>
        /// Fills in missing fiscal-year bounds after the base filter has been read. It looks for
        /// this client's fiscal year whose range contains dateUntil, since DateFrom must be at most
        /// dateUntil and DateUntil at least dateUntil. It takes the first matching row, or falls
        /// back to the client's current fiscal year when none matches. Bounds that were already
        /// given are left as they are.
        /// </summary>
        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            var ret = base.GetFilter(TZ_CI, dtFilter);
            if (ret != TzCommandError.NotError)
                return ret;

            if (FilterRow.IsNull("fiscalYearDateFrom") || FilterRow.IsNull("fiscalYearDateUntil"))
            {
                var dateUntil = (DateTime)FilterRow["dateUntil"];

                var dbSelect = new TzDBManager(TZ_CI, false)
                {
                    Table = TzTable.TABLE_FiscalYear,
                };
                dbSelect.SelFlt = dbSelect.SelFlt.Empty | TzFiscalYearFilter.DateFrom | TzFiscalYearFilter.DateUntil;

                dbSelect.Criteria.Add(TzFiscalYearFilter.DateFrom, TzSQLOperator.LessEqual, dateUntil, true);
                dbSelect.Criteria.Add(TzFiscalYearFilter.DateUntil, TzSQLOperator.GreaterEqual, dateUntil, true);
                dbSelect.Criteria.Add(TzFiscalYearFilter.Client, TzSQLOperator.Equals, TZ_CI.ClientID, true);

                // A failed query ends the method with its error, leaving the bounds empty.
                ret = dbSelect.dbSelect(out TzDataTable dtFiscalYear);
                if (ret != TzCommandError.NotError)
                    return ret;

                if (dtFiscalYear.Rows.Count > 0)
                {
                    FilterRow["fiscalYearDateFrom"] = dtFiscalYear.Rows[0][TzFiscalYearFilter.DateFrom].DateTimeValue;
                    FilterRow["fiscalYearDateUntil"] = dtFiscalYear.Rows[0][TzFiscalYearFilter.DateUntil].DateTimeValue;
                }
                else
                {
                    FilterRow["fiscalYearDateFrom"] = TZ_CI.FiscalYearRow[TzFiscalYearFilter.DateFrom].DateTimeValue;
                    FilterRow["fiscalYearDateUntil"] = TZ_CI.FiscalYearRow[TzFiscalYearFilter.DateUntil].DateTimeValue;
                }
            }
            // When the bounds were already set, ret still holds the base result, which is NotError
            // at this point.
            return ret;
        }
    }
}
