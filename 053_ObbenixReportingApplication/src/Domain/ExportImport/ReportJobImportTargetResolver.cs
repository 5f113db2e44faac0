namespace Obbenix.Reporting.Application.Domain.ExportImport;

/// <summary>
/// Decides which ReportJob id the import pipeline should use, based on whether the imported id is free, already claimed
/// by the current tenant, or claimed by a different tenant. Pure — no persistence, no I/O — so it stays unit-testable.
/// </summary>
public static class ReportJobImportTargetResolver
{
    public static ReportJobImportTarget Resolve(
        Guid importedId,
        int? existingOwnerTenantInternalId,
        int currentTenantInternalId,
        Guid newIdIfConflict)
    {
        // No owner means the id is free and can be used as is.
        if (existingOwnerTenantInternalId is null)
            return new ReportJobImportTarget(importedId, ReplaceExisting: false);

        // Same tenant: keep the id and delete the existing row first. A different tenant's row is
        // never touched; the import is re-keyed to newIdIfConflict.
        if (existingOwnerTenantInternalId == currentTenantInternalId)
            return new ReportJobImportTarget(importedId, ReplaceExisting: true);

        return new ReportJobImportTarget(newIdIfConflict, ReplaceExisting: false);
    }
}
