/*
 * Wraps a document stream whose data can be decoded when built from another stream, wrapped in
 * marker bytes, or transformed before output. The source constructor strips a filter at once,
 * while the write override and the vilnjq setter apply wcrmdo.uhvbsl.kdajwo and record the
 * matching filter entry. After each change to the data, the length entry in jnhlpr is reset from
 * jnhlps.sqrhri, so the dictionary and the data stay in step.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmex : wcrmal
    {
        internal wcrmme csaqry;
        internal wcrmex(wcrmbh owner) : base(owner != null ? owner.bdgcjd : null)
        {
        }
        public wcrmex(wcrmam document) : base(document)
        {
        }
        public wcrmex(wcrmal source) : base(source)
        {
            DecodeStreamData();
        }
        /// <summary>
        /// Leaves the stream as it is when there is no stream, no data, no filter entry, or the
        /// decoder returns null; only a full decode replaces the data and drops the filter entry.
        /// </summary>
        private void DecodeStreamData()
        {
            if (jnhlps == null)
            {
                return;
            }
            if (jnhlps.sqrhrk == null)
            {
                return;
            }
            wcrmas filter = jnhlpr[wcrmyh.sqfrgm("", 60522)];
            if (filter == null)
            {
                return;
            }
            byte[] decoded = wcrmdo.nbbmos(jnhlps.sqrhrk, filter, wcrmdm.kixbgw(jnhlps));
            if (decoded == null)
            {
                return;
            }
            jnhlps.sqrhrk = decoded;
            jnhlpr.Remove(wcrmyh.sqfrgm("", 60522));
            jnhlpr.yjlsmk(wcrmyh.sqfrgm("", 61017), jnhlps.sqrhri);
        }
        internal void xrxjfh()
        {
            if (jnhlps == null)
            {
                return;
            }
            // Unless the data is empty or already carries the two checked marker bytes, copies it
            // at an offset into a larger buffer with marker bytes written before and after it.
            byte[] data = jnhlps.sqrhrk;
            int length = data.Length;
            if (length == 0 || data[wcrmye.sqfrgc(3)] == wcrmye.sqfrgc(2088) && data[wcrmye.sqfrgc(2)] == wcrmye.sqfrgc(15))
            {
                return;
            }
            var wrapped = new byte[length + wcrmye.sqfrgc(9) + wcrmye.sqfrgc(20)];
            wrapped[wcrmye.sqfrgc(3)] = (byte)wcrmye.sqfrgc(2088);
            wrapped[length + wcrmye.sqfrgc(9)] = (byte)wcrmye.sqfrgc(75);
            wrapped[length + wcrmye.sqfrgc(20)] = (byte)wcrmye.sqfrgc(236);
            wrapped[wcrmye.sqfrgc(2)] = (byte)wcrmye.sqfrgc(15);
            Array.Copy(data, wcrmye.sqfrgc(3), wrapped, wcrmye.sqfrgc(9), length);
            wrapped[length + wcrmye.sqfrgc(10)] = (byte)wcrmye.sqfrgc(15);
            jnhlps.sqrhrk = wrapped;
            jnhlpr.yjlsmk(wcrmyh.sqfrgm("", 62202), jnhlps.sqrhri);
        }
        /// <summary>
        /// Runs csaqry.yamybl first and fixes the data and length before base.yqytbq writes, so the
        /// written dictionary matches the final bytes.
        /// </summary>
        internal override void yqytbq(wcrmda awwg)
        {
            if (csaqry != null)
            {
                csaqry.yamybl();
            }
            if (jnhlps != null)
            {
                // The empty filter-entry check keeps data that already has a filter from being
                // transformed a second time.
                if (bdgcjd.yrrkbg.pkhfmv && jnhlpr.yjlslx(wcrmyh.sqfrgm("", 61452)).Length == 0)
                {
                    jnhlps.sqrhrk = wcrmdo.uhvbsl.kdajwo(jnhlps.sqrhrk, csaqpv.yrrkbg.pkhfmx);
                    jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 61452), wcrmyh.sqfrgm("", 59882));
                }
                jnhlpr.yjlsmk(wcrmyh.sqfrgm("", 60189), jnhlps.sqrhri);
            }
            base.yqytbq(awwg);
        }
        internal override wcrmad ysqkjs
        {
            get
            {
                return wcrmex.augqon.iyqrrt;
            }
        }
        /// <summary>
        /// Setter only: false does nothing, and an existing entry also stops a repeat transform of
        /// the data.
        /// </summary>
        public bool vilnjq
        {
            set
            {
                if (!value)
                {
                    return;
                }
                if (jnhlpr[wcrmyh.sqfrgm("", 60015)] != null)
                {
                    return;
                }
                byte[] packed = wcrmdo.uhvbsl.kdajwo(jnhlps.sqrhrk, csaqpv.yrrkbg.pkhfmx);
                jnhlps.sqrhrk = packed;
                jnhlpr.yjlsmk(wcrmyh.sqfrgm("", 63280), jnhlps.sqrhri);
                jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 60015), wcrmyh.sqfrgm("", 60289));
            }
        }
        /// <summary>
        /// The metadata is built from this type on first access and then reused from cachedMeta.
        /// </summary>
        internal sealed class augqon : wcrmal.dnwvcd.ufnlax
        {
            private static wcrmad cachedMeta = null;
            public static wcrmad iyqrrt
            {
                get
                {
                    wcrmad meta = cachedMeta;
                    if (meta == null)
                    {
                        meta = wcrmab.toaedo(typeof(wcrmex.augqon));
                        cachedMeta = meta;
                    }
                    return meta;
                }
            }
        }
    }
}
