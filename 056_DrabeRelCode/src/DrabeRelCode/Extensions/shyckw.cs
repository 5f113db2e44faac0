/*
 * Builds a report object for a caught exception, plus a cached string form of it. The constructor
 * checks both arguments and creates a shyclp only when the settings carry a non-empty pcticw.
 * xurlcg must run before tbdroy or tbdrox are useful. It fills a fresh shycms with context,
 * exception, system and extra sections, and each of those steps swallows its own errors. It then
 * wraps that object in a shycmq entry inside an envelope from CreateEnvelope, and afterwards
 * payload points at the envelope rather than the inner object.
 */
using System;
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions
{
    internal sealed class shyckw : shyclk
    {
        private shycla settings;
        private shycln protector;
        private Exception exception;
        private shycms payload;
        /// <summary>
        /// Cache for tbdroy. xurlcg clears it, so a string made before the envelope replaced the
        /// payload is never returned.
        /// </summary>
        private string serialized;
        public Exception tbdrow
        {
            get
            {
                return this.exception;
            }
        }
        public override string tbdroy
        {
            get
            {
                // Reads payload, which stays null until xurlcg has run.
                if (this.serialized == null)
                {
                    this.serialized = this.payload.ToString();
                }
                return this.serialized;
            }
        }
        internal shycms tbdrox
        {
            get
            {
                return this.payload;
            }
        }
        public shyckw(Exception error, shycla reportSettings) : base(shycxr.jhdhry(shyhme.dpdmfv("", 62377), shyhmb.dpdmfl(947)))
        {
            if (error == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59257), shyhmb.dpdmfl(948)));
            }
            if (reportSettings == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59836), shyhmb.dpdmfl(949)));
            }
            this.exception = error;
            this.settings = reportSettings;
            // A null or empty pcticw leaves protector null. xurlcg then skips the key step, and
            // the envelope's last flag is false.
            if (!string.IsNullOrEmpty(reportSettings.pcticw))
            {
                this.protector = new shyclp(reportSettings.pcticw);
            }
        }
        public override void xurlcg()
        {
            this.payload = new shycms();
            this.payload.hauljr = this.settings.pcticy;
            // These helpers all write through tbdrox, which here is still the inner payload. They
            // must run before the swap at the end, because after it tbdrox returns the envelope.
            this.AddContext();
            this.AddException();
            this.CollectSystemInfo();
            this.CollectExtraInfo();
            shycms envelope = this.CreateEnvelope();
            this.serialized = null;
            // entry holds the inner payload, and its jothdt may be replaced on the next lines.
            shycmq entry = new shycmq(shycxr.jhdhry(shyhme.dpdmfv("", 58421), shyhmb.dpdmfl(950)), this.payload);
            if (this.protector != null)
            {
                shycll key = this.protector.rqrliv();
                // With no key, the entry is added unchanged and hauljr keeps the pcticy value.
                if (key != null)
                {
                    // hauljr is changed before jothdt.ToString() is taken, and the result of
                    // pkgkyl on that string becomes the new jothdt.
                    this.payload.hauljr = shyhmb.dpdmfl(3) != 0;
                    entry.jothdt = key.pkgkyl(entry.jothdt.ToString());
                }
            }
            envelope.Add(entry);
            this.payload = envelope;
        }
        private shycms CreateEnvelope()
        {
            shycms cms = new shycms
            {
                hauljr = this.settings.pcticy
            };
            cms.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 60041), shyhmb.dpdmfl(951)), shycxr.jhdhry(shyhme.dpdmfv("", 60617), shyhmb.dpdmfl(952)));
            cms.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 59123), shyhmb.dpdmfl(953)), shyclk.vatkim);
            // Uses the inherited dqbuwv when it has a value, otherwise the time at which the
            // envelope is built.
            cms.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 61883), shyhmb.dpdmfl(954)), (this.dqbuwv != null) ? this.dqbuwv.GetValueOrDefault() : DateTime.UtcNow);
            // This is the constructor's test, so it is true whenever a protector was created, even
            // if rqrliv later returns no key.
            cms.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 60343), shyhmb.dpdmfl(955)), !string.IsNullOrEmpty(this.settings.pcticw));
            return cms;
        }
        private void AddContext()
        {
            try
            {
                this.tbdrox.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 62442), shyhmb.dpdmfl(689)), this.dqbuwt);
            }
            catch
            {
            }
        }
        private void AddException()
        {
            Exception error = this.tbdrow;
            if (error == null)
            {
                return;
            }
            try
            {
                // Both flag arguments come from dpdmfl(2).
                shycms value = shycmx.kmynqm(error, shyhmb.dpdmfl(2) != 0, shyhmb.dpdmfl(2) != 0);
                this.tbdrox.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 60941), shyhmb.dpdmfl(956)), value);
            }
            catch
            {
            }
        }
        private void CollectSystemInfo()
        {
            try
            {
                // Runs shyckv with pcticu as its options; a null pcticu makes it add nothing.
                new shyckv(this.tbdrox, this.settings.pcticu).yuxlrg();
            }
            catch
            {
            }
        }
        private void CollectExtraInfo()
        {
            try
            {
                // shycko gets pctict, and any error from it is dropped like the others.
                new shycko(this.tbdrox, this.settings.pctict).yuxlrg();
            }
            catch
            {
            }
        }
    }
}
