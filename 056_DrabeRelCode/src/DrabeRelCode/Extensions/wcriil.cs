/*
 * Builds a structured payload from an options object and can optionally sign it. The constructor
 * rejects null options and creates a signer only when the key option is non-empty. poiinz fills a
 * fresh payload from the settings, then wraps it as one entry inside a new envelope that carries
 * fixed metadata and a timestamp. After that it replaces the payload with that envelope, and
 * xkjalv returns its text, built lazily and cached.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    internal sealed class wcriil : wcriio
    {
        private wcriin settings;
        private wcriir signer;
        /// <summary>
        /// Calls ToString once and reuses the cached text until poiinz clears it; reading this
        /// before poiinz has run calls ToString on a null payload.
        /// </summary>
        public override string xkjalv
        {
            get
            {
                if (this.cachedText == null)
                {
                    this.cachedText = this.payload.ToString();
                }

                return this.cachedText;
            }
        }

        private wcrijw payload;
        internal wcrijw qsyawm
        {
            get
            {
                return this.payload;
            }
        }

        private string cachedText;
        /// <summary>
        /// An empty or null key leaves the signer null, so poiinz skips signing entirely.
        /// </summary>
        public wcriil(wcriin options) : base(wcriuv.qibeqg(wcrmyh.sqfrgm("1AWV6XoM08z5qpNo2rpAaBlI1LXf6+3h", 62287), wcrmye.sqfrgc(749)))
        {
            if (options == null)
            {
                throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("pJPRtmz2R3nT7rYYxq65qZ5loEeI6+Fx", 59296), wcrmye.sqfrgc(750)));
            }

            this.settings = options;
            if (!string.IsNullOrEmpty(options.xbvhlh))
            {
                this.signer = new wcriit(options.xbvhlh);
            }
        }

        public override void poiinz()
        {
            // A new payload is made on each call, and the Try steps below write into it through
            // qsyawm, so it must exist before they run.
            this.payload = new wcrijw();
            this.payload.hleqlx = this.settings.xbvhlj;
            // Each Try step swallows its own exceptions, so a failing section leaves its part out
            // but never stops later steps or the envelope from being built.
            this.TryAddValue();
            this.TryApplyGeneralOptions();
            this.TryApplyFirstSection();
            this.TryApplySecondSection();
            wcrijw envelope = this.BuildEnvelope();
            wcriju entry = new wcriju(wcriuv.qibeqg(wcrmyh.sqfrgm("+U9wNB3RCsPFnJEBvNR3JCw9Urv1QBAf", 63586), wcrmye.sqfrgc(463)), (object)this.payload);
            // Cleared here so the next read of xkjalv renders the final envelope assigned below,
            // not the text of an earlier run.
            this.cachedText = null;
            if (this.signer != null)
            {
                // A signer that returns no signature leaves the entry unsigned and the payload
                // flag unchanged.
                wcriip signature = this.signer.msonfd();
                if (signature != null)
                {
                    this.payload.hleqlx = false;
                    // The entry's value is replaced by the signature object's result for the
                    // payload's text form, so the signed form is what goes into the envelope.
                    entry.sbyvlq = signature.mvicsb(entry.sbyvlq.ToString());
                }
            }

            envelope.Add(entry);
            // From here on, qsyawm and xkjalv refer to the envelope, with the section data nested
            // inside it as its entry.
            this.payload = envelope;
        }

        private wcrijw BuildEnvelope()
        {
            wcrijw envelope = new wcrijw
            {
                hleqlx = this.settings.xbvhlj
            };
            envelope.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("7Q4sw0Ot2lBW1k6gXRfKAfr+OoWlcOGN", 57780), wcrmye.sqfrgc(751)), wcriuv.qibeqg(wcrmyh.sqfrgm("K7LaD7QIP/eEJLUa5ffR3oqTixd0R3e3F6lbmG25QvyNxIHGc0FbJ7lUA8yCkrlt", 59266), wcrmye.sqfrgc(752)));
            envelope.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("obAZCUopWEcJ8xne+R9yCWLVQi43U5BL", 60159), wcrmye.sqfrgc(753)), wcriio.uaxxdx);
            // Uses crembt when it has a value; otherwise it stamps the current UTC time.
            envelope.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("yU/KxaV7OV4D6FqO3bCCFnNLFQnceNTK", 63366), wcrmye.sqfrgc(754)), (object)(crembt ?? DateTime.UtcNow));
            // Records whether a signing key is configured, not whether a signature was actually
            // produced.
            envelope.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("CpyiJN9JKO7/mSFL67KOMEA4fbWz6A03", 62855), wcrmye.sqfrgc(755)), (object)!string.IsNullOrEmpty(this.settings.xbvhlh));
            return envelope;
        }

        private void TryAddValue()
        {
            try
            {
                this.qsyawm.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("+IkuPzUOFYyIW9AX99Oa+3FgZJoZMC7k", 60411), wcrmye.sqfrgc(756)), crembr);
            }
            catch
            {
            }
        }

        private void TryApplyGeneralOptions()
        {
            try
            {
                new wcrihu(this.qsyawm, this.settings.xbvhld).xjcayz();
            }
            catch
            {
            }
        }

        private void TryApplyFirstSection()
        {
            try
            {
                new wcrihs(this.qsyawm, this.settings.xbvhle).xjcayz();
            }
            catch
            {
            }
        }

        private void TryApplySecondSection()
        {
            try
            {
                new wcrihz(this.qsyawm, this.settings.xbvhlf).xjcayz();
            }
            catch
            {
            }
        }
    }
}
