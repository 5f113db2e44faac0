/*
 * Builds a report of the licenses known to a wbblej service and attaches it under a keyed entry
 * through tsmfii.vejhjq. ynjnhc looks the service up, stores it in licenseProvider, registers an
 * empty list and only then fills it through AddLicenses. Each license entry becomes one wbblfi
 * node holding its id, type, dates, assemblies, licensee, product, restrictions, features and
 * fields, plus access counters when the options ask for them. While an item's properties are read,
 * its wbbleu listeners are paused, and they are resumed in a finally block.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class LicenseReportCollector : wbbldx
    {
        /// <summary>
        /// Read throughout collection: CollectFeaturesAccess controls counters for restrictions and
        /// features, CollectFieldsAccess controls counters for fields, and CollectMembers narrows
        /// which counters are kept.
        /// </summary>
        private Torsavex.Licensing.LicenseReportOptions options;

        /// <summary>
        /// Set only by ynjnhc and read by AddLicenses, so AddLicenses must not run before ynjnhc
        /// has assigned it.
        /// </summary>
        private wbblej licenseProvider;

        public LicenseReportCollector(wbblfi parent, Torsavex.Licensing.LicenseReportOptions reportOptions)
            : base(parent)
        {
            options = reportOptions;
        }

        public override void ynjnhc()
        {
            // The direct cast throws InvalidCastException if the service exists but is not a
            // wbblej; a null result exits before any list is registered.
            wbblej provider = (wbblej)Torsavex.Licensing.LicenseServices.Current.GetService(typeof(wbblej));
            if (provider == null)
            {
                return;
            }
            licenseProvider = provider;
            List<wbblfi> licenses = new List<wbblfi>();
            // The list is handed over while still empty and is filled afterwards through the same
            // reference.
            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 62662), wbbqdx.ivdtqr(803)), licenses);
            AddLicenses(licenses);
        }

        private void AddLicenses(List<wbblfi> licenses)
        {
            foreach (wbblen entry in licenseProvider.llfpcb)
            {
                // A fresh node per entry; it joins the list only after AddLicense returns, so a
                // license that throws partway leaves no half-filled node behind.
                wbblfi licenseNode = new wbblfi();
                try
                {
                    AddLicense(licenseNode, entry);
                    licenses.Add(licenseNode);
                }
                catch (Exception ex)
                {
                    // The failure is passed to vngsfl and the loop moves on, so one bad license
                    // does not stop the rest.
                    vngsfl(ex);
                }
            }
        }

        private void AddLicense(wbblfi node, wbblen entry)
        {
            // An entry with no license returns normally, so AddLicenses still adds an empty node
            // for it.
            if (entry.kowrmi == null)
            {
                return;
            }
            Torsavex.Licensing.ILicense license = entry.kowrmi;

            node.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 62152), wbbqdx.ivdtqr(805)), license.Id);
            node.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 59244), wbbqdx.ivdtqr(806)), license.Type);
            node.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 60533), wbbqdx.ivdtqr(804)), (object)license.IssueDate);
            node.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 60893), wbbqdx.ivdtqr(807)), (object)license.ExpireDate);

            ICollection<string> assemblies = license.Assemblies;
            // A null or empty assembly collection omits the key entirely instead of writing an
            // empty list.
            if (assemblies != null && assemblies.Count != 0)
            {
                wbblfh assemblyList = new wbblfh();
                foreach (string assembly in assemblies)
                {
                    assemblyList.Add(assembly);
                }
                node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 57955), wbbqdx.ivdtqr(808)), assemblyList);
            }

            Torsavex.Licensing.Licensee licensee = license.Licensee;
            if (licensee != null)
            {
                wbblfi licenseeNode = new wbblfi();
                licenseeNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 59311), wbbqdx.ivdtqr(809)), licensee.Name);
                licenseeNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 62152), wbbqdx.ivdtqr(805)), licensee.Id);
                licenseeNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 62915), wbbqdx.ivdtqr(810)), licensee.Company);
                licenseeNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 58533), wbbqdx.ivdtqr(811)), licensee.ContactInfo);
                node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59998), wbbqdx.ivdtqr(812)), licenseeNode);
            }

            Torsavex.Licensing.Product product = license.Product;
            if (product != null)
            {
                wbblfi productNode = new wbblfi();
                productNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 59311), wbbqdx.ivdtqr(809)), product.Name);
                productNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 58203), wbbqdx.ivdtqr(813)), product.Version);
                productNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 62152), wbbqdx.ivdtqr(805)), product.Id);
                node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59851), wbbqdx.ivdtqr(814)), productNode);
            }

            ICollection<Torsavex.Licensing.Restriction> restrictions = license.Restrictions;
            // Unlike the other collections, Restrictions is not checked for null before Count is
            // read.
            if (restrictions.Count != 0)
            {
                List<wbblfi> restrictionNodes = new List<wbblfi>();
                foreach (Torsavex.Licensing.Restriction restriction in restrictions)
                {
                    wbblfi restrictionNode = new wbblfi();
                    // Pausing precedes every property read. If a read throws, finally still
                    // resumes the listeners, and the exception escapes to AddLicenses, which drops
                    // the whole license.
                    PauseListeners(restriction.Listeners);
                    try
                    {
                        restrictionNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 62152), wbbqdx.ivdtqr(805)), restriction.Id);
                        restrictionNode.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59311), wbbqdx.ivdtqr(809)), restriction.Name);
                        restrictionNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 60893), wbbqdx.ivdtqr(807)), (object)restriction.ExpireDate);
                        if (options.CollectFeaturesAccess)
                        {
                            // Restrictions draw counters from entry.kowrmm, features from kowrmk
                            // and fields from kowrml, each filtered by the item's name.
                            AddAccessCounters(restrictionNode, restriction.Name, entry.kowrmm);
                        }
                    }
                    finally
                    {
                        ResumeListeners(restriction.Listeners);
                    }
                    restrictionNodes.Add(restrictionNode);
                }
                if (restrictionNodes.Count != 0)
                {
                    node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 61776), wbbqdx.ivdtqr(815)), restrictionNodes);
                }
            }

            ICollection<Torsavex.Licensing.Feature> features = license.Features;
            if (features != null && features.Count != 0)
            {
                List<wbblfi> featureNodes = new List<wbblfi>();
                foreach (Torsavex.Licensing.Feature feature in features)
                {
                    wbblfi featureNode = new wbblfi();
                    PauseListeners(feature.Listeners);
                    try
                    {
                        featureNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 62152), wbbqdx.ivdtqr(805)), feature.Id);
                        featureNode.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59311), wbbqdx.ivdtqr(809)), feature.Name);
                        featureNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 60893), wbbqdx.ivdtqr(807)), (object)feature.ExpireDate);
                        if (options.CollectFeaturesAccess)
                        {
                            AddAccessCounters(featureNode, feature.Name, entry.kowrmk);
                        }
                    }
                    finally
                    {
                        ResumeListeners(feature.Listeners);
                    }
                    featureNodes.Add(featureNode);
                }
                if (featureNodes.Count != 0)
                {
                    node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 63355), wbbqdx.ivdtqr(816)), featureNodes);
                }
            }

            ICollection<Torsavex.Licensing.Field> fields = license.Fields;
            // Fields are the last section, so returning here skips nothing else.
            if (fields == null || fields.Count == 0)
            {
                return;
            }
            List<wbblff> fieldNodes = new List<wbblff>();
            foreach (Torsavex.Licensing.Field field in fields)
            {
                wbblfi fieldNode = new wbblfi();
                PauseListeners(field.Listeners);
                try
                {
                    fieldNode.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 62152), wbbqdx.ivdtqr(805)), field.Id);
                    fieldNode.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59311), wbbqdx.ivdtqr(809)), field.Name);
                    // The value is not stored directly; it first passes through wbblfn.glwcnn with
                    // the second argument shown.
                    fieldNode.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 62072), wbbqdx.ivdtqr(817)), wbblfn.glwcnn(field.Value, wbbqdx.ivdtqr(59)));
                    if (options.CollectFieldsAccess)
                    {
                        AddAccessCounters(fieldNode, field.Name, entry.kowrml);
                    }
                }
                finally
                {
                    ResumeListeners(field.Listeners);
                }
                fieldNodes.Add((wbblff)fieldNode);
            }
            if (fieldNodes.Count != 0)
            {
                node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 60645), wbbqdx.ivdtqr(818)), fieldNodes);
            }
        }

        /// <summary>
        /// Keeps only counters whose key.asjabu equals name, compared as strings with !=. When
        /// CollectMembers is non-null and non-empty, it also keeps only keys whose asjabv is
        /// listed. Example: name "Export" with members ["Save"] keeps (Export, Save) but skips
        /// (Export, Load) and (Import, Save). A null or empty CollectMembers applies no member
        /// filter.
        /// </summary>
        private void AddAccessCounters(wbblfi node, string name, IDictionary<wbblem, wbblel> counters)
        {
            if (counters.Count == 0)
            {
                return;
            }
            // The member list is rebuilt on every call, and Contains scans it linearly for each
            // counter.
            List<string> members = new List<string>();
            if (options.CollectMembers != null)
            {
                members.AddRange((IEnumerable<string>)options.CollectMembers);
            }
            List<wbblfi> counterNodes = new List<wbblfi>();
            foreach (KeyValuePair<wbblem, wbblel> pair in counters)
            {
                wbblem key = pair.Key;
                if (key.asjabu != name)
                {
                    continue;
                }
                if (members.Count != 0 && !members.Contains(key.asjabv))
                {
                    continue;
                }
                wbblfi counterNode = new wbblfi();
                AddCounter(counterNode, pair.Value);
                counterNodes.Add(counterNode);
            }
            // The counters key is written only when at least one counter passed both filters.
            if (counterNodes.Count != 0)
            {
                node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 60513), wbbqdx.ivdtqr(819)), counterNodes);
            }
        }

        private void AddCounter(wbblfi node, wbblel counter)
        {
            // Copies five values from the counter into the node, the first three through vejhjq
            // and the last two through vejhjo.
            node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 61429), wbbqdx.ivdtqr(820)), counter.xcwkvx);
            node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 57807), wbbqdx.ivdtqr(821)), (object)counter.xcwkvy);
            node.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 62272), wbbqdx.ivdtqr(822)), (object)counter.xcwkvz);
            node.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 58828), wbbqdx.ivdtqr(823)), (object)counter.xcwkwb);
            node.vejhjo(wbblpp.rdcboz(wbbqea.ivdtrb("", 62738), wbbqdx.ivdtqr(824)), (object)counter.xcwkwa);
        }

        /// <summary>
        /// Only listeners that are wbbleu receive elrgvm; any other listener is left untouched.
        /// </summary>
        private void PauseListeners(IEnumerable<Torsavex.Licensing.IObjectListener> listeners)
        {
            foreach (Torsavex.Licensing.IObjectListener listener in listeners)
            {
                wbbleu trackingListener = (object)listener as wbbleu;
                if (trackingListener != null)
                {
                    trackingListener.elrgvm();
                }
            }
        }

        /// <summary>
        /// Walks the same listener collection as PauseListeners and calls elrgvn on each wbbleu.
        /// Callers pair every pause with this call in a finally block.
        /// </summary>
        private void ResumeListeners(IEnumerable<Torsavex.Licensing.IObjectListener> listeners)
        {
            foreach (Torsavex.Licensing.IObjectListener listener in listeners)
            {
                wbbleu trackingListener = (object)listener as wbbleu;
                if (trackingListener != null)
                {
                    trackingListener.elrgvn();
                }
            }
        }
    }
}
