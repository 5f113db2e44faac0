/*
 * Abstract base that holds a license's data: title, holder, three optional dates, kind and level
 * values, plus several collections that subclasses fill. Subclasses supply LicenseKey and may
 * override Dispose(bool). Both the public Dispose and the finalizer route into that one hook, each
 * passing a flag computed from upnrho.qvqupb.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal abstract class LicenseRecord : upnmju, IDisposable
    {
        private string title;
        private DateTime? firstDate;
        private DateTime? secondDate;
        private DateTime? thirdDate;
        private string holder;
        private upnmjw kind;
        private upnmka level;
        private ICollection<string> primaryValues;
        private ICollection<string> secondaryValues;
        private ICollection<upnmjo> items;
        private ICollection<upnmjp> entries;
        private upnmkg components;

        public abstract string LicenseKey { get; }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Holder
        {
            get { return holder; }
            set { holder = value; }
        }

        public DateTime? FirstDate
        {
            get { return firstDate; }
            set { firstDate = value; }
        }

        public DateTime? SecondDate
        {
            get { return secondDate; }
            set { secondDate = value; }
        }

        public DateTime? ThirdDate
        {
            get { return thirdDate; }
            set { thirdDate = value; }
        }

        public upnmjw Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        public upnmka Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// The collection properties are get-only, so callers can add or remove elements but cannot
        /// swap the collection instances, which are created in the constructor.
        /// </summary>
        public ICollection<string> PrimaryValues
        {
            get { return primaryValues; }
        }

        public ICollection<string> SecondaryValues
        {
            get { return secondaryValues; }
        }

        public ICollection<upnmjo> Items
        {
            get { return items; }
        }

        public ICollection<upnmjp> Entries
        {
            get { return entries; }
        }

        /// <summary>
        /// Exposes the upnmkg instance only through ICollection&lt;upnmhj&gt;, so callers work with
        /// it as a plain collection of upnmhj.
        /// </summary>
        public ICollection<upnmhj> Components
        {
            get { return components; }
        }

        /// <summary>
        /// Every collection reference is assigned here and nowhere else in this class, so the
        /// collection getters return non-null objects after construction. The strings and dates
        /// start as null.
        /// </summary>
        protected LicenseRecord()
        {
            primaryValues = new List<string>();
            secondaryValues = new List<string>();
            entries = new List<upnmjp>();
            components = new upnmkg();
            items = new List<upnmjo>();
        }

        /// <summary>
        /// Runs only if the object was not disposed, because Dispose suppresses finalization. It
        /// passes the flag computed from upnrho.qvqupb(3) to Dispose(bool).
        /// </summary>
        ~LicenseRecord()
        {
            Dispose(upnrho.qvqupb(3) != 0);
        }

        public void Dispose()
        {
            Dispose(upnrho.qvqupb(2) != 0);
            // Suppressing finalization after disposing stops the finalizer from calling
            // Dispose(bool) a second time for the same object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty hook for subclasses to release their own resources. It receives whichever flag the
        /// explicit Dispose call or the finalizer computed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
