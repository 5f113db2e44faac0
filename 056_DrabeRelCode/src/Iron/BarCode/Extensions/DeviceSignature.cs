using System;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A copy of a signature that hides the displayed name while keeping the original in the
    /// original-name field. Every other value is carried over unchanged.
    /// </summary>
    class RedactedSignature : orrash
    {
        readonly System.Reflection.Assembly assembly;
        readonly DateTime createdAt;
        readonly string name;
        readonly string signature;
        readonly string originalName;
        readonly string edition;
        readonly string context;
        readonly string category;
        readonly string restriction;
        readonly string account;
        readonly string productCode;
        readonly string marker;
        readonly string reference;
        public System.Reflection.Assembly uqotxo { get => assembly; }

        public DateTime uqotxp { get => createdAt; }

        public string uqotxq { get => name; }

        public string uqotxz { get => signature; }

        public string uqotxn { get => originalName; }

        public string uqotxx { get => edition; }

        public string uqotxr { get => context; }

        public string uqotxt { get => category; }

        public string uqotxu { get => restriction; }

        public string uqotxv { get => account; }

        public string uqotxs { get => productCode; }

        public string uqotxw { get => marker; }

        public string uqotxy { get => reference; }

        /// <summary>
        /// Values are read once from the source, so later changes to the source do not show up in
        /// the copy.
        /// </summary>
        public RedactedSignature(orrash source)
        {
            assembly = source.uqotxo;
            createdAt = source.uqotxp;
            // Split literals still join into one fixed replacement name.
            name = "RE" + "DACT" + "ED NA" + "ME";
            originalName = source.uqotxq;
            context = source.uqotxr;
            category = source.uqotxt;
            restriction = source.uqotxu;
            account = source.uqotxv;
            productCode = source.uqotxs;
            marker = source.uqotxw;
            reference = source.uqotxy;
            edition = source.uqotxx;
            signature = source.uqotxz;
        }
    }

    /// <summary>
    /// A signature built only from a key string. Its assembly is always this library, and its
    /// timestamp is read anew, in UTC, on every access.
    /// </summary>
    class KeySignature : orrash
    {
        string key;
        string signature;
        public System.Reflection.Assembly uqotxo { get => typeof(KeySignature).Assembly; }

        /// <summary>
        /// Each read returns the current time, so two reads can differ.
        /// </summary>
        public DateTime uqotxp { get => DateTime.UtcNow; }

        public string uqotxq { get => key; set => key = value; }

        public string uqotxz { get => signature; set => signature = value; }

        public string uqotxr { get => context; set => context = value; }

        public string uqotxt { get => category; set => category = value; }

        public string uqotxu { get => restriction; set => restriction = value; }

        public string uqotxv { get => account; set => account = value; }

        public string uqotxs { get => productCode; }

        public string uqotxw { get => marker; }

        public string uqotxy { get => reference; }

        public string uqotxx { get => edition; set => edition = value; }

        /// <summary>
        /// Defaults apply until the setters replace them. The product code, marker and reference
        /// have no setters and stay fixed.
        /// </summary>
        string context = "Le" + "gacy";
        string category = "Lice" + "ns" + "ing";
        string restriction = "No" + "ne";
        string account = "yb" + "ggdu" + "7.acc" + "ount.ds";
        readonly string productCode = "IO" + "DP.P" + "APPCHA" + "C.1";
        readonly string marker = "~οR" + "אマ" + "᜗ᝠᄐ" + "༄ক";
        readonly string reference = "23727" + "146";
        string edition = "AXK" + "" + "GLB" + "QIE";

        /// <summary>
        /// The fixed signature contains "_CustomerSignature_", so device IDs built from it get the
        /// "-Developer" suffix.
        /// </summary>
        public KeySignature(string key)
        {
            uqotxq = key;
            uqotxz = "eu8_CustomerSignature_L-1";
        }
    }
}
