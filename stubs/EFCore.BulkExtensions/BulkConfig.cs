// Stand-in for EFCore.BulkExtensions' BulkConfig: only the settings 021 sets.
using Microsoft.Data.SqlClient;

namespace EFCore.BulkExtensions;

public class BulkConfig
{
    /// <summary>Command timeout in seconds for the bulk statements; null keeps the context's.</summary>
    public int? BulkCopyTimeout { get; set; }

    /// <summary>Kept for callers that copy it; the EF Core path has no bulk copy to pass it to.</summary>
    public SqlBulkCopyOptions SqlBulkCopyOptions { get; set; }

    /// <summary>Properties rows are matched on for update, upsert and delete; null matches on the primary key.</summary>
    public List<string>? UpdateByProperties { get; set; }
}
