/*
 * Receivables variant of the open-invoices preset.
 */
namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

/// <summary>
/// Adds nothing; all settings and hooks come from OpenInvoices.
/// </summary>
internal class ReceivablesOpenInvoices : OpenInvoices;
