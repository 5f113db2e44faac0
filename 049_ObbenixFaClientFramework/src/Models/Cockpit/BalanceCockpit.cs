/*
 * Declares an empty public cockpit model class holding no data.
 */
namespace Obbenix.Fa.Client.Framework.Models.Cockpit
{
    public class BalanceCockpit
    {
    }
}
