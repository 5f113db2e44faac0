/*
 * Lists the kinds of node a Coa tree item can be, numbered from 1.
 */
namespace Obbenix.Fa.Rest.Client.Services.Coas;

public enum CoaTreeItemType
{
    Account = 1,
    Group = 2,
    Counter = 3,
    AccountMirror = 4,
    AccountCopy = 5,
    Result = 6,
    Comment = 7
}
