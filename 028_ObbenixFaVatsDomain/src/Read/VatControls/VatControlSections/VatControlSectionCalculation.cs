/*
 * Turns VAT account lines into VAT control rows. Lines are grouped by effective VAT, then by
 * account and rate. Each account group is summed, recalculated and flagged from its highlighted
 * messages. Empty results are then pruned. The shared VatControlSectionContext supplies
 * currencies, settings, saved reports and definition rates.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.Calculations;
using Obbenix.Fa.Vats.Domain.Read.Messages;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.VatControls;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections
{
    internal static partial class VatControlSectionCalculation
    {

        /// <summary>
        /// An empty list gives false here and in the warning check, and any message that is not an
        /// error counts as a warning.
        /// </summary>
        public static bool HasHighlightedErrors(IReadOnlyList<VatControlMessageType> highlightedMessages) => highlightedMessages.Any(m => m.IsError);

        public static bool HasHighlightedWarnings(IReadOnlyList<VatControlMessageType> highlightedMessages) => highlightedMessages.Any(m => !m.IsError);



        /// <summary>
        /// Pairs a source line with the VAT used as its outer grouping key, in place of Source.Vat.
        /// </summary>
        internal sealed record VatControlSectionAmount(VatAccountAmount Source, Vat EffectiveVat);
        public static IReadOnlyList<VatControlVatAmount> BuildVatAmounts(
            IEnumerable<VatControlSectionAmount> vatAccountAmounts,
            VatControlSectionContext context) =>
            vatAccountAmounts
                .GroupBy(x => x.EffectiveVat)
                .Select(group =>
                {
                    // The anonymous key compares Account and Rate by value, so lines sharing both
                    // merge into one row. Rows whose amount equals VatControlAmount.Empty are
                    // dropped, so the group total and flags reflect only the kept rows. VAT groups
                    // left with no rows are removed, and the rest are sorted by Vat.Code.
                    var g = group
                        .GroupBy(vatAccountAmount => new { vatAccountAmount.Source.Account, vatAccountAmount.Source.Rate })
                        .Select(accountGroup => ToVatControlAccountAmount(accountGroup, context))
                        .Where(accountAmount => accountAmount.Amount != VatControlAmount.Empty)
                        .ToArray();

                    return new VatControlVatAmount(group.Key, g, SumAmounts(g.Select(x => x.Amount)), g.Any(x => x.HasHighlightedErrors), g.Any(x => x.HasHighlightedWarnings));
                })
                .Where(vatAmount => vatAmount.AccountAmounts.Count > 0)
                .OrderBy(x => x.Vat.Code)
                .ToArray();

        public static VatControlAccountAmount ToVatControlAccountAmount(IEnumerable<VatControlSectionAmount> vatAccountAmounts, VatControlSectionContext context)
        {
            // The sequence is materialized because it is read several times. It must be non-empty,
            // or First throws. The row's account, date, modify date and rate all come from the
            // first line.
            var materialized = vatAccountAmounts.ToArray();
            var first = materialized.First().Source;
            var _ = materialized.First().EffectiveVat;
            // Messages are gathered per line with the context's effective definition rate for that
            // line's VAT and date. They are deduplicated, then narrowed against the context's
            // highlighted set, and both flags are derived from the narrowed list.
            var highlightedMessages = FilterHighlightedMessages(
                materialized
                    .SelectMany(vatAccountAmount => VatControlMessageService.GetMessages(
                            vatAccountAmount.Source.Date,
                            vatAccountAmount.Source.Account,
                            vatAccountAmount.Source.Rate.Rate,
                            context.GetEffectiveDefinitionRate(vatAccountAmount.Source.Vat, vatAccountAmount.Source.Date),
                            vatAccountAmount.Source.ModifyDate,
                            vatAccountAmount.Source.Vat,
                            context.SavedVatReports,
                            context.VatSettings.IncludeInvisibleMessages))
                    .Distinct()
                    .ToArray(),
                context.HighlightedMessages);

            var hasHighlightedErrors = HasHighlightedErrors(highlightedMessages);
            var hasHighlightedWarnings = HasHighlightedWarnings(highlightedMessages);

            return new VatControlAccountAmount(first.Account, first.Date, first.ModifyDate, first.Rate, CalculateDifferenceAmount(materialized, context), highlightedMessages, hasHighlightedErrors, hasHighlightedWarnings);
        }
        public static VatControlAccountAmount ToNoVatControlAccountAmount(IEnumerable<VatAccountAmount> vatAccountAmounts, VatControlSectionContext context)
        {
            var g = ToVatControlAccountAmount(vatAccountAmounts.ToArray().Select(vatAccountAmount => new VatControlSectionAmount(vatAccountAmount, vatAccountAmount.Vat)), context);

            // Non-debit accounts get all four amounts negated, e.g. net 100 and VAT 21 become -100
            // and -21.
            return !g.Account.AccountType.Debit
                ? g with
                {
                    Amount = new VatControlAmount(
                        -g.Amount.NetAmount,
                        -g.Amount.VatAmount,
                        -g.Amount.CalcualtedVatAmount,
                        -g.Amount.DifferenceAmount)
                }
                : g;
        }

        public static VatControlAmount CalculateDifferenceAmount(
            IEnumerable<VatControlSectionAmount> vatAccountAmounts,
            VatControlSectionContext context)
        {
            var lines = vatAccountAmounts
                .Select(x => new { Amount = VatReportingCalculation.ProjectAmount(x.Source.Amount, context.RequestedCurrency, context.TenantCurrency), x.Source.Rate })
            .ToArray();

            // DefaultIfEmpty keeps Aggregate from throwing when there are no lines, yielding
            // Amount.Empty instead.
            var aggregatedAmount = lines
                .Select(x => x.Amount)
                .DefaultIfEmpty(Amount.Empty)
                .Aggregate((sum, current) => sum + current);

            // The first line's rate stands for the whole group. With no lines or a null rate, both
            // recalculated amounts are empty; otherwise the projected total is recalculated with
            // that rate, its quote and the simplified setting.
            var rate = lines.FirstOrDefault()?.Rate;
            var vatRecalculation = rate is null
                ? new VatAmountCalculation.VatRecalculation(CurrencyAmount.Empty, CurrencyAmount.Empty)
                : VatAmountCalculation.Recalculate(aggregatedAmount, rate.Rate, rate.Quote, false, context.VatSettings.Simplified);

            return new VatControlAmount(aggregatedAmount.NetAmount.Value, aggregatedAmount.VatAmount.Value, vatRecalculation.CalculatedVatAmount.Value, vatRecalculation.DifferenceAmount.Value);
        }

        /// <summary>
        /// Seeded with Empty, so an empty input sums to Empty rather than throwing.
        /// </summary>
        public static VatControlAmount SumAmounts(IEnumerable<VatControlAmount> amounts) =>
            amounts.Aggregate(VatControlAmount.Empty, (sum, current) => sum + current);
    }
}
