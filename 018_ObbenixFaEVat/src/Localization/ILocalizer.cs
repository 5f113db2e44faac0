/*
 * Turns a string key into display text.
 */
namespace Obbenix.Fa.EVat.Localization;

public interface ILocalizer
{
    string Localize(string stringId);
}
