/*
 * Holds a fixed set of kytavn constants on an abstract type, which is not instantiated directly
 * and is used as a place to reach them. Each one is built from a single kytdko.bpqyoa result,
 * except the last, which is derived from another constant through eucbnr.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using kytotq = System.Numerics.BigInteger;
using kytosk = System.Array;
using kytott = System.InvalidCastException;
namespace DrabeRelCode.Extensions
{
    internal abstract class kytbel
    {
        /// <summary>
        /// These fields do not depend on one another, so they can be reordered or extended, as long
        /// as the final entry stays below qhlbcn.
        /// </summary>
        public static readonly kytavn qhlbbq = new kytavn(kytdko.bpqyoa("", 57997));
        public static readonly kytavn qhlbbr = new kytavn(kytdko.bpqyoa("", 62109));
        public static readonly kytavn qhlbbs = new kytavn(kytdko.bpqyoa("", 59917));
        public static readonly kytavn qhlbbt = new kytavn(kytdko.bpqyoa("", 62591));
        public static readonly kytavn qhlbbu = new kytavn(kytdko.bpqyoa("", 59025));
        public static readonly kytavn qhlbbv = new kytavn(kytdko.bpqyoa("", 61432));
        public static readonly kytavn qhlbbw = new kytavn(kytdko.bpqyoa("", 62162));
        public static readonly kytavn qhlbbx = new kytavn(kytdko.bpqyoa("", 59207));
        public static readonly kytavn qhlbby = new kytavn(kytdko.bpqyoa("", 60936));
        public static readonly kytavn qhlbbz = new kytavn(kytdko.bpqyoa("", 57515));
        public static readonly kytavn qhlbca = new kytavn(kytdko.bpqyoa("", 57439));
        public static readonly kytavn qhlbcb = new kytavn(kytdko.bpqyoa("", 58727));
        public static readonly kytavn qhlbcc = new kytavn(kytdko.bpqyoa("", 63083));
        public static readonly kytavn qhlbcd = new kytavn(kytdko.bpqyoa("", 58588));
        public static readonly kytavn qhlbce = new kytavn(kytdko.bpqyoa("", 62331));
        public static readonly kytavn qhlbcf = new kytavn(kytdko.bpqyoa("", 61209));
        public static readonly kytavn qhlbcg = new kytavn(kytdko.bpqyoa("", 61862));
        public static readonly kytavn qhlbch = new kytavn(kytdko.bpqyoa("", 57559));
        public static readonly kytavn qhlbci = new kytavn(kytdko.bpqyoa("", 59915));
        public static readonly kytavn qhlbcj = new kytavn(kytdko.bpqyoa("", 60832));
        public static readonly kytavn qhlbck = new kytavn(kytdko.bpqyoa("", 59580));
        public static readonly kytavn qhlbcl = new kytavn(kytdko.bpqyoa("", 58391));
        public static readonly kytavn qhlbcm = new kytavn(kytdko.bpqyoa("", 60212));
        public static readonly kytavn qhlbcn = new kytavn(kytdko.bpqyoa("", 60345));
        /// <summary>
        /// Static field initializers run in declaration order, so qhlbcn is already set when this
        /// line runs. Moving this field above qhlbcn would call eucbnr on a null reference and fail
        /// the type initializer.
        /// </summary>
        public static readonly kytavn qhlbco = qhlbcn.eucbnr(kytdko.bpqyoa("", 62466));
    }
}
