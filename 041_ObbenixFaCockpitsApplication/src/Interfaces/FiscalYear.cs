/*
 * Describes a tenant's name and address along with its fiscal years. Each fiscal year has a date
 * range and the ids of a result account and a default budget.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public record FiscalYear(
    int Id,
    string Name,
    DateTime DateFrom,
    DateTime DateUntil,
    int ResultAccountId,
    int DefaultBudgetId
);

public record TenantInfo(
    string Name,
    string Zip,
    string City,
    string Street,
    List<FiscalYear> FiscalYears
);
