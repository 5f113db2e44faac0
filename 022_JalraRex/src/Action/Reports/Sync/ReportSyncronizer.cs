using System;
using System.Collections.Generic;
using System.Linq;

namespace JalraRex.Action.Reports.Sync
{
    /// <summary>A report of a report language as the report consolidation compares it.</summary>
    public record ReportItem(Guid Id, string Name, int Size, string FileName);

    /// <summary>Finds the reports of a source database that a target database lacks or holds in another version.</summary>
    public class ReportSyncronizer
    {
        /// <summary>The source reports whose id the target lacks, or whose size or file differs there.</summary>
        public List<ReportItem> Synchronize(IEnumerable<ReportItem> source, IEnumerable<ReportItem> target)
        {
            Dictionary<Guid, ReportItem> existing = target.GroupBy(r => r.Id).ToDictionary(g => g.Key, g => g.First());
            return source.Where(r => !existing.TryGetValue(r.Id, out ReportItem t) || t.Size != r.Size
                || !string.Equals(t.FileName, r.FileName, StringComparison.OrdinalIgnoreCase)).ToList();
        }
    }
}
