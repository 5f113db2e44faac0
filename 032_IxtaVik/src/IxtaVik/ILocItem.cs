/*
 * Pairs a numeric text ID with its text; both are settable.
 */
using System.Resources;

namespace IxtaVik
{
    public interface ILocItem
    {
        int     TextID {get; set;}
        string  Text {get; set;}
    }
}
