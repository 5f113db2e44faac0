/*
 * Positional record holding the input for building a declaration: VAT groups, header data, option
 * flags, period dates and the localizer for messages.
 */
using Obbenix.Fa.EVat.Localization;

namespace Obbenix.Fa.EVat.Transformation;

public record VatSource(IReadOnlyList<VatGroup> Groups, string OrganisationName, string BusinessReferenceId, bool Simplified, bool PaymentBased, bool Reconciliation, bool SwissRounding, DateTime DateFrom, DateTime DateUntil, DateTime ReportDate, string VatNumber, string DescriptionVariousDeduction, ILocalizer Localizer);
