/*
 * Empty abstract class; it can serve only as a base type within this assembly.
 */
#pragma warning disable CS1591


namespace DrabeRelCode.Extensions
{
    internal abstract class upnqst
    {
    }
}
