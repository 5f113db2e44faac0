/*
 * Immutable records for a response that holds a tree of items, where each item nests child items
 * and maps column names to decimal values, plus column names and errors.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record CoaResponse(IReadOnlyList<CoaResponseItem> CoaItems, IReadOnlyList<string> ColumnNames, 
    List<ColumnError> Errors, IList<string> ErrorColumnNames);

public record CoaResponseItem(int Id, string Code, string Name, int TreeItemType, IReadOnlyList<CoaResponseItem> CoaTreeViewItems, 
    IDictionary<string, decimal> ColumnValues);
