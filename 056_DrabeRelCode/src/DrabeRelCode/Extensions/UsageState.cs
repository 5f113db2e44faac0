/*
 * Holds the shared state of usage tracking: the current upnmju session, the most recent exception
 * and three dictionaries of UsageCounter objects keyed by UsageKey. Because UsageKey implements
 * IEquatable, the dictionaries match entries on equal name and category strings.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
  internal sealed class UsageState
    {
        private upnmju session;

        private Exception lastError;

        private readonly Dictionary<UsageKey, UsageCounter> primaryCounters;

        private readonly Dictionary<UsageKey, UsageCounter> secondaryCounters;

        private readonly Dictionary<UsageKey, UsageCounter> tertiaryCounters;

        public upnmju Session
        {
            get
            {
                return session;
            }
            set
            {
                session = value;
            }
        }

        /// <summary>
        /// Write-only: the exception can be stored through this type but not read back.
        /// </summary>
        public Exception LastError
        {
            set
            {
                lastError = value;
            }
        }

        public Dictionary<UsageKey, UsageCounter> PrimaryCounters
        {
            get
            {
                return primaryCounters;
            }
        }

        public Dictionary<UsageKey, UsageCounter> SecondaryCounters
        {
            get
            {
                return secondaryCounters;
            }
        }

        public Dictionary<UsageKey, UsageCounter> TertiaryCounters
        {
            get
            {
                return tertiaryCounters;
            }
        }
    }
}
