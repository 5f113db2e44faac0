/*
 * Static helpers map strings to strings, decoding inputs with wcrjdl.efvshd and encoding results
 * with wcrjdl.efvsgw. dwfhxj feeds password bytes, the decoded salt and a count into a generator
 * over a wcrkiv digest. dwfhxk and dwfhxl run text through a cipher that CreateCipher builds fresh
 * on each call, so calls share no cipher state. dwfhxm encodes bytes drawn from wcrjgt.lpaylb.
 */
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal class wcrjaf
    {
        public static string dwfhxj(string password, string salt)
        {
            byte[] z = Encoding.UTF8.GetBytes(password);
            var digest = new wcrkiv();
            var generator = new wcrkfi(digest);
            generator.taagya(z, wcrjdl.efvshd(salt), wcrmye.sqfrgc(59));
            // The requested size is digest.yttulh() multiplied by sqfrgc(4), so it scales with the
            // digest created above.
            var derivedKey = (wcrkap)generator.vgjxtd(digest.yttulh() * wcrmye.sqfrgc(4));
            return wcrjdl.efvsgw(derivedKey.favsmr());
        }

        public static string dwfhxk(string cipherText, string key, string iv)
        {
            byte[] test =
                CreateCipher(wcrmye.sqfrgc(3) != 0, key, iv)
                .udsnbh(wcrjdl.efvshd(cipherText));
            return Encoding.UTF8.GetString(test, wcrmye.sqfrgc(3), test.Length);
        }

        public static string dwfhxl(string plainText, string key, string iv)
        {
            return wcrjdl.efvsgw(
                    CreateCipher(wcrmye.sqfrgc(2) != 0, key, iv)
                    .udsnbh(Encoding.UTF8.GetBytes(plainText)));
        }

        public static string dwfhxm(int length)
        {
            // A length of 0 yields an empty array, and a negative length throws OverflowException
            // here.
            var res = new byte[length];
            var interim = wcrjgt.lpaylb(wcrmyh.sqfrgm("", 61618), wcrmye.sqfrgc(2) != 0);
            interim.NextBytes(res);
            return wcrjdl.efvsgw(res);
        }

        private static wcrjpk CreateCipher(bool forEncryption, string key, string iv)
        {
            wcrjpk c = new wcrkbv(new wcrkcq(new wcrkgy()), new wcrkbt());
            var cipherParameters = new wcrkap(wcrjdl.efvshd(key));
            wcrjpo cipherParameters2;
            // If iv is null or shorter than sqfrgc(2) characters, udsnas receives the key
            // parameters alone, without wrapping.
            if (iv != null && iv.Length >= DrabeRelCode.wcrmye.sqfrgc(2))
            {
                cipherParameters2 = new wcrkax(cipherParameters, wcrjdl.efvshd(iv));
            }
            else
            {
                cipherParameters2 = cipherParameters;
            }

            var par = cipherParameters2;
            // udsnas runs before the cipher is returned, so callers can call udsnbh on it
            // directly.
            c.udsnas(forEncryption, par);
            return c;
        }
    }
}
