/*
 * Kinds of chart-of-accounts tree items. Values start at 1, so the default value 0 matches no
 * kind.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public enum CoaTreeItemType
{
    Account=1,
    Group=2,
    Counter=3,
    AccountMirror=4,
    AccountCopy=5,
    Result=6,
    Comment=7
}
