/*
 * Builds a report section describing each license held by the usage tracker that the licensing
 * service locator returns: identity, dates, assemblies, licensee, product, restrictions, features
 * and fields. Collect resolves the tracker and stores it in a field, then CollectLicenses walks
 * its licenses and builds one node for each through CollectLicense. If one license throws, the
 * error is reported, that license is dropped and the rest continue. Each restriction, feature and
 * field has its tracking listeners started before its properties are read and stopped afterwards.
 * Access records, filtered by object name and an optional member list, are attached when the
 * options ask for them.
 */
using System;
using System.Collections.Generic;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal sealed class LicenseDiagnostics : ReportSection
    {
        /// <summary>
        /// Set once in the constructor and read during collection for the CollectFeaturesAccess,
        /// CollectFieldsAccess and CollectMembers settings.
        /// </summary>
        private Torsavex.Licensing.LicenseReportOptions options;

        /// <summary>
        /// Assigned by Collect just before CollectLicenses runs; CollectLicenses reads it, so that
        /// method depends on Collect having set it first.
        /// </summary>
        private LicenseUsageTracker tracker;

        public LicenseDiagnostics(ReportNode na, Torsavex.Licensing.LicenseReportOptions nb) : base(na)
        {
            options = nb;
        }

        public override void Collect()
        {
            LicenseUsageTracker b = (LicenseUsageTracker)Torsavex.Licensing.LicenseServices.Current.GetService(typeof(LicenseUsageTracker));
            // With no tracker service registered, the section adds nothing to Root, not even an
            // empty LICENSES entry.
            if(b == null)
            {
                return;
            }

            tracker = b;
            List<ReportNode> nc = new List<ReportNode>();
            CollectLicenses(nc);
            // LICENSES is added even when the list is empty, for example when the tracker has no
            // licenses or every license threw.
            Root.AddItem("LICENSES", nc);
        }

        private void CollectLicenses(List<ReportNode> nc)
        {
            foreach(TrackedLicense ye in tracker.Licenses)
            {
                // A fresh node per license is kept only if CollectLicense finishes; on an
                // exception the partly filled node is discarded and the error goes to ReportError.
                ReportNode nd = new ReportNode();
                try
                {
                    CollectLicense(nd, ye);

                    nc.Add(nd);
                }
                catch(Exception ex)
                {
                    ReportError(ex);
                }
            }
        }

        private void CollectLicense(ReportNode nd, TrackedLicense ne)
        {
            Torsavex.Licensing.ILicense a = ne.License;
            if(a == null)
            {
                // Returning here leaves the node empty, and CollectLicenses still adds that empty
                // node to the list.
                return;
            }

            ICollection<string> b = a.Assemblies;
            nd.AddString("CHECKSUM", a.Id);
            nd.AddString("TYPE", a.Type);
            nd.AddValue("ISSUEDON", (object)a.IssueDate);
            nd.AddValue("EXPIREDON", (object)a.ExpireDate);
            // ASSEMBLIES is written only when the collection is non-null and has at least one
            // entry.
            if(b != null && b.Count != 0)
            {
                ReportStringList i = new ReportStringList();
                foreach (string k in b)
                {
                    i.Add(k);
                }
                nd.AddItem("ASSEMBLIES", i);
            }

            Licensee c = a.Licensee;
            if(c != null)
            {
                ReportNode l = new ReportNode();
                l.AddValue("NAME", c.Name);
                l.AddValue("CHECKSUM", c.Id);
                l.AddValue("COMPANY", c.Company);
                l.AddValue("CONTACT", c.ContactInfo);
                nd.AddItem("LICENSEE", l);
            }

            Torsavex.Licensing.Product d = a.Product;
            if(d != null)
            {
                ReportNode m = new ReportNode();
                m.AddValue("NAME", d.Name);
                m.AddValue("VERSION", d.Version);
                m.AddValue("CHECKSUM", d.Id);
                nd.AddItem("PRODUCT", m);
            }

            ICollection<Torsavex.Licensing.Restriction> f = a.Restrictions;
            if(f.Count != 0)
            {
                List<ReportNode> n = new List<ReportNode>();
                foreach (Torsavex.Licensing.Restriction p in f)
                {
                    ReportNode q = new ReportNode();
                    // Listeners are started before any property is read, and the finally block
                    // stops them even if a read throws; such an exception then reaches
                    // CollectLicenses and drops the whole license node.
                    StartListeners(p.Listeners);
                    try
                    {
                        q.AddValue("CHECKSUM", p.Id);
                        q.AddItem("NAME", p.Name);
                        q.AddValue("EXPIREDON", (object)p.ExpireDate);
                        // Restrictions are gated by CollectFeaturesAccess, the same flag used for
                        // features, and they read the tracked license's RestrictionAccess map.
                        if(options.CollectFeaturesAccess)
                        {
                            CollectAccess(q, p.Name, ne.RestrictionAccess);
                        }
                    }
                    finally
                    {
                        StopListeners(p.Listeners);
                    }
                    n.Add(q);
                }
                if(n.Count != 0)
                {
                    nd.AddItem("RESTRICTIONS", n);
                }
            }

            ICollection<Torsavex.Licensing.Feature> g = a.Features;
            if(g != null && g.Count != 0)
            {
                List<ReportNode> r = new List<ReportNode>();
                foreach (Torsavex.Licensing.Feature t in g)
                {
                    ReportNode u = new ReportNode();
                    StartListeners(t.Listeners);
                    try
                    {
                        u.AddValue("CHECKSUM", t.Id);
                        u.AddValue("EXPIREDON", (object)t.ExpireDate);
                        u.AddItem("NAME", t.Name);
                        if(options.CollectFeaturesAccess)
                        {
                            CollectAccess(u, t.Name, ne.FeatureAccess);
                        }
                    }
                    finally
                    {
                        StopListeners(t.Listeners);
                    }
                    r.Add(u);
                }
                if(r.Count != 0)
                {
                    nd.AddItem("FEATURES", r);
                }
            }

            ICollection<Torsavex.Licensing.Field> h = a.Fields;
            if(h == null || h.Count == 0)
            {
                // Because fields are the last block, returning early here skips nothing else.
                return;
            }
            // This list is typed as ReportElement, so each field node is cast when it is added.
            List<ReportElement> v = new List<ReportElement>();
            foreach (Torsavex.Licensing.Field x in h)
            {
                ReportNode y = new ReportNode();
                StartListeners(x.Listeners);
                try
                {
                    y.AddValue("CHECKSUM", x.Id);
                    y.AddItem("NAME", x.Name);
                    // The field value goes through ReportFormatter.Truncate with a limit of 81
                    // before being stored.
                    y.AddItem("VALUE", ReportFormatter.Truncate(x.Value, 81));
                    if(options.CollectFieldsAccess)
                    {
                        CollectAccess(y, x.Name, ne.FieldAccess);
                    }
                }
                finally
                {
                    StopListeners(x.Listeners);
                }
                v.Add((ReportElement)y);
            }
            if(v.Count != 0)
            {
                nd.AddItem("FIELDS", v);
            }
        }

        /// <summary>
        /// Adds an ACCESS list to nf holding only those entries of nh whose key ObjectName equals
        /// ng by string equality and, when CollectMembers is non-empty, whose MemberName is in it.
        /// For example, with CollectMembers {"Get"}, keys (A,Get), (A,Set) and (B,Get), and ng "A",
        /// only (A,Get) yields a node.
        /// </summary>
        private void CollectAccess(ReportNode nf, string ng, System.Collections.Generic.IDictionary<AccessKey, AccessInfo> nh)
        {
            // An empty map returns at once, before the member filter is built.
            int n = nh.Count;
            if(n == 0)
            {
                return;
            }
            List<string> a = new List<string>();
            // A null or empty CollectMembers leaves the list empty, which turns off member
            // filtering below.
            if(options.CollectMembers != null)
            {
                a.AddRange(options.CollectMembers);
            }
            List<ReportNode> b = new List<ReportNode>();
            foreach (System.Collections.Generic.KeyValuePair<AccessKey, AccessInfo> u in nh)
            {
                AccessKey v = u.Key;
                if (v.ObjectName != ng)
                {
                    continue;
                }
                if (a.Count != 0 && a.Contains(v.MemberName) == false)
                {
                    continue;
                }
                AccessInfo f = u.Value;
                ReportNode g = new ReportNode();
                AddAccessInfo(g, f);
                b.Add(g);
            }
            // ACCESS is written only when at least one entry passed both filters.
            if(b.Count != 0)
            {
                nf.AddItem("ACCESS", b);
            }
        }

        /// <summary>
        /// Copies the five parts of one access record onto ni: CODE, ASSEMBLY and TYPE through
        /// AddItem, MEMBER and PARAMETERS through AddValue.
        /// </summary>
        private void AddAccessInfo(ReportNode ni, AccessInfo nj)
        {
            ni.AddItem("CODE", nj.Code);
            ni.AddItem("ASSEMBLY", (object)nj.Assembly);
            ni.AddItem("TYPE", (object)nj.Type);
            ni.AddValue("MEMBER", (object)nj.Member);
            ni.AddValue("PARAMETERS", (object)nj.Parameters);
        }

        /// <summary>
        /// Only listeners that are TrackingListener instances are started; any other listener type
        /// is skipped.
        /// </summary>
        private void StartListeners(System.Collections.Generic.IEnumerable<Torsavex.Licensing.IObjectListener> nk)
        {
            foreach(Torsavex.Licensing.IObjectListener b in nk)
            {
                TrackingListener d = b as TrackingListener;
                if(d != null)
                {
                    d.StartTracking();
                }
            }
        }

        /// <summary>
        /// Mirrors StartListeners over the same enumerable, so each tracking listener started for
        /// an object is stopped again.
        /// </summary>
        private void StopListeners(System.Collections.Generic.IEnumerable<Torsavex.Licensing.IObjectListener> nl)
        {
            foreach(Torsavex.Licensing.IObjectListener b in nl)
            {
                TrackingListener d = b as TrackingListener;
                if(d != null)
                {
                    d.StopTracking();
                }
            }
        }
    }
}
