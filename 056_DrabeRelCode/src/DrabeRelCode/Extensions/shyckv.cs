/*
 * Gathers several optional sections into one shared shycms and attaches it to the inherited ulhotz
 * under a single key. yuxlrg first copies five values from a shycjp into the shared object through
 * AddDetails. It then builds one sub-collector for each enabled shycky flag, gives each the same
 * shycms, and runs them in turn. A failure in any one sub-collector goes to dtgphf and the loop
 * moves on, so the later ones still run. After the loop the shycms is passed to dtgphe and then
 * attached.
 */
using System;
using System.Collections.Generic;
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions
{
    internal sealed class shyckv : shyckl
    {
        /// <summary>
        /// Flags read by both yuxlrg and AddDetails; when this is null, yuxlrg returns before
        /// building or attaching anything.
        /// </summary>
        private shycky options;
        /// <summary>
        /// Assigned on each yuxlrg run just before AddDetails reads it.
        /// </summary>
        private shycjp details;
        public shyckv(shycms payload, shycky collectorOptions) : base(payload)
        {
            this.options = collectorOptions;
        }
        public override void yuxlrg()
        {
            List<shyckl> list = default(List<shyckl>);
            shycky current = this.options;
            if (current == null)
            {
                return;
            }
            shycms cms = new shycms();
            // The as cast gives null when the lookup result is not a shycjp, and AddDetails then
            // adds nothing.
            this.details = shycjt.bakvqr.rurofl(typeof(shycjp)) as shycjp;
            this.AddDetails(cms);
            list = new List<shyckl>();
            // The six flags map one to one onto sub-collector types, so the list ends up holding
            // zero to six entries. With none set, only the detail values reach the attached
            // object.
            if (this.options.ectuza)
            {
                list.Add(new shyckr(cms));
            }
            if (this.options.ectuyx)
            {
                list.Add(new shyckt(cms));
            }
            if (this.options.ectuyy)
            {
                list.Add(new shycku(cms));
            }
            if (this.options.ectuyz)
            {
                list.Add(new shyckm(cms));
            }
            if (this.options.ectuzb)
            {
                list.Add(new shyckn(cms));
            }
            if (this.options.ectuzc)
            {
                list.Add(new shycks(cms));
            }
            using (List<shyckl>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    shyckl collector = enumerator.Current;
                    try
                    {
                        collector.yuxlrg();
                    }
                    catch (Exception ex)
                    {
                        // Catching per item keeps one failing collector from skipping the ones
                        // after it.
                        this.dtgphf(ex);
                    }
                }
            }
            this.dtgphe(cms);
            this.ulhotz.uciqrs(shycxr.jhdhry(shyhme.dpdmfv("", 62549), shyhmb.dpdmfl(941)), cms);
        }
        private void AddDetails(shycms target)
        {
            // ectuyw alone controls these five entries, which are written with uciqru rather than
            // the uciqrs used elsewhere.
            if (!this.options.ectuyw)
            {
                return;
            }
            if (this.details == null)
            {
                return;
            }
            // A throw partway through leaves the entries already added in place and reports the
            // error through dtgphf.
            try
            {
                target.uciqru(shycxr.jhdhry(shyhme.dpdmfv("", 62531), shyhmb.dpdmfl(942)), this.details.pmhdfj);
                target.uciqru(shycxr.jhdhry(shyhme.dpdmfv("", 60664), shyhmb.dpdmfl(943)), this.details.pmhdfl);
                target.uciqru(shycxr.jhdhry(shyhme.dpdmfv("", 61882), shyhmb.dpdmfl(944)), this.details.pmhdfk);
                target.uciqru(shycxr.jhdhry(shyhme.dpdmfv("", 58097), shyhmb.dpdmfl(945)), this.details.pmhdfy);
                target.uciqru(shycxr.jhdhry(shyhme.dpdmfv("", 61668), shyhmb.dpdmfl(946)), this.details.pmhdfx);
            }
            catch (Exception ex)
            {
                this.dtgphf(ex);
            }
        }
    }
}
