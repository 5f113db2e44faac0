/*
 * Checks Ed25519 signatures against a raw public key using BigInteger arithmetic on the Edwards
 * curve. Verify wraps VerifyCore, which splits the signature into R and S, hashes R, key and
 * message with SHA-512 into a scalar k, and decodes the key to a point A. It then compares the
 * encoding of [S]B − [k]A with R. Points are kept in extended coordinates for Add, Double and
 * Multiply, and Encode and TryDecode convert between points and their compressed byte form.
 */
using System;
using System.Numerics;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class Ed25519Verifier
    {
        public const int SignatureSize = 64;
        public const int PublicKeySize = 32;

        /// <summary>
        /// Any exception from decoding, arithmetic or hashing is logged with its message and turned
        /// into a fixed boolean result, so callers never see a throw.
        /// </summary>
        public static bool Verify(byte[] signature, byte[] message, byte[] publicKey)
        {
            try { return VerifyCore(signature, message, publicKey); }
            catch (Exception ex) { IronSoftware.Logger.Log(orrbkm.jcomod(421) + ex.Message + orrbkm.jcomod(413), (ConsoleColor)orrbkn.jcomog(81)); return orrbkn.jcomog(1) != 0; }
        }

        private static bool VerifyCore(byte[] signature, byte[] message, byte[] publicKey)
        {
            if (signature == null || message == null || publicKey == null || signature.Length != orrbkn.jcomog(29) || publicKey.Length != orrbkn.jcomog(18))
                return orrbkn.jcomog(1) != 0;
            var encodedR = new byte[orrbkn.jcomog(18)];
            var encodedS = new byte[orrbkn.jcomog(18)];
            // R stays in its encoded form; it is only compared at the end and is never decoded.
            Array.Copy(signature, orrbkn.jcomog(1), encodedR, orrbkn.jcomog(1), orrbkn.jcomog(18));
            Array.Copy(signature, orrbkn.jcomog(18), encodedS, orrbkn.jcomog(1), orrbkn.jcomog(18));
            var s = FromLittleEndian(encodedS);
            // An S at or above the group order L is rejected, so a valid signature has only one
            // accepted S value.
            if (s >= L) return orrbkn.jcomog(1) != 0;
            if (!TryDecode(publicKey, out var pointA)) return orrbkn.jcomog(1) != 0;
            var k = Mod(HashToScalar(encodedR, publicKey, message), L);
            // Rearranges the check [S]B = R + [k]A into [S]B + [k](−A), so R can be compared as
            // bytes instead of being decoded into a point.
            var check = Add(Multiply(s, BasePoint), Multiply(k, Negate(pointA)));
            return FixedTimeEquals(Encode(check), encodedR);
        }

        /// <summary>
        /// Hashes R, then the key, then the message, in that order. The caller reduces the result
        /// modulo L.
        /// </summary>
        private static BigInteger HashToScalar(byte[] encodedR, byte[] publicKey, byte[] message)
        {
            var buffer = new byte[encodedR.Length + publicKey.Length + message.Length];
            Array.Copy(encodedR, orrbkn.jcomog(1), buffer, orrbkn.jcomog(1), encodedR.Length);
            Array.Copy(publicKey, orrbkn.jcomog(1), buffer, encodedR.Length, publicKey.Length);
            Array.Copy(message, orrbkn.jcomog(1), buffer, encodedR.Length + publicKey.Length, message.Length);
            using var sha512 = SHA512.Create();
            return FromLittleEndian(sha512.ComputeHash(buffer));
        }

        private static BigInteger ModP(BigInteger value) => Mod(value, P);
        private static BigInteger Mod(BigInteger value, BigInteger modulus)
        {
            var remainder = value % modulus;
            // C# % keeps the sign of the dividend: −3 % 7 is −3, so a negative remainder is lifted
            // by the modulus to 4.
            return remainder.Sign < orrbkn.jcomog(1) ? remainder + modulus : remainder;
        }
        private static BigInteger Invert(BigInteger value) => BigInteger.ModPow(ModP(value), P - orrbkn.jcomog(0), P);

        /// <summary>
        /// Without the extra byte, a top byte such as 0xFF would be read as a negative
        /// two's-complement value, so {0xFF} would become −1 instead of 255.
        /// </summary>
        private static BigInteger FromLittleEndian(byte[] bytes) // unsigned little-endian -> BigInteger (append zero sign byte)
        {
            var padded = new byte[bytes.Length + orrbkn.jcomog(2)];
            Array.Copy(bytes, padded, bytes.Length);
            return new BigInteger(padded);
        }

        /// <summary>
        /// The low bytes of the value fill the buffer. A shorter value leaves zero high bytes, and
        /// a trailing sign byte past length is dropped. The value is assumed to be non-negative.
        /// </summary>
        private static byte[] ToLittleEndian(BigInteger value, int length) // fixed-length unsigned little-endian
        {
            var result = new byte[length];
            var bytes = value.ToByteArray();
            Array.Copy(bytes, result, Math.Min(bytes.Length, length));
            return result;
        }

        // ---------------- Edwards25519 ----------------

        private static EdwardsPoint CreateBasePoint() // from y only
        {
            // The base point is fixed by its y coordinate alone. Its x is recovered with a fixed
            // parity and is assumed to exist, hence the null-forgiving access.
            var y = ModP(orrbkn.jcomog(4) * Invert(orrbkn.jcomog(5)));
            var candidate = RecoverX(y, orrbkn.jcomog(1) != 0);
            var x = candidate!.Value;
            return new EdwardsPoint(x, y, BigInteger.One, ModP(x * y));
        }

        /// <summary>
        /// Needs no division, and each product is reduced by ModP to keep the numbers bounded.
        /// </summary>
        private static EdwardsPoint Add(EdwardsPoint first, EdwardsPoint second) // add-2008-hwcd-3
        {
            var a = ModP((first.Y - first.X) * (second.Y - second.X));
            var b = ModP((first.Y + first.X) * (second.Y + second.X));
            var c = ModP(first.T * orrbkn.jcomog(0) * D * second.T);
            var d = ModP(first.Z * orrbkn.jcomog(0) * second.Z);
            var e = b - a;
            var f = d - c;
            var g = d + c;
            var h = b + a;
            return new EdwardsPoint(ModP(e * f), ModP(g * h), ModP(f * g), ModP(e * h));
        }

        private static EdwardsPoint Double(EdwardsPoint point) // dbl-2008-hwcd, a = -1
        {
            var a = ModP(point.X * point.X);
            var b = ModP(point.Y * point.Y);
            var c = ModP(orrbkn.jcomog(0) * point.Z * point.Z);
            var d = ModP(-a);
            var e = ModP((point.X + point.Y) * (point.X + point.Y) - a - b);
            var g = d + b;
            var f = g - c;
            var h = d - b;
            return new EdwardsPoint(ModP(e * f), ModP(g * h), ModP(f * g), ModP(e * h));
        }

        private static EdwardsPoint Negate(EdwardsPoint point) => new(ModP(-point.X), point.Y, point.Z, ModP(-point.T));

        /// <summary>
        /// Walks the scalar from its lowest bit. For 5 (binary 101), the result gathers the point
        /// and its fourfold double, giving 5·point.
        /// </summary>
        private static EdwardsPoint Multiply(BigInteger scalar, EdwardsPoint point) // double-and-add
        {
            var result = Identity; var addend = point;
            while (scalar.Sign > orrbkn.jcomog(1))
            {
                if (!scalar.IsEven) result = Add(result, addend);
                addend = Double(addend);
                scalar >>= orrbkn.jcomog(2);
            }
            return result;
        }

        /// <summary>
        /// Dividing by Z gives affine x and y, so every representation of the same point encodes to
        /// the same bytes.
        /// </summary>
        private static byte[] Encode(EdwardsPoint point) // 32 bytes little-endian + x sign bit
        {
            var zInverse = Invert(point.Z);
            var x = ModP(point.X * zInverse);
            var y = ModP(point.Y * zInverse);
            var encoded = ToLittleEndian(y, orrbkn.jcomog(18));
            if (!x.IsEven) encoded[orrbkn.jcomog(17)] = (byte)(encoded[orrbkn.jcomog(17)] | orrbkn.jcomog(6));
            return encoded;
        }

        private static bool TryDecode(byte[] encoded, out EdwardsPoint point) // decode compressed point
        {
            point = Identity;
            // Works on a copy, so clearing the sign bit leaves the caller's key array unchanged.
            var bytes = (byte[])encoded.Clone();
            var xIsOdd = (bytes[orrbkn.jcomog(17)] & orrbkn.jcomog(6)) > orrbkn.jcomog(1);
            bytes[orrbkn.jcomog(17)] = (byte)(bytes[orrbkn.jcomog(17)] & orrbkn.jcomog(44));
            var y = FromLittleEndian(bytes);
            if (y >= P) return orrbkn.jcomog(1) != 0;
            var x = RecoverX(y, xIsOdd);
            if (x == null) return orrbkn.jcomog(1) != 0;
            point = new EdwardsPoint(x.Value, y, BigInteger.One, ModP(x.Value * y));
            return orrbkn.jcomog(2) != 0;
        }

        // y -> candidate x (sqrt). Returns null if no valid x.
        private static BigInteger? RecoverX(BigInteger y, bool xIsOdd)
        {
            // Solves the curve equation for x² = u / v, with u and v built from y² and D. The
            // candidate root comes from one exponentiation of u·v⁷ rather than from dividing by v.
            var ySquared = ModP(y * y);
            var u = ModP(ySquared - orrbkn.jcomog(2));
            var v = ModP(D * ySquared + orrbkn.jcomog(2));
            var v3 = ModP(v * v * v);
            var v7 = ModP(v3 * v3 * v);
            var x = ModP(u * v3 * BigInteger.ModPow(ModP(u * v7), (P - orrbkn.jcomog(5)) / orrbkn.jcomog(20), P));
            var check = ModP(v * x * x);
            // If v·x² equals −u, the candidate is off by a factor of sqrt(−1) and is corrected. If
            // it matches neither u nor −u, y is not on the curve.
            if (check != ModP(u))
            {
                if (check != ModP(-u)) return null;
                x = ModP(x * SqrtMinusOne);
            }
            // A zero x has no odd form, so a request for an odd x is rejected. Otherwise x is
            // negated to reach the requested parity.
            if (x.IsZero & xIsOdd) return null;
            if (((x.IsEven ? 1 : 0) == orrbkn.jcomog(1)) != xIsOdd) x = ModP(-x);
            return x;
        }

        private static bool FixedTimeEquals(byte[] left, byte[] right)
        {
            // Every byte pair is XOR-folded into one accumulator, so the loop covers the whole
            // array instead of stopping at the first mismatch.
            if (left.Length != right.Length) return orrbkn.jcomog(1) != 0;
            var difference = orrbkn.jcomog(1);
            for (var i = orrbkn.jcomog(1); i < left.Length; i += orrbkn.jcomog(2)) difference |= left[i] ^ right[i];
            return difference == orrbkn.jcomog(1);
        }

        private static readonly BigInteger P;              // field prime
        private static readonly BigInteger L;              // order of the base point
        private static readonly BigInteger D;              // curve constant d
        private static readonly BigInteger SqrtMinusOne;   // sqrt(-1) mod P
        private static readonly EdwardsPoint BasePoint;
        private static readonly EdwardsPoint Identity;

        /// <summary>
        /// Order matters here. P must be set before ModP and Invert build D, and D and SqrtMinusOne
        /// must be set before CreateBasePoint calls RecoverX.
        /// </summary>
        static Ed25519Verifier()
        {
            P = BigInteger.Pow(orrbkn.jcomog(0), orrbkn.jcomog(19)) - orrbkn.jcomog(383);
            L = BigInteger.Pow(orrbkn.jcomog(0), orrbkn.jcomog(1116)) + BigInteger.Parse(orrbkm.jcomod(621));
            D = ModP(orrbkn.jcomog(1117) * Invert(orrbkn.jcomog(1118)));
            SqrtMinusOne = BigInteger.ModPow(orrbkn.jcomog(0), (P - orrbkn.jcomog(2)) / orrbkn.jcomog(4), P);
            BasePoint = CreateBasePoint();
            Identity = new EdwardsPoint(BigInteger.Zero, BigInteger.One, BigInteger.One, BigInteger.Zero);
        }

        /// <summary>
        /// Uses extended coordinates, with affine x = X/Z, y = Y/Z and T = X·Y/Z. Decoded points
        /// start with Z = 1 and T = x·y.
        /// </summary>
        private readonly struct EdwardsPoint
        {
            public readonly BigInteger X, Y, Z, T;
            public EdwardsPoint(BigInteger x, BigInteger y, BigInteger z, BigInteger t) { X = x; Y = y; Z = z; T = t; }
        }
    }
}
