using System;
namespace DrabeRelCode.Extensions
{
    internal static class StringExtensions
    {
        private static readonly shycmk transformer = new shycmk();

        /// <summary>
        /// Transforms <paramref name="value"/> with the bytes derived from <paramref name="key"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string ApplyKey(this string value, string key)
        {
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return value.ApplyKey(System.Text.Encoding.UTF8.GetBytes(key));
        }

        /// <summary>
        /// Transforms <paramref name="value"/> with the bytes derived from <paramref name="key"/>, using the specified <paramref name="mode"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string ApplyKey(this string value, string key, shycnt mode)
        {
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return transformer.aqnget(value, DeriveKeyBytes(System.Text.Encoding.UTF8.GetBytes(key)), mode);
        }

        /// <summary>
        /// Reverses the transformation of <paramref name="value"/> with the bytes derived from <paramref name="key"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string RevertKey(this string value, string key)
        {
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return value.RevertKey(System.Text.Encoding.UTF8.GetBytes(key));
        }

        /// <summary>
        /// Reverses the transformation of <paramref name="value"/> with the bytes derived from <paramref name="key"/>, using the specified <paramref name="mode"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string RevertKey(this string value, string key, shycnt mode)
        {
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return transformer.aqngew(value, DeriveKeyBytes(System.Text.Encoding.UTF8.GetBytes(key)), mode);
        }

        /// <summary>
        /// Transforms <paramref name="value"/> with the bytes derived from <paramref name="key"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string ApplyKey(this string value, byte[] key)
        {
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return transformer.aqnges(value, DeriveKeyBytes(key));
        }

        /// <summary>
        /// Reverses the transformation of <paramref name="value"/> with the bytes derived from <paramref name="key"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string RevertKey(this string value, byte[] key)
        {
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return transformer.aqngev(value, DeriveKeyBytes(key));
        }

        internal static byte[] DeriveKeyBytes(byte[] key)
        {
            var engine = new shycob(0);
            engine.wfapjg(key, 0, key.Length);
            return engine.wrwtri;
        }

    }
}
