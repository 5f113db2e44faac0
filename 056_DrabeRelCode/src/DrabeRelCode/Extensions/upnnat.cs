/*
 * Returns the current UTC tick count multiplied by a factor read once from qvqupb(45) into a
 * static field.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    using static upnrho;

    internal sealed class upnnat
    {
        private static long tickMultiplier = (long)qvqupb(45);

        public static long sfdxhu()
        {
            return (DateTime.UtcNow.Ticks * tickMultiplier);
        }
    }
}
