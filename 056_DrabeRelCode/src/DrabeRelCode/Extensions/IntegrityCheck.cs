/*
 * Checks the loaded image of this module against a checksum stored in its own bytes. It walks the
 * PE section table from the module's base address and runs the words of sections whose two name
 * words multiply to one of two keys through a four-register running mix. For one of those sections
 * it takes the expected value from the section's trailing words. If the last register differs from
 * that stored value, it calls kysxww.xopgbh.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions;

internal sealed class IntegrityCheck
{
    internal static unsafe void Verify()
    {
        Module module = typeof(IntegrityCheck).Module;
        byte* ptr = (byte*)(void*)Marshal.GetHINSTANCE(module);
        // Marshal.GetHINSTANCE returns -1 for a module without a loaded image, and then nothing is
        // checked.
        if ((nint)ptr == -1)
        {
            return;
        }

        string fullyQualifiedName = module.FullyQualifiedName;
        bool isFlatLayout = fullyQualifiedName.Length > 0 && fullyQualifiedName[0] == '<';
        // Offset 60 holds the PE header offset. Within that header, offset 6 is the section count
        // and offset 20 the optional header size, and section headers follow the optional header.
        byte* ntHeaders = ptr + *(uint*)(ptr + 60);
        ushort sectionCount = *(ushort*)(ntHeaders + 6);
        ushort optionalHeaderSize = *(ushort*)(ntHeaders + 20);
        uint* section = (uint*)(ntHeaders + 24 + optionalHeaderSize);
        uint num5 = 1269625739u;
        uint num6 = 873522834u;
        uint num7 = 1960244535u;
        uint num8 = 639409849u;
        uint stored = 0u;
        for (int num10 = 0; num10 < sectionCount; num10++)
        {
            uint nameKey = *section++ * *section++;
            if (nameKey == 2381882584u || nameKey == 1118119882u)
            {
                // After the two name words, the pointer sits on the section's size field, which is
                // turned into a count of 32-bit words.
                uint wordCount = *section >> 2;
                // When the module name starts with '<', the header's raw file offset is used
                // instead of the virtual address.
                uint* data = (uint*)(ptr + (isFlatLayout ? section[3] : section[1]));
                if (nameKey == 2381882584u)
                {
                    // For this section the first two words are skipped and the last 59 are
                    // excluded from the mix; the later loop leaves stored holding the final one of
                    // those 59.
                    data += 2;
                    wordCount -= 2u;
                    wordCount -= 59u;
                }

                for (uint num14 = 0u; num14 < wordCount; num14++)
                {
                    uint value = *data++;
                    uint next = (num5 ^ value) + (num6 + num7) + num8;
                    num5 = num6;
                    num6 = num7;
                    num7 = num8;
                    num8 = next;
                }

                if (nameKey == 2381882584u)
                {
                    for (uint num17 = 0u; num17 < 59; num17++)
                    {
                        stored = *data++;
                    }
                }
            }

            // Together with the two name words read above, this moves on by a full 40-byte section
            // header.
            section += 8;
        }

        // If no matching section is found, stored stays 0.
        if (stored != num8)
        {
            kysxww.xopgbh();
        }
    }
}
