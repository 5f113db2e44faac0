namespace DrabeRelCode.Extensions
{
    using System;

    /// <summary>
    /// Convert DateTime to an Int64 GUID
    /// </summary>    
    internal sealed class TickIdGenerator
    {
        /// <summary>
        ///  Convert datetime to GUID
        /// </summary>        
        public static long NewId()
        {
            // Calls within the same clock tick return equal values, so uniqueness is not
            // guaranteed.
            return DateTime.UtcNow.Ticks * Multiplier;
        }

        private static long Multiplier = shyhmb.dpdmfl(45);
    }
}
