/*
 * Holds one password and creates an encryptor and a decryptor for it on first request, caching
 * each so later calls return the same instance. Encryption turns the text into UTF8 bytes, passes
 * them through shychi.yrtliy, then through shycmk.aqngeu with a key built by shycob from the
 * password bytes, and finally through shycnr.wrjikx to get a string. Decryption calls
 * shycnr.wrjikw, shycmk.aqngex and shychi.yrtliz in the opposite order and decodes the bytes as
 * UTF8.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class shyclp : shycln, shyclo
    {
        private string password;
        private shycll encryptor;
        private shyclm decryptor;

        public shyclp(string password)
        {
            // Only null is rejected; an empty password is accepted and changes how the encryptor
            // behaves.
            if (password == null)
            {
                throw new ArgumentNullException(nameof(password));
            }
            this.password = password;
        }
        public shycll rqrliv()
        {
            // Created on the first call and reused afterwards; both the encryptor and the
            // decryptor get the password stored here.
            if (this.encryptor == null)
            {
                this.encryptor = new shyclp.Encryptor(this.password);
            }
            return this.encryptor;
        }
        public shyclm xwribo()
        {
            if (this.decryptor == null)
            {
                this.decryptor = new shyclp.Decryptor(this.password);
            }
            return this.decryptor;
        }

        private sealed class Encryptor : shycll
        {
            private string password;

            public Encryptor(string password)
            {
                this.password = password;
            }
            public string pkgkyl(string text)
            {
                string result;
                // Null or empty input always yields an empty string, whatever the password is.
                if (string.IsNullOrEmpty(text))
                {
                    result = string.Empty;
                }
                else
                {
                    // With an empty password the text is returned as it is, not encoded.
                    if (string.IsNullOrEmpty(this.password))
                    {
                        result = text;
                    }
                    else
                    {
                        byte[] array = shychi.yrtliy(Encoding.UTF8.GetBytes(text));
                        shycmk cipher = new shycmk();
                        shycob keyBuilder = new shycob(0);
                        // The key builder must be fed the password before wrwtri is read on the
                        // next step.
                        keyBuilder.wfapjg(Encoding.UTF8.GetBytes(this.password), 0, this.password.Length);
                        byte[] input = cipher.aqngeu(array, keyBuilder.wrwtri);
                        shycnr encoder = new shycnr();
                        result = encoder.wrjikx(input);
                    }
                }
                return result;
            }
        }
        private sealed class Decryptor : shyclm
        {
            private string password;

            public Decryptor(string password)
            {
                this.password = password;
            }
            public string ontcdc(string text)
            {
                string result;
                // Null or empty input gives an empty string; unlike the encryptor, there is no
                // pass-through case for an empty password.
                if (string.IsNullOrEmpty(text))
                {
                    result = string.Empty;
                }
                else
                {
                    shycnr encoder = new shycnr();
                    byte[] array = encoder.wrjikw(text);
                    shycmk cipher = new shycmk();
                    shycob keyBuilder = new shycob(0);
                    // The key is built the same way as in Encryptor, so both sides use the same
                    // password-derived wrwtri value.
                    keyBuilder.wfapjg(Encoding.UTF8.GetBytes(this.password), 0, this.password.Length);
                    byte[] bytes = shychi.yrtliz(cipher.aqngex(array, keyBuilder.wrwtri));
                    result = Encoding.UTF8.GetString(bytes);
                }
                return result;
            }
        }
    }
}
