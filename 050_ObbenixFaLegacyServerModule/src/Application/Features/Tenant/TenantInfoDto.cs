using System;
using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

/// <summary>
/// Antwort des <see cref="GetTenantInfoQuery"/>.
/// </summary>
/// <param name="Name">Firmenname.</param>
/// <param name="Zip">Postleitzahl.</param>
/// <param name="City">Ort.</param>
/// <param name="Street">Straße.</param>
/// <param name="VatSimplified">Vereinfachtes Mehrwertsteuerabrechnungsverfahren.</param>
/// <param name="VatPaymentBased">Mehrwertsteuer-Abrechnung nach vereinnahmtem Entgelt.</param>
/// <param name="VatNumber">Mehrwertsteuernummer des Mandanten.</param>
/// <param name="VatSwissRounded">Schweizer Rundung der Mehrwertsteuer.</param>
/// <param name="CurrencyId">ID der Hauswährung.</param>
/// <param name="CurrencyCode">Währungscode.</param>
/// <param name="SubtractPreviousVatReports">Vorherige Mehrwertsteuerabrechnungen
/// in der Mehrwertsteuerabrechnung berücksichtigen.</param>
/// <param name="UseDebtorFreePartyNumber">EDI-Freikreisnummerierung Debitoren (Geschäftspartner).</param>
/// <param name="UseDebtorFreeInvoiceNumber">EDI-Freikreisnummerierung Ausgangsrechnungen.</param>
/// <param name="UseCreditorFreePartyNumber">EDI-Freikreisnummerierung Kreditoren (Geschäftspartner).</param>
/// <param name="UseCreditorFreeInvoiceNumber">EDI-Freikreisnummerierung Eingangsrechnungen.</param>
/// <param name="FiscalYears">Alle Geschäftsjahre des Mandanten.</param>
public record TenantInfoDto(
    string Name,
    string Zip,
    string City,
    string Street,
    bool VatSimplified,
    bool VatPaymentBased,
    string VatNumber,
    bool VatSwissRounded,
    int CurrencyId,
    string CurrencyCode,
    bool SubtractPreviousVatReports,
    bool UseDebtorFreePartyNumber,
    bool UseDebtorFreeInvoiceNumber,
    bool UseCreditorFreePartyNumber,
    bool UseCreditorFreeInvoiceNumber,
    IReadOnlyList<FiscalYear> FiscalYears);

/// <summary>
/// Geschäftsjahr.
/// </summary>
/// <param name="Id">ID des Geschäftsjahres.</param>
/// <param name="Name">Bezeichnung.</param>
/// <param name="DateFrom">Beginn des Geschäftsjahres.</param>
/// <param name="DateUntil">Ende des Geschäftsjahres.</param>
/// <param name="ResultAccountId">Konto-ID des Jahresergebniskontos.</param>
/// <param name="DefaultBudgetId">Standard-Budget.</param>
public record FiscalYear(
    int Id,
    string Name,
    DateOnly DateFrom,
    DateOnly DateUntil,
    int ResultAccountId,
    int DefaultBudgetId);
