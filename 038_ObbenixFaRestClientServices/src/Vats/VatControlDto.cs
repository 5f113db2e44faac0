using System;
using System.Collections.Generic;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Rest.Client.Services.Vats
{
    /// <summary>
    /// Describes a VAT control where differences must be settled.
    /// </summary>
    public record VatControlDto
    {
        /// <summary>
        /// Parameters are PascalCase so that the Deconstruct below has matching out names. No
        /// argument is null-checked. The lists are kept as given rather than copied, so a caller
        /// holding a mutable list behind one of these references can still change what this record
        /// exposes.
        /// </summary>
        public VatControlDto(SalesTaxSectionDto SalesTaxSection, InputTaxSectionDto InputTaxSection,
            AcquisitionTaxSectionDto AcquisitionTaxSection, NoVatSectionDto NoVatSection,
            IReadOnlyList<VatControlTotalDto> Totals, string SelectedCurrency,
            IReadOnlyList<string> AvailableCurrencies, IReadOnlyList<VatDateRange> AllDateRanges,
            VatDateRange SelectedPeriod, VatPreviousPeriodsRange PreviousPeriodsRange,
            IReadOnlyList<VatControlMessageDefinition> AvailableMessages)
        {
            // Plain assignments. With-expressions copy these through init setters and bypass this
            // constructor, so any validation added here would not run on copies.
            this.SalesTaxSection = SalesTaxSection;
            this.InputTaxSection = InputTaxSection;
            this.AcquisitionTaxSection = AcquisitionTaxSection;
            this.NoVatSection = NoVatSection;
            this.Totals = Totals;
            this.SelectedCurrency = SelectedCurrency;
            this.AvailableCurrencies = AvailableCurrencies;
            this.AllDateRanges = AllDateRanges;
            this.SelectedPeriod = SelectedPeriod;
            this.PreviousPeriodsRange = PreviousPeriodsRange;
            this.AvailableMessages = AvailableMessages;
        }

        #region Properties

        /// <summary>
        /// Output tax sales details.
        /// </summary>
        public SalesTaxSectionDto SalesTaxSection { get; init; }

        /// <summary>
        /// Input VAT purchase details.
        /// </summary>
        public InputTaxSectionDto InputTaxSection { get; init; }

        /// <summary>
        /// Acquisition tax details.
        /// </summary>
        public AcquisitionTaxSectionDto AcquisitionTaxSection { get; init; }

        /// <summary>
        /// No-VAT or exempt sales details.
        /// </summary>
        public NoVatSectionDto NoVatSection { get; init; }

        /// <summary>
        /// Control totals.
        /// </summary>
        public IReadOnlyList<VatControlTotalDto> Totals { get; init; }

        /// <summary>
        /// Selected currency code.
        /// </summary>
        public string SelectedCurrency { get; init; }

        /// <summary>
        /// Available currencies.
        /// </summary>
        public IReadOnlyList<string> AvailableCurrencies { get; init; }

        /// <summary>
        /// VAT periods available for selection.
        /// </summary>
        public IReadOnlyList<VatDateRange> AllDateRanges { get; init; }

        /// <summary>
        /// Currently selected VAT period.
        /// </summary>
        public VatDateRange SelectedPeriod { get; init; }

        /// <summary>
        /// Range of previous VAT periods for comparison.
        /// </summary>
        public VatPreviousPeriodsRange PreviousPeriodsRange { get; init; }

        /// <summary>
        /// Available messages for variance settlement.
        /// </summary>
        public IReadOnlyList<VatControlMessageDefinition> AvailableMessages { get; init; }

        #endregion

        /// <summary>
        /// Positional order must stay the same as the constructor's, since callers deconstruct by
        /// position. Adding, removing or reordering a parameter here changes every deconstruction
        /// pattern that uses this type.
        /// </summary>
        public void Deconstruct(out SalesTaxSectionDto SalesTaxSection, out InputTaxSectionDto InputTaxSection,
            out AcquisitionTaxSectionDto AcquisitionTaxSection, out NoVatSectionDto NoVatSection,
            out IReadOnlyList<VatControlTotalDto> Totals, out string SelectedCurrency,
            out IReadOnlyList<string> AvailableCurrencies, out IReadOnlyList<VatDateRange> AllDateRanges,
            out VatDateRange SelectedPeriod, out VatPreviousPeriodsRange PreviousPeriodsRange,
            out IReadOnlyList<VatControlMessageDefinition> AvailableMessages)
        {
            SalesTaxSection = this.SalesTaxSection;
            InputTaxSection = this.InputTaxSection;
            AcquisitionTaxSection = this.AcquisitionTaxSection;
            NoVatSection = this.NoVatSection;
            Totals = this.Totals;
            SelectedCurrency = this.SelectedCurrency;
            AvailableCurrencies = this.AvailableCurrencies;
            AllDateRanges = this.AllDateRanges;
            SelectedPeriod = this.SelectedPeriod;
            PreviousPeriodsRange = this.PreviousPeriodsRange;
            AvailableMessages = this.AvailableMessages;
        }
    }

    /// <summary>
    /// A VAT control total section.
    /// </summary>
    public record VatControlTotalDto
    {
        /// <summary>
        /// Record equality compares Value by its own value equality, so two totals with equal net
        /// and VAT amounts compare equal even when they hold separate TotalAmounts instances.
        /// </summary>
        public VatControlTotalDto(VatControlTotalType Type, string Caption, VatControlVisibilityState State,
            TotalAmounts Value)
        {
            this.Type = Type;
            this.Caption = Caption;
            this.State = State;
            this.Value = Value;
        }

        #region Properties

        /// <summary>
        /// The type of total.
        /// </summary>
        public VatControlTotalType Type { get; init; }

        /// <summary>
        /// Display caption for this total.
        /// </summary>
        public string Caption { get; init; }

        /// <summary>
        /// Visibility state of this total.
        /// </summary>
        public VatControlVisibilityState State { get; init; }

        /// <summary>
        /// The amounts for this total.
        /// </summary>
        public TotalAmounts Value { get; init; }

        #endregion

        /// <summary>
        /// Order matches the constructor: Type, Caption, State, Value.
        /// </summary>
        public void Deconstruct(out VatControlTotalType Type, out string Caption, out VatControlVisibilityState State,
            out TotalAmounts Value)
        {
            Type = this.Type;
            Caption = this.Caption;
            State = this.State;
            Value = this.Value;
        }
    }

    /// <summary>
    /// Net and VAT amounts for a control total.
    /// </summary>
    public record TotalAmounts
    {
        /// <summary>
        /// Decimal keeps currency amounts exact, so sums of totals do not pick up binary rounding
        /// error.
        /// </summary>
        public TotalAmounts(decimal NetAmount, decimal VatAmount)
        {
            this.NetAmount = NetAmount;
            this.VatAmount = VatAmount;
        }

        #region Properties

        /// <summary>
        /// Net amount (excluding VAT).
        /// </summary>
        public decimal NetAmount { get; init; }

        /// <summary>
        /// VAT amount.
        /// </summary>
        public decimal VatAmount { get; init; }

        #endregion

        /// <summary>
        /// Allows a pattern such as var (net, vat) = total.Value.
        /// </summary>
        public void Deconstruct(out decimal NetAmount, out decimal VatAmount)
        {
            NetAmount = this.NetAmount;
            VatAmount = this.VatAmount;
        }
    }

    /// <summary>
    /// Net, VAT and calculated VAT amounts with their difference.
    /// </summary>
    public record Amounts
    {
        /// <summary>
        /// No check ties the four values together: VatAmountDifference is stored as given and is
        /// not recomputed from VatAmount and CalculatedVatAmount, so a caller can build an instance
        /// whose difference disagrees with the other two. Equality still compares all four fields.
        /// </summary>
        public Amounts(decimal NetAmount, decimal VatAmount, decimal CalculatedVatAmount,
            decimal VatAmountDifference)
        {
            this.NetAmount = NetAmount;
            this.VatAmount = VatAmount;
            this.CalculatedVatAmount = CalculatedVatAmount;
            this.VatAmountDifference = VatAmountDifference;
        }

        #region Properties

        /// <summary>
        /// Net amount (excluding VAT).
        /// </summary>
        public decimal NetAmount { get; init; }

        /// <summary>
        /// Amount as booked; compared with CalculatedVatAmount to give VatAmountDifference.
        /// </summary>
        public decimal VatAmount { get; init; }

        /// <summary>
        /// VAT derived from the net amount, independent of what was booked.
        /// </summary>
        public decimal CalculatedVatAmount { get; init; }

        /// <summary>
        /// The difference between actual and calculated VAT, which must be settled.
        /// </summary>
        public decimal VatAmountDifference { get; init; }

        #endregion

        /// <summary>
        /// Order matches the constructor, with the difference last.
        /// </summary>
        public void Deconstruct(out decimal NetAmount, out decimal VatAmount, out decimal CalculatedVatAmount,
            out decimal VatAmountDifference)
        {
            NetAmount = this.NetAmount;
            VatAmount = this.VatAmount;
            CalculatedVatAmount = this.CalculatedVatAmount;
            VatAmountDifference = this.VatAmountDifference;
        }
    }
}
