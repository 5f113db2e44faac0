/*
 * Converts the REST client's VAT control response into the presentation model. The entry ToModel
 * maps each optional section to a VatGroup and each total to a VatControlTotal, passes the
 * currency, period and message lists through unchanged, then folds the section flags into two
 * screen-wide flags. Each section descends through the same chain of ToModel overloads (sub-group,
 * summary, account summary, amounts), and every level copies its own error and warning flags.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    using System;
    using System.Linq;

    using Obbenix.Fa.Rest.Client.Services.Vats;
    using Obbenix.Fa.Shared.Dto.Vat;

    internal static class VatControlModelMapper
    {
        public static VatControlData ToModel(this VatControlDto source)
        {
            // The sales and acquisition converters take their group type from this caller, while
            // the input and no-VAT converters set Input and EmptyVat themselves.
            VatGroup? sales = source.SalesTaxSection?.ToModel(VatGroupType.Sales);
            VatGroup? input = source.InputTaxSection?.ToModel();
            VatGroup? acquisition = source.AcquisitionTaxSection?.ToModel(VatGroupType.Acquisition);
            VatGroup? noVat = source.NoVatSection?.ToModel();

            // Totals is dereferenced without a null check, unlike the sections, so a null list
            // throws here, and an empty list gives an empty array.
            VatControlTotal[] totals = source.Totals.Select(ToModel).ToArray();

            // A missing section counts as false, because the null result of ?. never equals true;
            // for example, sales null and input flagged gives true.
            bool hasErrors = sales?.HasHighlightedErrors == true
                          || input?.HasHighlightedErrors == true
                          || acquisition?.HasHighlightedErrors == true
                          || noVat?.HasHighlightedErrors == true;

            bool hasWarnings = sales?.HasHighlightedWarnings == true
                          || input?.HasHighlightedWarnings == true
                          || acquisition?.HasHighlightedWarnings == true
                          || noVat?.HasHighlightedWarnings == true;

            return new VatControlData(
                sales,
                input,
                acquisition,
                noVat,
                totals,
                source.SelectedCurrency,
                source.AvailableCurrencies,
                source.AllDateRanges,
                source.SelectedPeriod,
                source.PreviousPeriodsRange,
                source.AvailableMessages,
                hasErrors,
                hasWarnings);
        }

        private static VatControlTotal ToModel(this VatControlTotalDto source)
            => new(source.Type, source.Caption, source.State, source.Value.ToModel());

        /// <summary>
        /// The parameter is qualified with global:: because the REST type shares its name with the
        /// model type that the unqualified TotalAmounts in the return type resolves to in this
        /// namespace.
        /// </summary>
        private static TotalAmounts ToModel(this global::Obbenix.Fa.Rest.Client.Services.Vats.TotalAmounts source)
            => new(source.NetAmount, source.VatAmount);

        // --------------------------------------------------------
        // DTO -> Model
        // --------------------------------------------------------

        public static VatGroup ToModel(this SalesTaxSectionDto source, VatGroupType type)
        => new( source.Name,
                source.TotalCaption,
                type,
                source.TotalAmounts.ToModel(),
                source.VatAmounts.Select(ToModel).ToArray(),
                Array.Empty<VatSubGroup>(),
                source.HasHighlightedErrors,
                source.HasHighlightedWarnings,
                false,
                false);

        /// <summary>
        /// This has the same shape as the sales mapping: there are no sub-groups, so an empty array
        /// is passed, and both trailing flags are false.
        /// </summary>
        public static VatGroup ToModel(this AcquisitionTaxSectionDto source, VatGroupType type)
            => new( source.Name,
                source.TotalCaption,
                type,
                source.TotalAmounts.ToModel(),
                source.VatAmounts.Select(ToModel).ToArray(),
                Array.Empty<VatSubGroup>(),
                source.HasHighlightedErrors,
                source.HasHighlightedWarnings,
                false,
                false);

        /// <summary>
        /// Builds the four fixed input sub-groups in this order, then keeps only those whose State
        /// is Visible, so hidden categories never reach the model, and the kept ones keep their
        /// relative order.
        /// </summary>
        public static VatGroup ToModel(this InputTaxSectionDto source)
            => new( source.Name,
                source.TotalCaption,
                VatGroupType.Input,
                source.TotalAmounts.ToModel(),
                source.VatAmounts.Select(ToModel).ToArray(),
                new VatSubGroup?[]
                {
                    source.MaterialAndServiceCostsSection.ToModel(),
                    source.OperatingExpensesSection.ToModel(),
                    source.AdjustmentsAndReductionsSection.ToModel(),
                    source.NoCategorySection.ToModel()
                }.Where(subGroup => subGroup!.State == VatControlVisibilityState.Visible).ToArray()!,
                source.HasHighlightedErrors,
                source.HasHighlightedWarnings,
                false,
                false);

        public static VatGroup ToModel(this NoVatSectionDto source)
        {
            // The no-VAT section has no rate lines, so its accounts are wrapped in a single
            // synthetic summary row.
            AccountSummary[] accounts = source.AccountSummaries.Select(ToModel).ToArray();

            // The synthetic row takes -1 as its Id, uses ItemCaption for both code and
            // description, and reuses the section's totals and flags.
            VatSummary summaryModel = new(
                -1,
                source.ItemCaption,
                source.ItemCaption,
                source.TotalAmounts.ToModel(),
                accounts,
                source.HasHighlightedErrors,
                source.HasHighlightedWarnings);

            // The group therefore lists exactly one summary, whose amounts equal the group's own
            // totals.
            return new VatGroup(
                source.Name,
                source.TotalCaption,
                VatGroupType.EmptyVat,
                source.TotalAmounts.ToModel(),
                [summaryModel],
                Array.Empty<VatSubGroup>(),
                source.HasHighlightedErrors,
                source.HasHighlightedWarnings,
                false,
                false);
        }

        /// <summary>
        /// Passes the REST sub-group's State through so that the input mapping can filter on it
        /// after conversion.
        /// </summary>
        private static VatSubGroup ToModel(this global::Obbenix.Fa.Rest.Client.Services.Vats.VatSubGroup source)
            => new( source.Name,
                source.TotalCaption,
                source.State,
                source.TotalAmounts.ToModel(),
                source.VatAmounts.Select(ToModel).ToArray(),
                source.HasHighlightedErrors,
                source.HasHighlightedWarnings);

        private static VatSummary ToModel(this global::Obbenix.Fa.Rest.Client.Services.Vats.VatSummary source)
            => new( source.Id,
                source.Code,
                source.Description,
                source.TotalAmounts.ToModel(),
                source.AccountSummaries.Select(ToModel).ToArray(),
                source.HasHighlightedErrors,
                source.HasHighlightedWarnings);

        /// <summary>
        /// ToArray gives the model its own array of messages, detached from the source collection.
        /// </summary>
        private static AccountSummary ToModel(this global::Obbenix.Fa.Rest.Client.Services.Vats.AccountSummary source)
        => new( source.id,
                source.Code,
                source.Name,
                source.Rate,
                source.Quote,
                source.Amounts.ToModel(),
                source.Messages.ToArray(),
                source.HasHighlightedErrors,
                source.HasHighlightedWarnings);

        /// <summary>
        /// Unlike TotalAmounts, which carries only net and VAT, per-account amounts also carry the
        /// calculated VAT amount and the difference, copied as given with no arithmetic here.
        /// </summary>
        private static Amounts ToModel(this global::Obbenix.Fa.Rest.Client.Services.Vats.Amounts source)
            => new(source.NetAmount, source.VatAmount, source.CalculatedVatAmount, source.VatAmountDifference);
    }
}
