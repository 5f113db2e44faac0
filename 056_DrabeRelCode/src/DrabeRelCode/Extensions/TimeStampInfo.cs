/*
 * Wraps one wcrlbf, held in a read-only field, and exposes its values: a details object, a source
 * chosen by tag, the generation time, an optional nonce and the additional data, which the
 * base-class override also returns.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class TimeStampInfo:wcrjbb
    {
        internal readonly wcrlbf tstInfo;
        public TimeStampInfo(wcrlbf info)
        {
            this.tstInfo = info;
        }
        public wcrjgy CreateDetails()
        {
            return new wcrjgy(this.tstInfo.myyyyn);
        }
        public object ResolveSource()
        {
            wcrlas generalName = this.tstInfo.myyyyo;
            // A zero tag yields null, only the tag equal to wcrmye.sqfrgc(2) is converted from
            // cqaynm, and any other tag falls back to UnknownSource.
            if (generalName.cqaynl == 0)
            {
                return null;
            }
            if (generalName.cqaynl == wcrmye.sqfrgc(2))
            {
                return new wcrjhk(wcrlbc.ebdhky(generalName.cqaynm));
            }
            return new UnknownSource();
        }
        public DateTime GenerationTime
        {
            get
            {
                return this.tstInfo.myyyyp.vsphib();
            }
        }
        public wcrjdw Nonce
        {
            get
            {
                // When the stored nonce is absent, the property returns null rather than an empty
                // wcrjdw.
                if (this.tstInfo.myyyyq != null)
                {
                    return new wcrjdw(this.tstInfo.myyyyq.vsphib());
                }
                return null;
            }
        }
        public wcrkya AdditionalData
        {
            get
            {
                return this.tstInfo.myyyyr;
            }
        }
        protected override wcrkya sruivh()
        {
            return this.AdditionalData;
        }
    }
}
