/*
 * Turns stored strings back into readable text by XOR-ing their characters. jhdhry passes each
 * request to the single shared KeyTable, which reads its key bytes from an embedded manifest
 * resource when the instance is first created. jhdhrz instead XORs one computed mask into selected
 * characters of a single stored string. Both methods walk the character array from the end toward
 * the start in fixed strides and return a new string, leaving the input unchanged.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class shycxr {
        /// <summary>
        /// Decoding relies on the KeyTable constructor having found the resource; otherwise
        /// keyBytes stays null and indexing it throws a NullReferenceException.
        /// </summary>
        public static string jhdhry(string encoded, int key) {
            return shycxr.KeyTable.Instance.Decode(encoded, key);
        }

        public static string jhdhrz() {
            char[] chars = shyhme.dpdmfv("", 58076).ToCharArray();
            int step = (~((shyhmb.dpdmfl(2442) + shyhmb.dpdmfl(2443) ^ shyhmb.dpdmfl(2444)) - shyhmb.dpdmfl(2445) ^ shyhmb.dpdmfl(2446)) >> shyhmb.dpdmfl(20) ^ shyhmb.dpdmfl(2447)) + shyhmb.dpdmfl(2448) - shyhmb.dpdmfl(2449) + shyhmb.dpdmfl(2450) - shyhmb.dpdmfl(2451);
            int mask = -(-((~(shyhmb.dpdmfl(2437) - shyhmb.dpdmfl(2438)) ^ shyhmb.dpdmfl(2439)) - shyhmb.dpdmfl(2440) >> shyhmb.dpdmfl(9)) + shyhmb.dpdmfl(2441));
            // Visits index chars.Length - step, then every step-th index below it, stopping at the
            // lower bound.
            for (int i = chars.Length - step; i >= ~-shyhmb.dpdmfl(2); i -= step) {
                chars[i] = (char)(chars[i] ^ mask);
            }
            return new string(chars);
        }

        private sealed class KeyTable {
            private static readonly ResourceNameProvider resourceName = () => shyhme.dpdmfv("", 44579);

            public static readonly shycxr.KeyTable Instance = new shycxr.KeyTable();

            private byte[] keyBytes;

            private KeyTable() {
                // A missing resource gives a null stream, so the constructor leaves keyBytes unset
                // instead of throwing.
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName());
                if (stream != null) {
                    keyBytes = new byte[-(~(-shyhmb.dpdmfl(2463) + shyhmb.dpdmfl(2464)) + shyhmb.dpdmfl(2465) ^ shyhmb.dpdmfl(2466))];
                    stream.Read(keyBytes, ~(~(~shyhmb.dpdmfl(2467) ^ shyhmb.dpdmfl(2468)) - shyhmb.dpdmfl(2469)) ^ shyhmb.dpdmfl(2470), keyBytes.Length);
                }
            }

            public string Decode(string text, int key) {
                char[] chars = text.ToCharArray();
                int step = -~-(~(-(shyhmb.dpdmfl(2476) + shyhmb.dpdmfl(2477)) - shyhmb.dpdmfl(2478)) + shyhmb.dpdmfl(2479) << shyhmb.dpdmfl(10) >> shyhmb.dpdmfl(9));
                int lowest = ~-(~shyhmb.dpdmfl(2480) ^ shyhmb.dpdmfl(2481)) + shyhmb.dpdmfl(2482);
                for (int i = chars.Length - step; i >= lowest; i -= step) {
                    // Each character is XOR-ed with the key byte chosen by masking key, OR-ed with
                    // key itself; the cast to char keeps the low 16 bits.
                    chars[i] = (char)(chars[i] ^ (keyBytes[key & ((~shyhmb.dpdmfl(2471) - shyhmb.dpdmfl(2472) << shyhmb.dpdmfl(9) ^ shyhmb.dpdmfl(2473)) - shyhmb.dpdmfl(2474) ^ shyhmb.dpdmfl(2475))] | key));
                }
                return new string(chars);
            }
        }

        private delegate string ResourceNameProvider();

    }
}
