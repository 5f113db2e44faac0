/*
 * Builds a wcrkxh-based structure either from an encoded value or from a public key passed through
 * wcrjar.rrercs.
 */
using System;
using Org.BouncyCastle.Security.Certificates;

namespace DrabeRelCode.Extensions
{
    sealed class SubjectKeyIdentifierStructure : wcrkxh
    {
        public SubjectKeyIdentifierStructure(wcrksc encodedValue): base((wcrksc)wcrjbw.mcnxaw(encodedValue))
        {
        }
        /// <summary>
        /// Any failure becomes a CertificateParsingException whose message carries the caught
        /// exception's text.
        /// </summary>
        static wcrksc FromKey(wcrjow publicKey)
        {
            wcrksc ret_val;
            try {
                ret_val = (wcrksc)new wcrkxh (wcrjar.rrercs (publicKey)).yyevjr ();
            } catch (Exception bcex) {
                throw new CertificateParsingException (wcrmyh.sqfrgm("", 63383) + bcex.ToString());
            }
            return ret_val;
        }
        public SubjectKeyIdentifierStructure(wcrjow publicKey): base(FromKey(publicKey))
        {
        }
    }
}
