/*
 * Produces a byte keystream from a key and IV and XORs it into the input one byte at a time.
 * yfdavt accepts only a kytabs wrapping a kytabk and bounds the IV length. It stores the key and
 * IV, then calls InitializeState to build a byte permutation, accumulator and position. tvhgfc
 * advances that shared state once per byte, so the same call both encrypts and decrypts. yfdavw
 * replays InitializeState to restart the keystream from its first byte.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal class kytajc : kyszqu
    {
        protected byte position;
        /// <summary>
        /// Changed in place by InitializeState and by every tvhgfc call; it stays a permutation
        /// because every change swaps two entries.
        /// </summary>
        protected byte[] permutation;
        protected byte accumulator;
        protected byte[] initVector;
        protected byte[] keyBytes;
        public virtual string yusfpw
        {
            get { return kytdko.bpqyoa("INSFPWLA", 62919); }
        }
        /// <summary>
        /// forEncryption is not read, since XOR with the same keystream undoes itself.
        /// </summary>
        public virtual void yfdavt(bool forEncryption, kyszpz parameters)
        {
            if (!(parameters is kytabs))
            {
                throw new ArgumentException(kytdko.bpqyoa("CNMPYSLB5458BENGWNVSQI3725DEHKZPIEPQ36385864dej", 58691));
            }
            kytabs ivParameters = (kytabs)parameters;
            if (!(ivParameters.cbkadn is kytabk))
            {
                throw new ArgumentException(kytdko.bpqyoa("CNMPYSLB5145BENGWNVSQI3462DEHKZPIEPQ35722ccgfg", 58407));
            }
            kytabk keyParameter = (kytabk)ivParameters.cbkadn;
            initVector = ivParameters.jjfkql();
            if (initVector == null || initVector.Length < kytdkl.bpqynq(2) || initVector.Length > kytdkl.bpqynq(238))
            {
                throw new ArgumentException(kytdko.bpqyoa("EDNQZTLMR690379ADEJKGZOHIOjd", 60892));
            }
            keyBytes = keyParameter.hysgyi();
            InitializeState(keyBytes, initVector);
        }
        protected virtual void InitializeState(byte[] key, byte[] iv)
        {
            accumulator = (byte)kytdkl.bpqynq(3);
            permutation = new byte[kytdkl.bpqynq(17)];
            for (int a = kytdkl.bpqynq(3); a < kytdkl.bpqynq(17); a += kytdkl.bpqynq(2))
            {
                permutation[a] = (byte)a;
            }
            // Key pass: each step folds the current entry and a key byte into accumulator, cycling
            // the key with b % key.Length, then swaps two entries; an empty key makes the modulo
            // throw DivideByZeroException.
            for (int b = kytdkl.bpqynq(3); b < kytdkl.bpqynq(238); b += kytdkl.bpqynq(2))
            {
                accumulator = permutation[accumulator + permutation[b & kytdkl.bpqynq(27)] + key[b % key.Length] & kytdkl.bpqynq(27)];
                byte temp = permutation[b & kytdkl.bpqynq(27)];
                permutation[b & kytdkl.bpqynq(27)] = permutation[accumulator & kytdkl.bpqynq(27)];
                permutation[accumulator & kytdkl.bpqynq(27)] = temp;
            }
            // The IV pass continues from the accumulator the key pass left, so a different IV with
            // the same key gives a different permutation.
            for (int d = kytdkl.bpqynq(3); d < kytdkl.bpqynq(238); d += kytdkl.bpqynq(2))
            {
                accumulator = permutation[accumulator + permutation[d & kytdkl.bpqynq(27)] + iv[d % iv.Length] & kytdkl.bpqynq(27)];
                byte temp = permutation[d & kytdkl.bpqynq(27)];
                permutation[d & kytdkl.bpqynq(27)] = permutation[accumulator & kytdkl.bpqynq(27)];
                permutation[accumulator & kytdkl.bpqynq(27)] = temp;
            }
            position = (byte)kytdkl.bpqynq(3);
        }
        public virtual void yfdavw()
        {
            InitializeState(keyBytes, initVector);
        }
        public virtual byte tvhgfc(byte input)
        {
            // Accumulator and position persist between calls, so each output byte depends on every
            // byte processed since the last initialization.
            accumulator = permutation[accumulator + permutation[position & kytdkl.bpqynq(27)] & kytdkl.bpqynq(27)];
            byte output = permutation[permutation[permutation[accumulator & kytdkl.bpqynq(27)] & kytdkl.bpqynq(27)] + kytdkl.bpqynq(2) & kytdkl.bpqynq(27)];
            byte temp = permutation[position & kytdkl.bpqynq(27)];
            permutation[position & kytdkl.bpqynq(27)] = permutation[accumulator & kytdkl.bpqynq(27)];
            permutation[accumulator & kytdkl.bpqynq(27)] = temp;
            position = (byte)(position + kytdkl.bpqynq(2) & kytdkl.bpqynq(27));
            return (byte)(input ^ output);
        }
        public kytajc()
        {
        }
    }
}
