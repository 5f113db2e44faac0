/*
 * Carries one balance cockpit between the API and its handlers, with localized texts, category and
 * tenant ids, display flags, an optional chart of accounts, and the selected account areas,
 * accounts and custom columns.
 */
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features;

public record BalanceCockpitDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    Guid CategoryId,
    Guid TenantId,
    bool IsDefault,
    bool IsAutoSaveEnabled,
    bool ShowZeroBalanceAccounts,
    int? ChartOfAccountId,
    IList<int> AccountAreasIds,
    IList<int> AccountsIds,
    IList<CustomColumnDto> CustomColumns
);
