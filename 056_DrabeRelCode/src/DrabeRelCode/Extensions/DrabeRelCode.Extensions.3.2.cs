/*
 * Two sealed subclasses of shycls run their own checks and then return the base uxjpbg result.
 * UsageLimit checks an expiry instant, a trial period counted from a stored first-use time, a
 * stored use count, a count from the context's shycix object and a session length, and keeps the
 * smallest remaining time it finds. EnvironmentLimit matches the context's current host and key
 * against delimited allow lists and tests a flag. Every property getter passes Name and a
 * per-property string to wonvet before returning its field. Each uxjpbg returns shyclr.aqwc or
 * shyclr.wblzrr at the first failed check.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Setting a limit field to a value turns its check on, and leaving it null skips it;
    /// _remainingUses and _remainingTime are outputs that only uxjpbg writes.
    /// </summary>
    internal sealed class UsageLimit : shycls
    {
        private string _label;
        private int? _trialDays;
        private int? _maxCount;
        private int? _maxUses;
        private int? _remainingUses;
        private TimeSpan? _sessionDuration;
        private TimeSpan? _remainingTime;

        public override string Name => shycxr.jhdhry(shyhme.dpdmfv("", 60523), shyhmb.dpdmfl(1009));

        public int? vmusdg
        {
            get
            {
                // The array size and both slot indexes come from shyhmb.dpdmfl, so they must agree
                // with what wonvet reads.
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 62777), shyhmb.dpdmfl(1010));
                // wonvet runs on every read before the field is returned, even when the field is
                // null.
                wonvet(args);
                return this._trialDays;
            }
            set { this._trialDays = value; }
        }

        public int? vmusdh
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 57819), shyhmb.dpdmfl(1011));
                wonvet(args);
                return this._maxCount;
            }
            set { this._maxCount = value; }
        }

        public int? vmusdi
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 59352), shyhmb.dpdmfl(1012));
                wonvet(args);
                return this._maxUses;
            }
            set { this._maxUses = value; }
        }

        /// <summary>
        /// This property has no setter because its value is computed by uxjpbg from _maxUses and
        /// the stored use count.
        /// </summary>
        public int? vmusdj
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 63533), shyhmb.dpdmfl(1013));
                wonvet(args);
                return this._remainingUses;
            }
        }

        public TimeSpan? vmusdk
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 60631), shyhmb.dpdmfl(1014));
                wonvet(args);
                return this._sessionDuration;
            }
            set { this._sessionDuration = value; }
        }

        public string vmusdl
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 62996), shyhmb.dpdmfl(1015));
                wonvet(args);
                return this._label;
            }
            set { this._label = value; }
        }

        /// <summary>
        /// Read-only, and holds the smallest remaining span found by the last uxjpbg call.
        /// </summary>
        public TimeSpan? vmusdm
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 63134), shyhmb.dpdmfl(1016));
                wonvet(args);
                return this._remainingTime;
            }
        }

        public override shyclr uxjpbg(shycjc context, Type type, object instance)
        {
            if (null == context) { throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63725), shyhmb.dpdmfl(1017))); }
            // One captured instant is used for every comparison, so the expiry, trial and session
            // checks see the same time.
            DateTime now = DateTime.UtcNow;
            if (wxumyw.HasValue)
            {
                if (now > wxumyw.Value)
                {
                    return shyclr.aqwc;
                }
                // Later checks only replace this span with a smaller one. For example, expiry 10
                // days away, 3 trial days left and 2 session hours left leave 2 hours.
                this._remainingTime = wxumyw.Value - now;
            }
            // info may be null here; the store key then gets an empty prefix and the _maxCount
            // check is skipped.
            var info = (shycix)context.rurofl(typeof(shycix));
            if (this._maxUses.HasValue || this._trialDays.HasValue)
            {
                // The key joins info's wjaxsb, Name and wxumyv, so the stored usage is kept per
                // key, limit and wxumyv value.
                var storeKey = (info != null ? info.wjaxsb : string.Empty) + Name + wxumyv;
                try
                {
                    // Any IOException from building or reading the store falls to the empty catch,
                    // so the trial and use checks are skipped and evaluation continues.
                    shycox usage = new shycox(storeKey);
                    if (null != context.ytwxnm && context.ytwxnm.yniupr && null != info && info.wjaxrz)
                    {
                        return shyclr.aqwc;
                    }
                    var firstUse = usage.sdqgve;
                    if (this._trialDays.HasValue)
                    {
                        // The trial runs from the stored first-use time. A first use on day 0 with
                        // 30 trial days ends on day 30, and any later call fails.
                        var trialEnd = firstUse.AddDays(this._trialDays.Value);
                        if (now > trialEnd)
                        {
                            return shyclr.aqwc;
                        }
                        var trialLeft = trialEnd - now;
                        if (!this._remainingTime.HasValue || this._remainingTime.Value > trialLeft)
                        {
                            this._remainingTime = trialLeft;
                        }
                    }
                    if (this._maxUses.HasValue)
                    {
                        // The test is strictly greater: with _maxUses 5, a count of 5 still passes
                        // with 0 remaining, and a count of 6 fails.
                        if (usage.sdqgvg > this._maxUses.Value)
                        {
                            return shyclr.aqwc;
                        }
                        this._remainingUses = this._maxUses.Value - usage.sdqgvg;
                    }
                }
                catch (IOException)
                {
                }
            }
            // Unlike the stored-usage checks, this one returns wblzrr and needs a non-null info.
            if (this._maxCount.HasValue && null != info && info.wjaxsa > this._maxCount.Value)
            {
                return shyclr.wblzrr;
            }
            if (this._sessionDuration.HasValue)
            {
                // Elapsed time is measured from shycol.dcqhao, not from the stored first use.
                var elapsed = now - shycol.dcqhao;
                if (elapsed > this._sessionDuration.Value)
                {
                    return shyclr.wblzrr;
                }
                var sessionLeft = this._sessionDuration.Value - elapsed;
                if (!this._remainingTime.HasValue || this._remainingTime.Value > sessionLeft)
                {
                    this._remainingTime = sessionLeft;
                }
            }
            return base.uxjpbg(context, type, instance);
        }
    }

    /// <summary>
    /// Unlike UsageLimit, this check needs the shycix object and throws when the context has none.
    /// </summary>
    internal sealed class EnvironmentLimit : shycls
    {
        private string _allowedHosts;
        private string _allowedKeys;
        private bool? _requiredFlag;

        public override string Name => shycxr.jhdhry(shyhme.dpdmfv("", 59972), shyhmb.dpdmfl(1018));

        public string xweytc
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 60882), shyhmb.dpdmfl(492));
                wonvet(args);
                return this._allowedHosts;
            }
            set { this._allowedHosts = value; }
        }

        public string xweytd
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 57902), shyhmb.dpdmfl(1019));
                wonvet(args);
                return this._allowedKeys;
            }
            set { this._allowedKeys = value; }
        }

        public bool? xweyte
        {
            get
            {
                var args = new object[shyhmb.dpdmfl(9)];
                args[shyhmb.dpdmfl(3)] = Name;
                args[shyhmb.dpdmfl(2)] = shycxr.jhdhry(shyhme.dpdmfv("", 60791), shyhmb.dpdmfl(1020));
                wonvet(args);
                return this._requiredFlag;
            }
            set { this._requiredFlag = value; }
        }

        public override shyclr uxjpbg(shycjc context, Type type, object instance)
        {
            if (null == context)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62028), shyhmb.dpdmfl(1021)));
            }
            var info = (shycix)context.rurofl(typeof(shycix));
            if (null == info)
            {
                throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 60556), shyhmb.dpdmfl(1022)));
            }
            var hosts = this._allowedHosts;
            if (!string.IsNullOrEmpty(hosts))
            {
                // Entries are split on either of two separator characters, then trimmed and
                // compared without regard to case.
                var entries = hosts.Split(new char[] { (char)shyhmb.dpdmfl(95), (char)shyhmb.dpdmfl(163) });
                var current = info.ibpaxr(context);
                int i;
                for (i = 0; i < entries.Length; i++)
                {
                    if (string.Equals(entries[i].Trim(), current, StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }
                }
                // i reaches entries.Length only when the loop finished without a break, meaning no
                // entry matched. With three entries where the second matches, the loop breaks at i
                // = 1 and the check passes.
                if (i == entries.Length)
                {
                    return shyclr.wblzrr;
                }
            }
            var keys = this._allowedKeys;
            if (!string.IsNullOrEmpty(keys))
            {
                var entries = keys.Split(new char[] { (char)shyhmb.dpdmfl(95), (char)shyhmb.dpdmfl(163) });
                var currentKey = info.wjaxsb;
                int i;
                for (i = 0; i < entries.Length; i++)
                {
                    if (string.Equals(entries[i].Trim(), currentKey, StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }
                }
                if (i == entries.Length)
                {
                    return shyclr.wblzrr;
                }
            }
            // This fails only when the flag is set to false and info.wjaxrx is true; a null or
            // true flag skips the test.
            if (this._requiredFlag.HasValue && !this._requiredFlag.Value && info.wjaxrx)
            {
                return shyclr.wblzrr;
            }
            return base.uxjpbg(context, type, instance);
        }
    }
}
