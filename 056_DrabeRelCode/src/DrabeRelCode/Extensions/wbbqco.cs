/*
 * Empty abstract base with a protected constructor and no state or members.
 */
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
    abstract class wbbqco
    {
        protected wbbqco()
        {
        }
    }
}
