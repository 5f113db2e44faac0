/*
 * Picks the next Id as the current maximum plus one, starting at 1 for an empty list. The next
 * TypeNumber works the same way but starts at 100. Example: Ids 1 and 4 give 5, so gaps are never
 * reused.
 */
using System.ComponentModel;

using Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration;

namespace Fusion.Inscribe.ArchiveBuilder.Helpers
{
    public static class GenericHelper
    {
        public static int GetNextAvailableId(BindingList<BlobTypeItem> list)
        {
            if (!list.Any()) return 1;

            return list.Max(x => x.Id) + 1;
        }

        public static int GetNextTypeNumber(BindingList<BlobTypeItem> list)
        {
            if (!list.Any()) return 100;

            return list.Max(x => x.TypeNumber) + 1;
        }
    }
}
