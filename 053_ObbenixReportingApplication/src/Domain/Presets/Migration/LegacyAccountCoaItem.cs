namespace Obbenix.Reporting.Application.Domain.Presets.Migration;

// 1:1 projection of a legacy chart-of-accounts tree item assignment (CoaTreeItemCode -> AccountCode).
public record LegacyAccountCoaItem(string AccountCode, string CoaTreeItemCode);
