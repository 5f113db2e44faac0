/*
 * Reuses the payables open-invoice presets unchanged, adding no properties or reset logic.
 */
#nullable enable

using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;

internal class PayablesOpenInvoicesByParty : PayablesOpenInvoices;
