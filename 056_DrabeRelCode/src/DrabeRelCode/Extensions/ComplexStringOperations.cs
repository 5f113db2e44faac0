/*
 * Gathers environment details into a shared report. Each probe wraps a ReportNode that is handed
 * to its base EnvironmentProbe, and its Collect method adds labelled values or whole sections to
 * that node. Labels and property names are built at run time by StringCipher.Decrypt from
 * StringTable and ConstantPool entries. The memory probe reads process counters directly. The
 * system, operating system and hardware probes pass arrays of property names to the inherited
 * Query and attach what it returns, and the operating system probe also reshapes its result first.
 * HardwareProbe also maps an integer state to a computed integer.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    internal sealed class ProcessMemoryProbe : EnvironmentProbe
    {
        public ProcessMemoryProbe(ReportNode report) : base(report)
        {
        }

        public override void Collect()
        {
            // The as cast yields null whenever the resolved object is null or is not an
            // ApplicationInfo, and the check below covers both cases.
            ApplicationInfo info = ServiceLocator.Current.Resolve(typeof(ApplicationInfo)) as ApplicationInfo;
            if (info == null)
            {
                // Returning here leaves the report untouched, so no memory totals are added when
                // the application info is missing.
                return;
            }
            Report.Add(StringCipher.Decrypt(StringTable.Get("", 58415), ConstantPool.Get(868)), info.Value);

            // The totals are longs because summing 64-bit per-process counters over every running
            // process can exceed the int range.
            long workingSet = 0;
            long privateMemory = 0;
            long pagedMemory = 0;
            long pagedSystemMemory = 0;
            // GetProcesses returns a snapshot, so processes in it may exit before or while their
            // counters are read.
            Process[] processes = Process.GetProcesses();
            for (int index = 0; index < processes.Length; index++)
            {
                Process process = processes[index];
                // Any counter read can throw, and the empty catch then skips only the rest of that
                // process. Additions made before the throw are kept. For example, if WorkingSet64
                // is read but PagedSystemMemorySize64 throws, that process counts toward
                // workingSet alone.
                try
                {
                    workingSet += process.WorkingSet64;
                    pagedSystemMemory += process.PagedSystemMemorySize64;
                    privateMemory += process.PrivateMemorySize64;
                    pagedMemory += process.PagedMemorySize64;
                }
                catch
                {
                }
            }
            // All four totals are added even when every read failed, in which case they are zeros.
            // Their order here differs from the order in which they were summed.
            Report.Add(StringCipher.Decrypt(StringTable.Get("", 60039), ConstantPool.Get(504)), workingSet);
            Report.Add(StringCipher.Decrypt(StringTable.Get("", 58278), ConstantPool.Get(869)), pagedMemory);
            Report.Add(StringCipher.Decrypt(StringTable.Get("", 59053), ConstantPool.Get(870)), pagedSystemMemory);
            Report.Add(StringCipher.Decrypt(StringTable.Get("", 58093), ConstantPool.Get(871)), privateMemory);
        }
    }

    internal sealed class SystemProbe : EnvironmentProbe
    {
        public SystemProbe(ReportNode report) : base(report)
        {
        }

        public override void Collect()
        {
            // The seven names are queried together with a second decrypted argument, and the
            // resulting list is attached as a single labelled section.
            string[] properties = new string[7];
            properties[0] = StringCipher.Decrypt(StringTable.Get("", 62433), ConstantPool.Get(872));
            properties[1] = StringCipher.Decrypt(StringTable.Get("", 58067), ConstantPool.Get(873));
            properties[2] = StringCipher.Decrypt(StringTable.Get("", 62639), ConstantPool.Get(874));
            properties[3] = StringCipher.Decrypt(StringTable.Get("", 63503), ConstantPool.Get(875));
            properties[4] = StringCipher.Decrypt(StringTable.Get("", 57663), ConstantPool.Get(876));
            properties[5] = StringCipher.Decrypt(StringTable.Get("", 60707), ConstantPool.Get(877));
            properties[6] = StringCipher.Decrypt(StringTable.Get("", 61971), ConstantPool.Get(878));
            Report.AddSection(StringCipher.Decrypt(StringTable.Get("", 60870), ConstantPool.Get(879)), Query(properties, StringCipher.Decrypt(StringTable.Get("", 62114), ConstantPool.Get(880))));
        }
    }

    internal sealed class OperatingSystemProbe : EnvironmentProbe
    {
        public OperatingSystemProbe(ReportNode report) : base(report)
        {
        }

        public override void Collect()
        {
            string[] properties = new string[9];
            properties[0] = StringCipher.Decrypt(StringTable.Get("", 57827), ConstantPool.Get(881));
            properties[1] = StringCipher.Decrypt(StringTable.Get("", 63473), ConstantPool.Get(882));
            properties[2] = StringCipher.Decrypt(StringTable.Get("", 59082), ConstantPool.Get(883));
            properties[3] = StringCipher.Decrypt(StringTable.Get("", 61892), ConstantPool.Get(884));
            properties[4] = StringCipher.Decrypt(StringTable.Get("", 63120), ConstantPool.Get(885));
            properties[5] = StringCipher.Decrypt(StringTable.Get("", 59672), ConstantPool.Get(886));
            properties[6] = StringCipher.Decrypt(StringTable.Get("", 63550), ConstantPool.Get(887));
            properties[7] = StringCipher.Decrypt(StringTable.Get("", 59168), ConstantPool.Get(888));
            properties[8] = StringCipher.Decrypt(StringTable.Get("", 59691), ConstantPool.Get(889));
            // Query returns a list of nodes, but only the first one is used below.
            List<ReportNode> nodes = Query(properties, StringCipher.Decrypt(StringTable.Get("", 60805), ConstantPool.Get(423)));
            // With an empty result, neither a section nor the 64-bit flag is added.
            if (nodes.Count <= 0)
            {
                return;
            }
            ReportNode node = nodes[0];
            ReportEntry mainEntry = null;
            ReportEntry extraEntry = null;
            // This loop works like foreach. Renaming entries in place is allowed here. Removal is
            // deferred until after the loop, because changing a List while enumerating it makes
            // the next MoveNext throw.
            List<ReportEntry>.Enumerator enumerator = node.Entries.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ReportEntry entry = enumerator.Current;
                    // The branches are tested in order and the first match wins, so an entry
                    // matching this name is renamed and never captured. If several entries share a
                    // captured name, the last one seen is kept.
                    if (entry.Name == StringCipher.Decrypt(StringTable.Get("", 61712), ConstantPool.Get(890)))
                    {
                        entry.Name = StringCipher.Decrypt(StringTable.Get("", 58140), ConstantPool.Get(891));
                    }
                    else if (entry.Name.StartsWith(StringCipher.Decrypt(StringTable.Get("", 60550), ConstantPool.Get(892))))
                    {
                        // Substring(2) drops exactly two leading characters, whatever the length
                        // of the matched prefix, and passes the rest to NameDecoder.Decode.
                        entry.Name = NameDecoder.Decode(entry.Name.Substring(2));
                    }
                    else if (entry.Name == StringCipher.Decrypt(StringTable.Get("", 62070), ConstantPool.Get(893)))
                    {
                        mainEntry = entry;
                    }
                    else if (entry.Name == StringCipher.Decrypt(StringTable.Get("", 60909), ConstantPool.Get(894)))
                    {
                        extraEntry = entry;
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            if (mainEntry != null)
            {
                // Convert.ToString turns a null value into an empty string, so the merge still
                // produces text. For example, a main value "A" and an extra value "B" give "A",
                // then the separator, then "B".
                string value = Convert.ToString(mainEntry.Value);
                mainEntry.Name = StringCipher.Decrypt(StringTable.Get("", 59533), ConstantPool.Get(895));
                if (extraEntry != null)
                {
                    value = value + StringCipher.Decrypt(StringTable.Get("", 57905), ConstantPool.Get(896)) + Convert.ToString(extraEntry.Value);
                }
                mainEntry.Value = value;
            }
            // The extra entry is removed even when no main entry was found, so in that case its
            // value is dropped from the section.
            if (extraEntry != null)
            {
                node.Entries.Remove(extraEntry);
            }
            // The flag is added to the queried node rather than to Report, so it appears inside
            // the operating system section.
            node.Add(StringCipher.Decrypt(StringTable.Get("", 60200), ConstantPool.Get(897)), Environment.Is64BitOperatingSystem);
            Report.AddSection(StringCipher.Decrypt(StringTable.Get("", 60072), ConstantPool.Get(898)), node);
        }
    }

    internal sealed class HardwareProbe : EnvironmentProbe
    {
        public HardwareProbe(ReportNode report) : base(report)
        {
        }

        public override void Collect()
        {
            // This follows the same pattern as SystemProbe but with ten names, and it attaches the
            // whole result list without reshaping it.
            string[] properties = new string[10];
            properties[0] = StringCipher.Decrypt(StringTable.Get("", 57889), ConstantPool.Get(899));
            properties[1] = StringCipher.Decrypt(StringTable.Get("", 61200), ConstantPool.Get(900));
            properties[2] = StringCipher.Decrypt(StringTable.Get("", 58434), ConstantPool.Get(901));
            properties[3] = StringCipher.Decrypt(StringTable.Get("", 59204), ConstantPool.Get(902));
            properties[4] = StringCipher.Decrypt(StringTable.Get("", 59474), ConstantPool.Get(903));
            properties[5] = StringCipher.Decrypt(StringTable.Get("", 58033), ConstantPool.Get(904));
            properties[6] = StringCipher.Decrypt(StringTable.Get("", 58714), ConstantPool.Get(905));
            properties[7] = StringCipher.Decrypt(StringTable.Get("", 57755), ConstantPool.Get(906));
            properties[8] = StringCipher.Decrypt(StringTable.Get("", 59975), ConstantPool.Get(710));
            properties[9] = StringCipher.Decrypt(StringTable.Get("", 60678), ConstantPool.Get(703));
            Report.AddSection(StringCipher.Decrypt(StringTable.Get("", 63477), ConstantPool.Get(907)), Query(properties, StringCipher.Decrypt(StringTable.Get("", 59341), ConstantPool.Get(908))));
        }

        /// <summary>
        /// The method subtracts a pool-derived offset from state and switches on the difference.
        /// Each case label therefore stands for offset plus that label, and each branch returns its
        /// own arithmetic combination of ConstantPool values.
        /// </summary>
        internal static int ResolveState(int state)
        {
            // The offset is recomputed from the pool on every call. If the pool values give an
            // offset of 100, a state of 105 selects case 5.
            int offset = ~(ConstantPool.Get(909) - ConstantPool.Get(910)) + ConstantPool.Get(911) - ConstantPool.Get(912);
            switch (state - offset)
            {
                case 0:
                    return -ConstantPool.Get(128);
                case 1:
                    return ~(-ConstantPool.Get(913) - ConstantPool.Get(914) + ConstantPool.Get(915));
                case 2:
                    return ~ConstantPool.Get(928) + ConstantPool.Get(929);
                case 3:
                    return ~(~ConstantPool.Get(933) ^ ConstantPool.Get(934)) ^ ConstantPool.Get(935);
                case 5:
                    return ~(ConstantPool.Get(930) - ConstantPool.Get(931) ^ ConstantPool.Get(932));
                case 7:
                    return -(ConstantPool.Get(926) - ConstantPool.Get(927));
                case 9:
                    return -(ConstantPool.Get(919) + ConstantPool.Get(920) ^ ConstantPool.Get(921)) + ConstantPool.Get(922) ^ ConstantPool.Get(923);
                case 10:
                    return -~ConstantPool.Get(73);
                case 12:
                    return (ConstantPool.Get(916) ^ ConstantPool.Get(917)) - ConstantPool.Get(918);
                case 13:
                    return ConstantPool.Get(924) + ConstantPool.Get(925);
                case 18:
                    return ~(ConstantPool.Get(936) >> ConstantPool.Get(20)) - ConstantPool.Get(937);
                // Every difference without a label lands here, including negative values, the gaps
                // 4, 6, 8, 11 and 14 to 17, and anything above 18.
                default:
                    return (ConstantPool.Get(938) ^ ConstantPool.Get(939)) + ConstantPool.Get(940);
            }
        }
    }
}
