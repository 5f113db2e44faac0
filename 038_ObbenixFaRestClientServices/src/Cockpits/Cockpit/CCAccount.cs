/*
 * Carries account rows, each with a code, a name and a map of per-column string values, alongside
 * a list of column names, plus a mutable record describing an error tied to one column of one
 * account.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit
{
    public record CCAccountResponse(IReadOnlyList<CCAccountResponseItem> CCAccountItems,
                                      IReadOnlyList<string> ColumnNames);

    public record CCAccountResponseItem(
        int                                 Id,
        string                              Code,
        string                              Name,
        IDictionary<string, string>         ColumnValues);

    public class ColumnError
    {
        public int AccountId { get; set; }
        public string AccountName { get; set; } = string.Empty;
        public string ColumnId { get; set; } = string.Empty;
        public string ErrorColumnId { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;

        public override string ToString()
        {
            // Puts all five properties on one line; an unset string property prints as empty, not
            // null, because each defaults to string.Empty.
            return $"Account={AccountName} (Id={AccountId}), ColumnId={ColumnId}, ErrorColumnId={ErrorColumnId}, Message={Message}";
        }
    }
}
