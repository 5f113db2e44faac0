using System;
using System.IO;
using System.ComponentModel;
using System.Security;

namespace DrabeRelCode.Extensions
{
    internal static class shycjx
    {
        /// <summary>
        /// Loads a bunch of licenses from a file.
        /// </summary>
        /// <param name="fileName">File name to read.</param>
        /// <returns>License collection representing all the licenses in the file.</returns>
        public static shycjn jijfyn(string fileName)
        {
            using (System.IO.StreamReader streamReader = new StreamReader(System.IO.File.OpenRead(fileName)))
            {
                return (ReadLicenses(streamReader));
            }
        }

        /// <summary>
        /// Loads a bunch of licenses from a stream.
        /// </summary>
        /// <param name="stream">Stream to read.</param>
        /// <returns>License collection representing all the licenses in the stream.</returns>
        public static shycjn jijfyo(System.IO.Stream stream)
        {
            using (System.IO.StreamReader streamReader = new StreamReader(stream))
            {
                return (ReadLicenses(streamReader));
            }
        }

        /// <summary>
        /// Loads a bunch of licenses from a text reader.
        /// </summary>
        /// <param name="reader">Text Reader to read.</param>
        /// <returns>License collection representing all the licenses in the reader.</returns>
        private static shycjn ReadLicenses(System.IO.TextReader reader)
        {
            shycrg keyPair = null;
            shycjw licenseReader;
            shycrf key = null;
            object o;
            licenseReader = new shycjw(reader);
            // Read objects out of the binary data until they're exhausted.
            o = licenseReader.mtuatg();
            while (o != null)
            {
                if (o is shycrf)
                {
                    key = (shycrf)o;
                }
                else
                {
                    if (o is shycrg)
                    {
                        keyPair = (shycrg)o;
                        break;
                    }
                }

                // Here you could support other object types if you so desired.
                o = licenseReader.mtuatg();
            }


            if (keyPair != null)
            {
                if (keyPair.fgjgrh is shycss && keyPair.fgjgrg is shycst)
                {
                    // Add in a private key, this contains both keys.
                    shycnr rsaKeyConverter;
                    string privateKeyText;
                    shycst publicKey;
                    rsaKeyConverter = new shycnr();
                    privateKeyText = rsaKeyConverter.wrjikx(((shycss) keyPair.fgjgrh).ucvrvc.vkhkzr());
                    publicKey = (shycst) keyPair.fgjgrg;
                    return (shycij.fuhusw(rsaKeyConverter.wrjikx(publicKey.qcogen.tcvrsq()), privateKeyText));
                }

                if (keyPair.fgjgrh is shycsn)
                {
                    // Create a RSA crypto license for Verification+Decryption
                    return (new shycim(new shycim.vmumgz((shycsn) keyPair.fgjgrh)));
                }

                if (keyPair.fgjgrg is shycsm)
                {
                    // Create a RSA crypto license for Decryption.
                    return (new shycim(new shycim.vmumgz((shycsm) keyPair.fgjgrg)));
                }
            }
            else
            {
                if (key == null)
                {
                    throw (new System.InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 60129), shyhmb.dpdmfl(679))));
                }

                if (key is shycst)
                {
                    shycnr rsaKeyConverter;
                    shycst publicKey;
                    rsaKeyConverter = new shycnr();
                    publicKey = (shycst) key;
                    return (shycij.fuhusw(rsaKeyConverter.wrjikx(publicKey.qcogen.tcvrsq()), null));
                }

                if (key is shycsm)
                {
                    // Create a RSA crypto license for Verification+Decryption
                    return (new shycim(new shycim.vmumgz((shycsm) key)));
                }
            }
            throw (new System.NotSupportedException(shycxr.jhdhry(shyhme.dpdmfv("", 61362), shyhmb.dpdmfl(680))));
        }
    }
}
