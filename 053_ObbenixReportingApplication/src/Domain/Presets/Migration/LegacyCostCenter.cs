namespace Obbenix.Reporting.Application.Domain.Presets.Migration;

// IsProject is the only category distinction carried over from the legacy master data.
public record LegacyCostCenter(int Id, string Code, bool IsProject);
