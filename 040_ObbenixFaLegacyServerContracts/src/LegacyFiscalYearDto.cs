/*
 * Immutable positional record holding a fiscal year's identifiers, name and date span.
 */
using System;

namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyFiscalYearDto(
    int Id,
    string Name,
    DateOnly DateFrom,
    DateOnly DateUntil,
    int ResultAccountId,
    int DefaultBudgetId);
