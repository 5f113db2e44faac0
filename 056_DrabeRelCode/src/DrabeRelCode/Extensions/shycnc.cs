/*
 * Holds one license's data: a key fixed at construction, two text values, a creation time in UTC,
 * three optional dates, two info objects, four lists and a feature collection. Both constructors
 * call Initialize, which sets the primary text to an empty string and gives each collection a
 * fresh empty instance. The secondary text, dates and info objects start as null. tmsvpz and
 * tmsvqa report whether the feature collection's jhvtpi finds a "Redaction" or an "OCR" entry, and
 * ibkcnf and the finalizer both clear the key.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions {
    sealed class shycnc: shycod
    {
        string licenseKey;
        public string LicenseKey { get { return licenseKey; } }
        string primaryText;
        public string tmsvqb
        {
            get { return primaryText; }
            set { primaryText = value; }
        }
        string secondaryText;
        public string tmsvqc
        {
            get { return secondaryText; }
            set { secondaryText = value; }
        }
        /// <summary>
        /// Set by the field initializer when the object is created and readable only afterwards, so
        /// it records construction time.
        /// </summary>
        private DateTime createdUtc = DateTime.UtcNow;
        public DateTime tmsvpy { get { return createdUtc; } }
        System.DateTime? firstDate;
        public System.DateTime? tmsvqd
        {
            get { return firstDate; }
            set { firstDate = value; }
        }
        System.DateTime? secondDate;
        public System.DateTime? tmsvqe
        {
            get { return secondDate; }
            set { secondDate = value; }
        }
        System.DateTime? thirdDate;
        public System.DateTime? tmsvqf
        {
            get { return thirdDate; }
            set { thirdDate = value; }
        }
        shycof statusInfo;
        public shycof tmsvqg
        {
            get { return statusInfo; }
            set { statusInfo = value; }
        }
        shycoj typeInfo;
        public shycoj tmsvqh
        {
            get { return typeInfo; }
            set { typeInfo = value; }
        }
        System.Collections.Generic.ICollection<string> firstNames;
        public System.Collections.Generic.ICollection<string> tmsvqi
        {
            get { return firstNames; }
        }
        System.Collections.Generic.ICollection<string> secondNames;
        public System.Collections.Generic.ICollection<string> tmsvqj
        {
            get { return secondNames; }
        }
        System.Collections.Generic.ICollection<shycnx> firstItems;
        public System.Collections.Generic.ICollection<shycnx> tmsvqk
        {
            get { return firstItems; }
        }
        System.Collections.Generic.ICollection<shycny> secondItems;
        public System.Collections.Generic.ICollection<shycny> tmsvql
        {
            get { return secondItems; }
        }
        shycop features;
        /// <summary>
        /// Returns the shycop field as ICollection&lt;shycls&gt;, which compiles only because
        /// shycop implements that interface.
        /// </summary>
        public System.Collections.Generic.ICollection<shycls> tmsvqm
        {
            get { return features; }
        }
        public bool tmsvpz
        {
            // Compares jhvtpi's result with null, so a lookup that finds nothing gives false.
            get { return features.jhvtpi("Redaction") != null; }
        }
        public bool tmsvqa
        {
            get { return features.jhvtpi("OCR") != null; }
        }
        public shycnc()
        {
            // The public constructor starts with an empty key, while the internal one below takes
            // the key it is given.
            licenseKey = String.Empty;
            Initialize();
        }
        internal shycnc(string aqn)
        {
            licenseKey = aqn;
            Initialize();
        }
        void Initialize()
        {
            primaryText = String.Empty;
            features = new shycop();
            firstNames = new List<string>();
            secondItems = new List<shycny>();
            firstItems = new List<shycnx>();
            secondNames = new List<string>();
        }
        /// <summary>
        /// Runs Dispose(false) when the object is collected without ibkcnf having been called.
        /// </summary>
        ~shycnc()
        {
            Dispose(false);
        }
        public void ibkcnf()
        {
            Dispose(true);
            // Suppressing finalization after the explicit clear keeps the finalizer from running
            // Dispose a second time.
            System.GC.SuppressFinalize(this);
        }
        void Dispose(bool disposing)
        {
            // Only the key is cleared, whatever the flag says. After this LicenseKey returns null
            // and every other value stays.
            licenseKey = null;
        }
    }
}
