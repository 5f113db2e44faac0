/*
 * Account selection modes, numbered from one so the default zero value matches no member.
 */
using Obbenix.Fa.Client.Framework;

namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

public enum AccountSelectionType
{
    All = 1,
    AccountAndGroups = 2,
}
