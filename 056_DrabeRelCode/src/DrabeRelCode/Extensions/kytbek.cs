/*
 * Holds shared kytavn constants on an abstract type, four of which extend vtudmr's ToString text
 * with a suffix. Static initializers run in declaration order, so vtudmr must stay declared first
 * or the others would call ToString on a null field.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using kytotq = System.Numerics.BigInteger;
using kytosk = System.Array;
using kytott = System.InvalidCastException;
namespace DrabeRelCode.Extensions
{
    internal abstract class kytbek
    {
        public static readonly kytavn vtudmr = new kytavn(kytdko.bpqyoa("", 61387));
        public static readonly kytavn vtudms = new kytavn(vtudmr.ToString() + kytdko.bpqyoa("", 59218));
        public static readonly kytavn vtudmt = new kytavn(vtudmr.ToString() + kytdko.bpqyoa("", 63564));
        public static readonly kytavn vtudmu = new kytavn(vtudmr.ToString() + kytdko.bpqyoa("", 60329));
        public static readonly kytavn vtudmv = new kytavn(vtudmr.ToString() + kytdko.bpqyoa("", 61485));
    }
}
