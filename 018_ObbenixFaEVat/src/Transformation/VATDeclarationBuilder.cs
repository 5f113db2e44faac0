/*
 * Base for all declaration builders, with a fixed order in CreateDeclaration. It creates an empty
 * T and fills general information, other flows of funds and turnover computation from group codes.
 * It then computes payable tax through an overridable hook and finally lets the subclass fill its
 * method section. UID normalization runs first and can throw, so a bad identifier stops creation
 * before any amount is read. Amounts are rounded to two decimals; net amounts are the default, and
 * tax amounts are requested with isNet false.
 */
using System.Linq;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Validator;

namespace Obbenix.Fa.EVat.Transformation;

public abstract class VATDeclarationBuilder<T> : IVatDeclarationBuilder where T : VATDeclaration, new()
{
    protected abstract void OnFillDeclaration(T declaration, IEnumerable<VatGroup> groups);

    /// <summary>
    /// Payable tax is the tax amount of code 500 minus that of code 510, so 1200.50 minus 300.25
    /// gives 900.25.
    /// </summary>
    protected virtual decimal OnGetPayableTax(VatSource source)
        => GetAmount(source.Groups, 500, false) - GetAmount(source.Groups, 510, false);

    public VATDeclaration CreateDeclaration(VatSource source)
    {
        var vatDeclaration = new T();

        FillGeneralInformation(vatDeclaration, source);

        //Andere Mittelflüsse
        vatDeclaration.OtherFlowsOfFunds.Subsidies = GetAmount(source.Groups, 900);
        vatDeclaration.OtherFlowsOfFunds.Donations = GetAmount(source.Groups, 910);

        //Umsatzermittlung
        vatDeclaration.TurnoverComputation.TotalConsideration = GetAmount(source.Groups, 200);
        vatDeclaration.TurnoverComputation.SuppliesToForeignCountries = GetAmount(source.Groups, 220);
        vatDeclaration.TurnoverComputation.SuppliesAbroad = GetAmount(source.Groups, 221);
        vatDeclaration.TurnoverComputation.TransferNotificationProcedure = GetAmount(source.Groups, 225);
        vatDeclaration.TurnoverComputation.SuppliesExemptFromTax = GetAmount(source.Groups, 230);
        vatDeclaration.TurnoverComputation.ReductionOfConsideration = GetAmount(source.Groups, 235);

        vatDeclaration.TurnoverComputation.VariousDeduction.AmountVariousDeduction = GetAmount(source.Groups, 280);
        vatDeclaration.TurnoverComputation.VariousDeduction.DescriptionVariousDeduction = source.DescriptionVariousDeduction;

        //a: Steuerbetrag
        vatDeclaration.PayableTax = OnGetPayableTax(source);

        // Runs after the shared sections are set, so a subclass assignment to the same property
        // replaces the shared value.
        OnFillDeclaration(vatDeclaration, source.Groups);

        return vatDeclaration;
    }

    protected virtual void FillGeneralInformation(T declaration, VatSource source)
    {
        declaration.GeneralInformation.Uid = UidNormalizer.Normalize(source.VatNumber, source.Localizer);
        declaration.GeneralInformation.OrganisationName = source.OrganisationName;
        declaration.GeneralInformation.BusinessReferenceId = source.BusinessReferenceId;
        declaration.GeneralInformation.GenerationTime = source.ReportDate;
        declaration.GeneralInformation.ReportingPeriodFrom = source.DateFrom;
        declaration.GeneralInformation.ReportingPeriodTill = source.DateUntil;
        // Reconciliation maps to 3 and a normal submission to 1; payment-based reporting maps to 2
        // and otherwise 1, matching the validator's ranges.
        declaration.GeneralInformation.TypeOfSubmission = source.Reconciliation ? 3 : 1;
        declaration.GeneralInformation.FormOfReporting = source.PaymentBased ? 2 : 1;
    }

    /// <summary>
    /// Midpoints round away from zero, so 2.345 becomes 2.35 and -2.345 becomes -2.35.
    /// </summary>
    protected decimal GetRoundedAmount(decimal amoount)
        => decimal.Round(amoount, 2, MidpointRounding.AwayFromZero);

    /// <summary>
    /// When enabled, this rounds to the nearest 0.05 by scaling by 20. For 12.37, that gives 247.4,
    /// rounded to 247, then 12.35; for 12.375, it gives 12.40.
    /// </summary>
    protected decimal GetSwissRoundedAmount(VatSource source, decimal amount) 
        => source.SwissRounding ? decimal.Round(amount * 20, 0, MidpointRounding.AwayFromZero) / 20 : amount;

    //VatGroupCode
    protected decimal GetAmount(IEnumerable<VatGroup> groups, int code, bool isNet = true) 
        => GetRoundedAmount(GetAmount(groups, (g) => g.Code == code, isNet));

    /// <summary>
    /// Sums NetAmount or Amount over matching groups and rounds the total, which gives 0 when
    /// nothing matches. Nets 10.004 and 0.002 sum to 10.006 and report 10.01; the code-based
    /// overload rounds again without changing the value.
    /// </summary>
    protected decimal GetAmount(IEnumerable<VatGroup> groups, Func<VatGroup, bool> predicate, bool isNet = true) 
        => GetRoundedAmount(groups.Where(predicate).Sum(g => isNet ? g.NetAmount : g.Amount));
}
