/*
 * Implements a byte-stream cipher built from a key schedule and a swap-and-XOR keystream pass.
 * tfeprk stores a copy of the key, and tfeprl runs the key schedule (pjxnpf) and then the
 * keystream pass (pjxnpe) over the data. Both steps change the shared state array in place.
 * Because every tfeprl call reschedules from the stored key, its output does not depend on earlier
 * calls. tfeprk must be called before tfeprl.
 */
using System;

using Constants = DrabeRelCode.Extensions.wcrqrh;

namespace DrabeRelCode
{

    namespace Extensions
    {
        internal sealed class wcrmcm : wcrmcg
        {
            /// <summary>
            /// Copy of the key taken by tfeprk; it stays null until that call.
            /// </summary>
            private byte[] key;

            /// <summary>
            /// Permutation state whose length matches the loop bound in pjxnpf, so each reset
            /// rewrites every entry.
            /// </summary>
            private readonly byte[] state = new byte[Constants.sqfrgc(17)];

            public byte[] pjxnpe(byte[] data)
            {

                int length = data.Length;
                int num1 = length + Constants.sqfrgc(3);
                byte[] numArray = new byte[num1];
                int x = Constants.sqfrgc(3);
                int y = Constants.sqfrgc(3);
                // Each step advances x, moves y by the state byte at x, swaps the two entries, and
                // XORs the data byte with the entry at the masked sum of both. Since only XOR
                // touches the data, running the same key over the output gives back the input.
                for (int index = Constants.sqfrgc(3); index < num1; index += Constants.sqfrgc(2))
                {
                    x = (x + Constants.sqfrgc(2)) & Constants.sqfrgc(27);
                    y = (state[x] + y) & Constants.sqfrgc(27);
                    byte temp = state[x];
                    state[x] = state[y];
                    state[y] = temp;
                    int num2 = (state[x] + state[y]) & Constants.sqfrgc(27);
                    numArray[index] = (byte)((int)data[index] ^ (int)state[num2]);
                }
                return numArray;
            }

            public void pjxnpf(byte[] keyBytes)
            {

                int offset = Constants.sqfrgc(3);
                int length = keyBytes.Length;
                // Starts from the identity permutation so that the result depends only on the key.
                for (int index = Constants.sqfrgc(3); index < Constants.sqfrgc(17); index += Constants.sqfrgc(2))
                    state[index] = (byte)index;
                int index1 = Constants.sqfrgc(3);
                int index2 = Constants.sqfrgc(3);
                for (int index3 = Constants.sqfrgc(3); index3 < Constants.sqfrgc(17); index3 += Constants.sqfrgc(2))
                {
                    index2 = (keyBytes[index1 + offset] + state[index3] + index2) & Constants.sqfrgc(27);
                    byte temp = state[index3];
                    state[index3] = state[index2];
                    state[index2] = temp;
                    // Key bytes are reused cyclically, so keys shorter than the state still mix
                    // every entry.
                    index1 = (index1 + Constants.sqfrgc(2)) % length;
                }
            }

            public void tfeprk(byte[] buffer, int offset, int count)
            {

                // A fresh array is made, so later changes to the caller's buffer do not affect the
                // stored key.
                key = new byte[count];
                Array.Copy((Array)buffer, offset, (Array)key, Constants.sqfrgc(3), count);
            }

            public byte[] tfeprl(byte[] data, bool flag)
            {

                // Rescheduling here discards the keystream position left by the previous call.
                pjxnpf(key);
                return pjxnpe(data);
            }

            public wcrmce vogvag
            {

                get
                {
                    return (wcrmce)Constants.sqfrgc(9);
                }
            }
        }
    }
}
