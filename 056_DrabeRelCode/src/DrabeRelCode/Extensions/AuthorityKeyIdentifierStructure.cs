/*
 * Builds a wcrkvx-based structure from an encoded value, a certificate or a public key. The
 * certificate and key forms compute a wcrksf in static helpers, because a base constructor call
 * cannot contain a try block.
 */
using System;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Security.Certificates;

namespace DrabeRelCode.Extensions
{
    sealed class AuthorityKeyIdentifierStructure : wcrkvx
    {
        /// <summary>
        /// The decoded value from wcrjbw.mcnxaw is cast to wcrksf, and the cast throws
        /// InvalidCastException if it has another type.
        /// </summary>
        public AuthorityKeyIdentifierStructure(wcrksc encodedValue): base((wcrksf)wcrjbw.mcnxaw(encodedValue))
        {
        }
        /// <summary>
        /// Any exception in these steps, including a failed cast, is rethrown as
        /// CertificateParsingException with the original kept as the inner exception.
        /// </summary>
        static wcrksf FromCertificate(wcrjau certificate)
        {
            wcrksc byte_string_param = null;
            wcrkwm issuer_name;
            wcrksf ret_val;
            try
            {
                issuer_name = new wcrkwm(wcrjaq.bmqelx(certificate));

                // Only when swxldh equals wcrmye.sqfrgc(20) is joeyht consulted. Otherwise
                // byte_string_param stays null and the else branch builds the value from hrnqrb()
                // instead.
                if (certificate.swxldh == wcrmye.sqfrgc(20))
                {
                    byte_string_param = certificate.joeyht (wcrkya.xkrqnb);
                }

                if (byte_string_param != null)
                {
                    ret_val = (wcrksf)new wcrkvx (((wcrksc)wcrjbw.mcnxaw(byte_string_param)).prrkfj (),
                                          new wcrkwn (issuer_name), certificate.swxldi).yyevjr ();
                }
                else
                {
                    ret_val = (wcrksf)new wcrkvx (wcrjar.rrercs (certificate.hrnqrb ()), new wcrkwn (issuer_name),
                                          certificate.swxldi).yyevjr ();
                }
            }
            catch (Exception bcex)
            {
                throw new CertificateParsingException (wcrmyh.sqfrgm("", 61925), bcex);
            }
            return ret_val;
        }

        static wcrksf FromKey(wcrjow publicKey)
        {
            wcrksf ret_val;
            try
            {
                ret_val = (wcrksf)new wcrkvx(wcrjar.rrercs(publicKey)).yyevjr ();
            }
            catch (Exception bcex)
            {
                // Unlike FromCertificate, the caught exception's text is appended to the message
                // rather than kept as the inner exception.
                throw new InvalidKeyException (wcrmyh.sqfrgm("", 60027) + bcex);
            }
            return ret_val;
        }
        public AuthorityKeyIdentifierStructure(wcrjau certificate): base(FromCertificate(certificate))
        {
        }
        public AuthorityKeyIdentifierStructure(wcrjow publicKey): base(FromKey(publicKey))
        {
        }
    }
}
