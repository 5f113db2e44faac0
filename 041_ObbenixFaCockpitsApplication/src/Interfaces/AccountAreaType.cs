/*
 * Separates balance account areas from nominal ones, which are stored as 0 and 1.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public enum AccountAreaType
{
    BALANCE=0,
    NOMINAL=1
}
