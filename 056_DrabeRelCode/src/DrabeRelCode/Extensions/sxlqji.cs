/*
 * Four sealed classes derive from wbbldx, pass a wbblfi to the base constructor and override
 * ynjnhc to record machine facts into tsmfii. wbbled records the physical memory reported by a
 * licensing service, plus memory totals summed over running processes. The other three classes
 * build string arrays, hand each array with one more string to the inherited vngsfn, and store
 * what it returns under a key from wbblpp.rdcboz. wbblef also reshapes the entries of one chosen
 * result and adds the 64-bit OS flag before storing it, and wbbleg also holds the integer mapping
 * hohcjc.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbbled : wbbldx
    {
        public wbbled(wbblfi mj) : base(mj)
        {
        }

        public override void ynjnhc()
        {
            // The as-cast leaves systemInformation null when GetService returns anything other
            // than an ISystemInformation, including null; the method then returns before recording
            // anything, so none of the memory values are written.
            var systemInformation = Torsavex.Licensing.LicenseServices.Current.GetService(typeof(Torsavex.Licensing.ISystemInformation)) as Torsavex.Licensing.ISystemInformation;
            if (systemInformation == null)
            {
                return;
            }

            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59532), wbbqdx.ivdtqr(868)), systemInformation.TotalPhysicalMemory);

            // The totals are long because byte counts summed over many processes can exceed the
            // int range.
            long workingSet = wbbqdx.ivdtqr(3);
            long privateMemory = wbbqdx.ivdtqr(3);
            long pagedMemory = wbbqdx.ivdtqr(3);
            long pagedSystemMemory = wbbqdx.ivdtqr(3);
            var processes = Process.GetProcesses();
            for (var index = wbbqdx.ivdtqr(3); index < processes.Length; index += wbbqdx.ivdtqr(2))
            {
                var process = processes[index];
                // Reading these properties can throw, for instance for a process that has exited;
                // the empty catch skips the rest of that process, but any of its values already
                // added inside this try stay in the totals.
                try
                {
                    workingSet += process.WorkingSet64;
                    privateMemory += process.PrivateMemorySize64;
                    pagedMemory += process.PagedMemorySize64;
                    pagedSystemMemory += process.PagedSystemMemorySize64;
                }
                catch
                {
                }
            }

            // Totals are recorded in a different order than they are summed: working set, paged,
            // paged system, then private.
            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 62137), wbbqdx.ivdtqr(504)), workingSet);
            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 61256), wbbqdx.ivdtqr(869)), pagedMemory);
            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59978), wbbqdx.ivdtqr(870)), pagedSystemMemory);
            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 58031), wbbqdx.ivdtqr(871)), privateMemory);
        }
    }
    internal sealed class wbblee : wbbldx
    {
        public wbblee(wbblfi mk) : base(mk)
        {
        }

        public override void ynjnhc()
        {
            // The seven strings go with one more string to the inherited vngsfn, and its return
            // value is stored in tsmfii, unchanged, under its own key.
            var properties = new[] { wbblpp.rdcboz(wbbqea.ivdtrb("", 63423), wbbqdx.ivdtqr(872)), wbblpp.rdcboz(wbbqea.ivdtrb("", 57532), wbbqdx.ivdtqr(873)), wbblpp.rdcboz(wbbqea.ivdtrb("", 61470), wbbqdx.ivdtqr(874)), wbblpp.rdcboz(wbbqea.ivdtrb("", 59588), wbbqdx.ivdtqr(875)), wbblpp.rdcboz(wbbqea.ivdtrb("", 61165), wbbqdx.ivdtqr(876)), wbblpp.rdcboz(wbbqea.ivdtrb("", 61239), wbbqdx.ivdtqr(877)), wbblpp.rdcboz(wbbqea.ivdtrb("", 62618), wbbqdx.ivdtqr(878)) };
            tsmfii.vejhjp(wbblpp.rdcboz(wbbqea.ivdtrb("", 57866), wbbqdx.ivdtqr(879)), vngsfn(properties, wbblpp.rdcboz(wbbqea.ivdtrb("", 60127), wbbqdx.ivdtqr(880))));
        }
    }
    internal sealed class wbblef : wbbldx
    {
        public wbblef(wbblfi ml) : base(ml)
        {
        }

        public override void ynjnhc()
        {
            var properties = new[] { wbblpp.rdcboz(wbbqea.ivdtrb("", 61383), wbbqdx.ivdtqr(881)), wbblpp.rdcboz(wbbqea.ivdtrb("", 62062), wbbqdx.ivdtqr(882)), wbblpp.rdcboz(wbbqea.ivdtrb("", 60275), wbbqdx.ivdtqr(883)), wbblpp.rdcboz(wbbqea.ivdtrb("", 60644), wbbqdx.ivdtqr(884)), wbblpp.rdcboz(wbbqea.ivdtrb("", 61847), wbbqdx.ivdtqr(885)), wbblpp.rdcboz(wbbqea.ivdtrb("", 57655), wbbqdx.ivdtqr(886)), wbblpp.rdcboz(wbbqea.ivdtrb("", 62317), wbbqdx.ivdtqr(887)), wbblpp.rdcboz(wbbqea.ivdtrb("", 59588), wbbqdx.ivdtqr(888)), wbblpp.rdcboz(wbbqea.ivdtrb("", 60925), wbbqdx.ivdtqr(889)) };
            // Only one element of the returned list is used.
            List<wbblfi> results = vngsfn(properties, wbblpp.rdcboz(wbbqea.ivdtrb("", 60356), wbbqdx.ivdtqr(423)));
            // The guard compares Count with the same lookup used as the index below, so
            // results[...] cannot go out of range; otherwise the method stores nothing.
            if (results.Count <= wbbqdx.ivdtqr(3))
            {
                return;
            }

            wbblfi result = results[wbbqdx.ivdtqr(3)];
            wbblfg mainEntry = null;
            wbblfg extraEntry = null;

            // Because of the else-if chain, an entry renamed by the first two branches is never
            // tested as the main or extra entry, and if several entries match either name, the
            // last match wins.
            foreach (var entry in result.pwpllq)
            {
                if (entry.esnuyb == wbblpp.rdcboz(wbbqea.ivdtrb("", 61223), wbbqdx.ivdtqr(890)))
                {
                    entry.esnuyb = wbblpp.rdcboz(wbbqea.ivdtrb("", 60385), wbbqdx.ivdtqr(891));
                }
                else if (entry.esnuyb.StartsWith(wbblpp.rdcboz(wbbqea.ivdtrb("", 62210), wbbqdx.ivdtqr(892))))
                {
                    // A prefixed name loses its leading characters through Substring, and the
                    // remainder is passed through wbblfn.glwcno.
                    entry.esnuyb = wbblfn.glwcno(entry.esnuyb.Substring(wbbqdx.ivdtqr(9)));
                }
                else if (entry.esnuyb == wbblpp.rdcboz(wbbqea.ivdtrb("", 62107), wbbqdx.ivdtqr(893)))
                {
                    mainEntry = entry;
                }
                else if (entry.esnuyb == wbblpp.rdcboz(wbbqea.ivdtrb("", 59433), wbbqdx.ivdtqr(894)))
                {
                    extraEntry = entry;
                }
            }

            // The main entry is renamed, and its value becomes its own text, joined by a separator
            // with the extra entry's text when an extra entry was found.
            if (mainEntry != null)
            {
                mainEntry.esnuyb = wbblpp.rdcboz(wbbqea.ivdtrb("", 61859), wbbqdx.ivdtqr(895));
                string value = Convert.ToString(mainEntry.esnuyc);
                if (extraEntry != null)
                {
                    value = value + wbblpp.rdcboz(wbbqea.ivdtrb("", 59222), wbbqdx.ivdtqr(896)) + Convert.ToString(extraEntry.esnuyc);
                }

                mainEntry.esnuyc = value;
            }

            // Removal waits until after the foreach so the collection is not changed while it is
            // enumerated, which standard collections reject with an exception; the extra entry is
            // removed even when no main entry was found.
            if (extraEntry != null)
            {
                result.pwpllq.Remove(extraEntry);
            }

            // The 64-bit OS flag is added to the chosen result itself, and the whole reshaped
            // result is then stored.
            result.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 60531), wbbqdx.ivdtqr(897)), Environment.Is64BitOperatingSystem);
            tsmfii.vejhjp(wbblpp.rdcboz(wbbqea.ivdtrb("", 60237), wbbqdx.ivdtqr(898)), result);
        }
    }
    internal sealed class wbbleg : wbbldx
    {
        public wbbleg(wbblfi mm) : base(mm)
        {
        }

        public override void ynjnhc()
        {
            // Ten strings and one more go to vngsfn, and its return value is stored in tsmfii
            // under its own key, as in the seven-string class.
            var properties = new[] { wbblpp.rdcboz(wbbqea.ivdtrb("", 62545), wbbqdx.ivdtqr(899)), wbblpp.rdcboz(wbbqea.ivdtrb("", 61122), wbbqdx.ivdtqr(900)), wbblpp.rdcboz(wbbqea.ivdtrb("", 61153), wbbqdx.ivdtqr(901)), wbblpp.rdcboz(wbbqea.ivdtrb("", 58178), wbbqdx.ivdtqr(902)), wbblpp.rdcboz(wbbqea.ivdtrb("", 61781), wbbqdx.ivdtqr(903)), wbblpp.rdcboz(wbbqea.ivdtrb("", 59634), wbbqdx.ivdtqr(904)), wbblpp.rdcboz(wbbqea.ivdtrb("", 60545), wbbqdx.ivdtqr(905)), wbblpp.rdcboz(wbbqea.ivdtrb("", 60244), wbbqdx.ivdtqr(906)), wbblpp.rdcboz(wbbqea.ivdtrb("", 61599), wbbqdx.ivdtqr(710)), wbblpp.rdcboz(wbbqea.ivdtrb("", 57514), wbbqdx.ivdtqr(703)) };
            tsmfii.vejhjp(wbblpp.rdcboz(wbbqea.ivdtrb("", 58105), wbbqdx.ivdtqr(907)), vngsfn(properties, wbblpp.rdcboz(wbbqea.ivdtrb("", 62118), wbbqdx.ivdtqr(908))));
        }

        /// <summary>
        /// Maps mn to another integer using only values returned by wbbqdx.ivdtqr; nothing in the
        /// mapping depends on outside state.
        /// </summary>
        internal static int hohcjc(int mn)
        {
            int a = mn;
            // Unary ~ binds tighter than + and -, so the offset is ~(first minus second) plus
            // third minus fourth; each of the eleven handled differences (0, 1, 2, 3, 5, 7, 9, 10,
            // 12, 13, 18) returns its own expression, and every other difference falls through to
            // the final return.
            switch (a - (~(wbbqdx.ivdtqr(909) - wbbqdx.ivdtqr(910)) + wbbqdx.ivdtqr(911) - wbbqdx.ivdtqr(912)))
            {
                case 1:
                    return ~(-wbbqdx.ivdtqr(913) - wbbqdx.ivdtqr(914) + wbbqdx.ivdtqr(915));
                case 12:
                    return (wbbqdx.ivdtqr(916) ^ wbbqdx.ivdtqr(917)) - wbbqdx.ivdtqr(918);
                case 9:
                    return -(wbbqdx.ivdtqr(919) + wbbqdx.ivdtqr(920) ^ wbbqdx.ivdtqr(921)) + wbbqdx.ivdtqr(922) ^ wbbqdx.ivdtqr(923);
                case 13:
                    return wbbqdx.ivdtqr(924) + wbbqdx.ivdtqr(925);
                case 7:
                    return -(wbbqdx.ivdtqr(926) - wbbqdx.ivdtqr(927));
                case 10:
                    return -~wbbqdx.ivdtqr(77);
                case 0:
                    return -wbbqdx.ivdtqr(128);
                case 2:
                    return ~wbbqdx.ivdtqr(928) + wbbqdx.ivdtqr(929);
                case 5:
                    return ~(wbbqdx.ivdtqr(930) - wbbqdx.ivdtqr(931) ^ wbbqdx.ivdtqr(932));
                case 3:
                    return ~(~wbbqdx.ivdtqr(933) ^ wbbqdx.ivdtqr(934)) ^ wbbqdx.ivdtqr(935);
                case 18:
                    return ~(wbbqdx.ivdtqr(936) >> wbbqdx.ivdtqr(20)) - wbbqdx.ivdtqr(937);
            }

            return (wbbqdx.ivdtqr(938) ^ wbbqdx.ivdtqr(939)) + wbbqdx.ivdtqr(940);
        }
    }
}
