/*
 * Abstract base holding a record of two strings, three optional dates, two detail objects and five
 * collections, exposed through properties, with the standard dispose pattern. Subclasses supply
 * the key and override Dispose(bool) to release anything they own.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal abstract class wcriee : wcrilh, System.IDisposable
    {
        /// <summary>
        /// Subclasses must supply this; nothing in this class reads it.
        /// </summary>
        public abstract string LicenseKey { get; }

        protected wcriee()
        {
            // All five collections are created here because their properties have no setter, so
            // callers can only fill them in place through the returned references.
            firstNames = new List<string>();
            secondNames = new List<string>();
            thirdEntries = new wcrilt();
            secondEntries = new List<wcrilc>();
            firstEntries = new List<wcrilb>();
        }

        public string uetsjz
        {
            get { return firstText; }
            set { firstText = value; }
        }

        public string uetska
        {
            get { return secondText; }
            set { secondText = value; }
        }

        public System.DateTime? uetskb
        {
            get { return firstDate; }
            set { firstDate = value; }
        }

        public System.DateTime? uetskc
        {
            get { return secondDate; }
            set { secondDate = value; }
        }

        public System.DateTime? uetskd
        {
            get { return thirdDate; }
            set { thirdDate = value; }
        }

        public wcrilj uetske
        {
            get { return primaryDetail; }
            set { primaryDetail = value; }
        }

        public wcriln uetskf
        {
            get { return secondaryDetail; }
            set { secondaryDetail = value; }
        }

        public ICollection<string> uetskg
        {
            get { return firstNames; }
        }

        public ICollection<string> uetskh
        {
            get { return secondNames; }
        }

        public ICollection<wcrilb> uetski
        {
            get { return firstEntries; }
        }

        public ICollection<wcrilc> uetskj
        {
            get { return secondEntries; }
        }

        public System.Collections.Generic.ICollection<wcriiw> uetskk
        {
            // Exposed as ICollection<wcriiw>, so wcrilt must implement that interface for this
            // conversion to compile.
            get { return thirdEntries; }
        }

        private string firstText;

        private System.DateTime? firstDate;

        private System.DateTime? secondDate;

        private System.DateTime? thirdDate;

        private string secondText;

        private wcrilj primaryDetail;

        private wcriln secondaryDetail;

        private System.Collections.Generic.ICollection<string> firstNames;

        private System.Collections.Generic.ICollection<string> secondNames;

        private System.Collections.Generic.ICollection<wcrilb> firstEntries;

        private System.Collections.Generic.ICollection<wcrilc> secondEntries;

        private wcrilt thirdEntries;

        ~wcriee()
        {
            // The finalizer and Dispose() each pass a flag computed from wcrmye.sqfrgc, with
            // arguments 3 and 2 respectively.
            Dispose(wcrmye.sqfrgc(3) != 0);
        }
        public void Dispose()
        {
            Dispose(wcrmye.sqfrgc(2) != 0);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from running
            // Dispose(bool) a second time.
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Empty in this class, so a subclass that owns resources must override it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
