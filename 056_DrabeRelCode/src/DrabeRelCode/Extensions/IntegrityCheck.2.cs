/*
 * Checks the loaded module image against a checksum stored inside it and calls
 * TamperGuard.OnTampered on a mismatch. It follows the header offset stored at byte 60 of the
 * image, reads a section count and an optional-header size, and walks the section headers after
 * them. For each section whose first two header words multiply to one of two keys, every 32-bit
 * data word is folded into a four-word rolling state. In the section matching the first key, two
 * leading words are skipped and the last 59 words are kept out of the hash. The last of those 59
 * is the stored value compared with the final state.
 */
using System;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    internal sealed class IntegrityCheck
    {
        internal static unsafe void Verify()
        {
            System.Reflection.Module module = typeof(IntegrityCheck).Module;
            IntPtr moduleHandle = Marshal.GetHINSTANCE(module);
            // Marshal.GetHINSTANCE returns -1 for a module with no native image handle, and then
            // no check is made.
            if (moduleHandle == new IntPtr(-1))
            {
                return;
            }

            byte* moduleBase = (byte*)moduleHandle.ToPointer();

            string fullyQualifiedName = module.FullyQualifiedName;
            // A name beginning with '<' selects the fourth header word after the name as the data
            // offset instead of the second.
            bool mappedAsFile = fullyQualifiedName.Length > 0 && fullyQualifiedName[0] == '<';

            byte* ntHeader = moduleBase + *(uint*)(moduleBase + 60);
            ushort sectionCount = *(ushort*)(ntHeader + 6);
            ushort optionalHeaderSize = *(ushort*)(ntHeader + 20);
            uint* sectionHeader = (uint*)(ntHeader + 24 + optionalHeaderSize);

            uint a = 102984272u;
            uint b = 1012739760u;
            uint c = 1203236503u;
            uint d = 1578438025u;
            uint stored = 0u;

            for (int i = 0; i < sectionCount; i++)
            {
                // Once the pointer moves past the two name words, indices count from the fields
                // after the name; together with the later step of 8 words, each header spans 10
                // words, or 40 bytes.
                uint nameKey = sectionHeader[0] * sectionHeader[1];
                sectionHeader += 2;

                if (nameKey == 2381882584u || nameKey == 1118119882u)
                {
                    // The size word is in bytes, so shifting right by 2 gives the count of 32-bit
                    // words to hash.
                    uint remaining = *sectionHeader >> 2;
                    uint* sectionData = (uint*)(moduleBase + (mappedAsFile ? sectionHeader[3] : sectionHeader[1]));
                    if (nameKey == 2381882584u)
                    {
                        sectionData += 2;
                        remaining -= 2u;
                        remaining -= 59u;
                    }

                    for (uint r = 0u; r < remaining; r++)
                    {
                        uint g = *sectionData++;
                        uint h = (a ^ g) + (b + c) + d;
                        a = b;
                        b = c;
                        c = d;
                        d = h;
                    }

                    if (nameKey == 2381882584u)
                    {
                        for (uint j = 0u; j < 59u; j++)
                        {
                            stored = *sectionData++;
                        }
                    }
                }

                sectionHeader += 8;
            }

            // If no section matched the first key, stored stays 0 and is compared with the state,
            // so the check fails unless the state happens to be 0.
            if (stored != d)
            {
                TamperGuard.OnTampered();
            }
        }
    }
}
