/*
 * Sealed subclass whose constructor hands its base a value built from 80.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class PresetOption80 : shygmy
    {
        public PresetOption80() : base(shyhmb.dpdmfl(80))
        {
        }
    }
}
