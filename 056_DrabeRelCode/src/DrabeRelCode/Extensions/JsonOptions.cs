/*
 * Holds two settable options, a nullable timeout and an enabled flag, as plain properties over
 * private fields with no checks.
 */
using System;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
namespace DrabeRelCode.Extensions
{
    internal sealed class JsonOptions
    {
        private TimeSpan? timeout;
        private bool isEnabled;
        /// <summary>
        /// Null until assigned; the setter stores any span unchanged, zero or negative included.
        /// </summary>
        public TimeSpan? Timeout
        {
            get { return this.timeout; }
            set { this.timeout = value; }
        }
        /// <summary>
        /// False until set.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.isEnabled = value; }
        }
    }
}

#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
