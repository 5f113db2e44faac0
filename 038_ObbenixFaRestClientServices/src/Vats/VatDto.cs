using System.Diagnostics.CodeAnalysis;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Rest.Client.Services.Vats;

/// <summary>
/// Die VAT-Datumsbereiche eines Mandanten
/// </summary>
/// <param name="Number">Die VAT-Periode</param>
/// <param name="Year">Das VAT-Jahr</param>
/// <param name="PeriodType">Das VAT-Periodentyp</param>
/// <param name="ShortName">Die Kurzbezeichnung</param>
/// <param name="Name">Die Langbezeichnung</param>
/// <param name="DateFrom">Das Datum von</param>
/// <param name="DateUntil">Bis-Datum</param>
public record VatDateRange(
    int Number,
    int Year,
    VatPeriodType PeriodType,
    string ShortName,
    string Name,
    DateOnly DateFrom,
    DateOnly DateUntil
);

/// <summary>
/// Der Vat-Projektionsstand
/// </summary>
/// <param name="TenantId">Die Mandanten-Id</param>
/// <param name="State">Der Projektionsstatus</param>
/// <param name="Position">Die Grain-Position (nur bei Error)</param>
/// <param name="ModifyDate">Der Modify-Stempel (bei laufender Projektion, kann nicht verarbeitet werden)</param>
/// <param name="LastPostingModifyDate">Der ModifyDate der letzten VatPosting-Zeile (UI-Fortschritt)</param>
/// <param name="Error">Die Error-Message (nur bei Error)</param>
/// <param name="VatPostingCount">Die persistierte Anzahl an VatPostings</param>
/// <param name="VatSummaryCount">Die persistierte Anzahl an VatSummaries</param>
/// <param name="VatReportCount">Die persistierte Anzahl an den VatReports</param>
public record VatProjectionStateDto(
    Guid TenantId,
    string State,
    int Position,
    DateTime? ModifyDate,
    DateTime? LastPostingModifyDate,
    string? Error,
    int VatPostingCount,
    int VatSummaryCount,
    int VatReportCount
);

#region Vat-Differenzbuchungen mit den vorbereiteten Buchungen des Vormonates

/// <summary>
/// Der vorbereitete Datumsbereich des Vormonats zum Vergleich mit den vorhandenen Vat-Buchungen
/// </summary>
/// <param name="DateFrom">Vom-Datum</param>
/// <param name="DateUntil">Bis-Datum</param>
public record VatPreviousPeriodsRange(
    DateOnly DateFrom,
    DateOnly DateUntil
);

/// <summary>
/// Der Vat-Objekt mit den Differenzbuchungen
/// </summary>
/// <param name="Postings">Die berechneten Differenzbuchungen</param>
/// <param name="PreviousPeriodsRange">Der Monats-Range</param>
public record VatDifferencePostingsDto(
    IReadOnlyList<VatPosting> Postings,
    VatPreviousPeriodsRange PreviousPeriodsRange
);

#endregion
