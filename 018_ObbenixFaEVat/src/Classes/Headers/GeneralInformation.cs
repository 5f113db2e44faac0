/*
 * Holds the general header of a declaration. The constructor sets the three strings to empty and
 * creates a SendingApplication, so a new instance has no null members. Both reporting period
 * bounds carry a date-only format through VatXmlFormat, while GenerationTime carries none.
 */
using Obbenix.Fa.EVat.XML;

namespace Obbenix.Fa.EVat.Classes.Headers;

public class GeneralInformation
{
    public GeneralInformation()
    {
        Uid = string.Empty;
        OrganisationName = string.Empty;
        BusinessReferenceId = string.Empty;
        SendingApplication = new();
    }

    public string Uid { get; set; }

    public string OrganisationName { get; set; }

    public DateTime GenerationTime { get; set; }

    [VatXmlFormat(Format = "yyyy-MM-dd")] public DateTime ReportingPeriodFrom { get; set; }

    [VatXmlFormat(Format = "yyyy-MM-dd")] public DateTime ReportingPeriodTill { get; set; }

    public int TypeOfSubmission { get; set; }

    public int FormOfReporting { get; set; }

    public string BusinessReferenceId { get; set; }

    public SendingApplication SendingApplication { get; set; }
}
