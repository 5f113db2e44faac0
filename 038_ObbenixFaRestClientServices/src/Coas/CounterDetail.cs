/*
 * Links a tree item id to a counter operation type.
 */
namespace Obbenix.Fa.Rest.Client.Services.Coas;

public record CounterDetail(int CoaTreeItemId, CounterOperationType Operation);
