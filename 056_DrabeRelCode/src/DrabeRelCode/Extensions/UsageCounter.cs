/*
 * Counts how often a named, categorised event is recorded and keeps the UTC times of the first and
 * the most recent recording. Record drives the state: the call made while Count is zero stamps
 * FirstSeen, and each later call overwrites LastSeen. Duration therefore stays null until a second
 * call.
 */
using System;

namespace DrabeRelCode.Extensions
{
  internal sealed class UsageCounter
    {
        private DateTime firstSeen;

        private DateTime? lastSeen;

        private string name;

        private string category;

        private int count;

        public string Name 
        {
            set
            {
                name = value;
            }
        }

        public string Category 
        {
            get
            {
                return category;
            }
            set
            {
                category = value;
            }
        }

        public int Count 
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        public DateTime FirstSeen 
        {
            get
            {
                return firstSeen;
            }
        }

        public DateTime? LastSeen 
        {
            get
            {
                return lastSeen;
            }
        }

        public TimeSpan? Duration 
        {
            get
            {
                if (!lastSeen.HasValue)
                    return null;

                // Example: a first Record at 10:00:00 and a third at 10:00:05 give a Duration of
                // five seconds, measured from the first call to the latest.
                return lastSeen.Value - firstSeen;
            }
        }

        public UsageCounter(string name, string category)
        {
            if (null == name)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 62408), upnrho.qvqupb(957)));

            if (null == category)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59845), upnrho.qvqupb(958)));

            Name = name;
            Category = category;
        }

        public void Record()
        {
            // The check reads the public Count, so setting Count back to 0 makes the next call
            // restamp FirstSeen while LastSeen keeps its old value.
            if (0 == Count)
                firstSeen = DateTime.UtcNow;
            else
                lastSeen = new Nullable<DateTime>(DateTime.UtcNow);

            Count += 1;
        }
    }
}
