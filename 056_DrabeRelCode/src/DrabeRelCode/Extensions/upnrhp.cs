/*
 * Compares a checksum of the loaded module's own image with a value stored inside it, and calls
 * upnmcg.vhhpar when the two differ. It locates the PE section table from the headers in memory
 * and keeps only the sections whose name words multiply to one of two fixed values. Every 32-bit
 * word of those sections is folded into a rolling four-word state. In the first of those sections,
 * two leading words and 59 trailing words are left out of the fold, and the last trailing word
 * becomes the expected value. The check returns early when the module has no native instance
 * handle.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnrhp
    {
        internal static unsafe void qvqupj()
        {
            Module module = typeof(upnrhp).Module;
            IntPtr instance = Marshal.GetHINSTANCE(module);
            if (instance == new IntPtr(-1))
            {
                return;
            }

            byte* imageBase = (byte*)instance.ToPointer();
            string name = module.FullyQualifiedName;
            bool rawLayout = name.Length > 0 && name[0] == '<';

            // These follow the PE layout: offset 60 holds the NT header offset, +6 the section
            // count, +20 the optional header size, and the section table starts 24 bytes past the
            // NT header.
            byte* ntHeaders = imageBase + *(uint*)(imageBase + 60);
            ushort sectionCount = *(ushort*)(ntHeaders + 6);
            ushort optionalHeaderSize = *(ushort*)(ntHeaders + 20);
            uint* section = (uint*)(ntHeaders + 24 + optionalHeaderSize);

            uint state0 = 194907505u;
            uint state1 = 1079242938u;
            uint state2 = 1434163954u;
            uint state3 = 1181265658u;
            uint expected = 0u;

            for (int n = 0; n < sectionCount; n++)
            {
                // The first two words of each section header are its 8-byte name, and their
                // product identifies the section.
                uint nameKey = section[0] * section[1];
                section += 2;

                if (nameKey == 2381882584u || nameKey == 1118119882u)
                {
                    // After the name, section[0] is the virtual size (converted here to a word
                    // count), section[1] the virtual address, and section[3] the raw-data file
                    // offset; rawLayout picks the file offset.
                    uint wordCount = section[0] >> 2;
                    uint* data = (uint*)(imageBase + (rawLayout ? section[3] : section[1]));
                    if (nameKey == 2381882584u)
                    {
                        data += 2;
                        wordCount -= 2u;
                        wordCount -= 59u;
                    }

                    for (uint r = 0u; r < wordCount; r++)
                    {
                        uint value = *data++;
                        uint next = (state0 ^ value) + (state1 + state2) + state3;
                        state0 = state1;
                        state1 = state2;
                        state2 = state3;
                        state3 = next;
                    }

                    if (nameKey == 2381882584u)
                    {
                        for (uint t = 0u; t < 59u; t++)
                        {
                            expected = *data++;
                        }
                    }
                }

                // Together with the earlier step of 2, this moves 10 words, which is one 40-byte
                // section header.
                section += 8;
            }

            // If no matching section was found, expected stays 0.
            if (expected != state3)
            {
                upnmcg.vhhpar();
            }
        }
    }
}
