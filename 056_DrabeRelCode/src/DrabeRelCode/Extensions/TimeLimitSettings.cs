/*
 * Stores an optional time span and an enabled flag as plain settable properties.
 */
using DrabeRelCode;
using DrabeRelCode.Enumerations;
using RenraDor.Qr.Encoder;
using System;
using System.Drawing.Imaging;
using System.Timers;

namespace DrabeRelCode.Extensions
{
    internal sealed class TimeLimitSettings
    {
        /// <summary>
        /// Null when no span is set; the class never ties this value to IsEnabled.
        /// </summary>
        public TimeSpan? TimeLimit { get; set; }

        public bool IsEnabled { get; set; }
    }
}
