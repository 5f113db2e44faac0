/*
 * Keeps a cache of wbbpvr tables keyed by a case-insensitive string selector, built from a form's
 * iykjll or from the owning document's ejcvvh for pages and documents. igppmx, igppmy and igppmz
 * each look up the table for their argument and create and store one on a miss, so later calls
 * with an equal selector share that table. igppmx also caches a wbbpvj per form, both on the form
 * itself and inside the table under yvriwo. igppmw drops the table tied to a handle and every
 * table whose mxfbtl is null.
 */
using System;
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbpvk : wbbpwb
    {
        /// <summary>
        /// Keyed by puvgyq, whose equality compares lowercased strings, so selectors differing only
        /// in case map to the same table.
        /// </summary>
        private readonly Dictionary<puvgyq, wbbpvr> tables = new Dictionary<puvgyq, wbbpvr>();
        public wbbpvk(wbbpqk document)
            : base(document)
        {
        }//wbbpvk
        public void igppmw(wbbpqk.iyjiij handle)
        {
            // Only the first table whose mxfbtl.ejcvuz equals the handle is removed; the break
            // leaves the loop before the changed dictionary's enumerator is advanced again.
            if (handle.ncnppc)
            {
                foreach (var selector in tables.Keys)
                {
                    var table = tables[selector];
                    if (table.mxfbtl == null) { continue; }
                    if (table.mxfbtl.ejcvuz == handle)
                    {
                        tables.Remove(selector);
                        break;
                    }
                }
            }

            // Each pass removes one table with a null mxfbtl and restarts enumeration, because the
            // dictionary cannot change while it is being enumerated; passes repeat until one finds
            // nothing to remove.
            var removed = true;
            while (removed)
            {
                removed = false;
                foreach (var selector in tables.Keys)
                {
                    if (tables[selector].mxfbtl == null)
                    {
                        tables.Remove(selector);
                        removed = true;
                        break;
                    }
                }
            }
        }//igppmw

        public wbbpvj igppmx(wbbqbc form)
        {
            // A form's cached result is reused only while its neandf is this instance's fqdtoz;
            // otherwise it is cleared and rebuilt below.
            if (form.iykjlc != null)
            {
                if (form.iykjlc.neandf == this.fqdtoz)
                {
                    return form.iykjlc;
                }
                form.iykjlc = null;
            }

            var pdfForm = form as wbbqbq;
            // Forms that are not wbbqbq get a wbbpvj stored only on the form, never in tables.
            if (pdfForm == null)
            {
                form.iykjlc = new wbbpvj(this.fqdtoz, form);
                return form.iykjlc;
            }

            puvgyq selector = new puvgyq(form);
            wbbpvr table;
            if (!tables.TryGetValue(selector, out table))
            {
                table = new wbbpvr(this.fqdtoz, pdfForm.yvriwk);
                tables[selector] = table;
            }

            // Within one table, results are keyed by yvriwo, so forms with the same selector and
            // yvriwo share one wbbpvj.
            var result = table.vyialx(pdfForm.yvriwo);
            if (result == null)
            {
                result = new wbbpvj(this.fqdtoz, table, pdfForm);
                table.vyialy(pdfForm.yvriwo, result);
            }
            return result;
        }//igppmx

        public wbbpvr igppmy(wbbprf page)
        {
            puvgyq selector = new puvgyq(page);
            wbbpvr table;
            if (!tables.TryGetValue(selector, out table))
            {
                table = new wbbpvr(this.fqdtoz, page.neandf);
                tables[selector] = table;
            }
            return table;
        }//igppmy

        public wbbpvr igppmz(wbbpqk document)
        {
            if (document == null)
            {
                throw new System.ArgumentNullException(wbbqea.ivdtrb("", 58941));
            }

            puvgyq selector = new puvgyq(document);
            wbbpvr table;
            if (!tables.TryGetValue(selector, out table))
            {
                table = new wbbpvr(this.fqdtoz, document);
                tables[selector] = table;
            }
            return table;
        }//igppmz

        public class puvgyq
        {
            private string key;

            public puvgyq(wbbqbc form)
            {
                key = form.iykjll.ToLowerInvariant();
            }//puvgyq
            public puvgyq(wbbprf page)
            {
                wbbpqk owner = page.neandf;
                // The key comes from the owning document's ejcvvh, not from the page itself, so
                // every page of one document gets the same selector.
                this.dwnphl = string.Format(wbbqea.ivdtrb("", 60945), owner.ejcvvh);
                this.dwnphl = this.dwnphl.ToLowerInvariant();
            }//puvgyq

            public puvgyq(wbbpqk document)
            {
                this.dwnphl = string.Format(wbbqea.ivdtrb("", 57804), document.ejcvvh);
                this.dwnphl = this.dwnphl.ToLowerInvariant();
            }//puvgyq
            
            public override bool Equals(object obj)
            {
                var other = obj as puvgyq;
                if (other == null)
                {
                    return false;
                }
                return this.dwnphl == other.dwnphl;
            }//Equals

            public override int GetHashCode()
            {
                return this.dwnphl.GetHashCode();
            }//GetHashCode

            public string dwnphl
            {
                get
                {
                    return key;
                }
                set
                {
                    key = value;
                }
            }
            
        }//puvgyq

    }//wbbpvk
}
