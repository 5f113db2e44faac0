/*
 * Copies a chain of TIFF directories from the input stream into the output stream, converting each
 * directory from the input entry layout to the output entry layout. The setup state machine first
 * fills the header fields held in lsbxai and the traversal locals, and then adepkt writes the
 * header. The main loop reads each input directory, rebuilds every entry into targetEntries,
 * reserves space for it at the output cursor lsbxan, and writes the entry count, the entries and a
 * link slot. It then follows either the input's next-directory slot or the slots of pending
 * sub-directories. Every failure is reported through adepoz and returns one shared failure value,
 * which differs from the value returned at the end.
 */
using System;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcriyt : IDisposable
    {
        private bool adephv()
        {
            // Input position of the slot that holds the next directory's offset. It is recomputed
            // after each top-level directory, so the walk follows the main chain.
            uint nextOffsetPosition = (uint)wcrmye.sqfrgc(10);
            // Input offset of the directory being copied. The main loop runs while this is neither
            // zero nor lsbwzp, so it must be set during setup.
            uint directoryOffset = 0u;
            // Output position where the link to the next written directory goes. While it still
            // equals the value that setup case 13 assigns, no top-level directory has been written
            // yet.
            ulong nextLinkPosition = 0uL;
            // Nonzero while sub-directories named by the last sub-directory entry are still being
            // copied, instead of the main chain being followed.
            int pendingSubDirectories = 0;
            uint subDirectoryCount = 0u;
            // Input slot from which the next sub-directory offset is read. It moves forward one
            // step each time a sub-directory is taken.
            uint subDirectoryOffset = 0u;
            // Output slot where the next sub-directory's link is written. It moves forward in step
            // with subDirectoryOffset.
            long subDirectoryTarget = 0L;
            // shortValues and rationalValues stay declared at method level, so they keep their
            // contents from one entry to the next.
            short[] shortValues = null;
            int[] rationalValues = null;
            // Output position where the current directory starts. It is captured from lsbxan
            // before lsbxan is advanced past the directory.
            ulong directoryPosition;

            // On each pass the setup dispatcher XORs the state with a fixed key and switches on
            // the result. Each case sets the next state, so the order in which the fields are set
            // comes from that chain and not from the order of the cases in the text.
            int state = wcrmye.sqfrgc(15);
            bool prepared = false;
            while (!prepared)
            {
                state ^= wcrmye.sqfrgc(2507);
                // Setup leaves the loop in only two ways: case 4 ends it when the lsbwzo flag bits
                // tested there are not all set, and case 14 returns early.
                switch (state - 144)
                {
                    case 0:
                        lsbxai.vknrpj = (short)wcrmye.sqfrgc(3);
                        state = 15;
                        break;
                    case 1:
                        subDirectoryTarget = wcrmye.sqfrgc(3);
                        state = 4;
                        break;
                    case 2:
                        state = 14;
                        break;
                    case 3:
                        lsbxai.vknrph = (ulong)wcrmye.sqfrgc(3);
                        state = 8;
                        break;
                    case 4:
                        // This is the only exit that lets execution reach the header write below.
                        // If these flag bits are not all set, setup finishes and copying goes on.
                        if (((int)lsbwzo & wcrmye.sqfrgc(81)) != wcrmye.sqfrgc(81))
                        {
                            prepared = true;
                            break;
                        }
                        state = 5;
                        break;
                    case 5:
                        subDirectoryCount = (uint)wcrmye.sqfrgc(3);
                        state = 11;
                        break;
                    case 6:
                        // Takes the first input directory offset from the header field that the
                        // state before this one assigned.
                        directoryOffset = (uint)lsbxai.vknrph;
                        state = 1;
                        break;
                    case 7:
                        subDirectoryOffset = (uint)wcrmye.sqfrgc(3);
                        state = wcrmye.sqfrgc(51);
                        break;
                    case 8:
                        // Sets a bit group in lsbwzo. Later tests use other masks, so what this
                        // does to those tests depends on the bits involved.
                        lsbwzo = (wcriyx)((int)lsbwzo | wcrmye.sqfrgc(58));
                        state = 6;
                        break;
                    case 9:
                        // Reports through adepoz with an empty argument array, and the chain then
                        // moves on toward case 14.
                        adepoz(this, adepnc(), wcrmyh.sqfrgm("", 60048), wcrmyh.sqfrgm("", 58465), new object[wcrmye.sqfrgc(3)]);
                        state = 2;
                        break;
                    case 10:
                        lsbxai.vknrpg = (short)wcrmye.sqfrgc(177);
                        state = 0;
                        break;
                    case 11:
                        pendingSubDirectories = wcrmye.sqfrgc(3);
                        state = 9;
                        break;
                    case 12:
                        lsbxai.vknrpi = (short)wcrmye.sqfrgc(4);
                        state = 12;
                        break;
                    case 13:
                        nextLinkPosition = (ulong)wcrmye.sqfrgc(4);
                        state = 7;
                        break;
                    case 14:
                        // Returns the same value as every error path below, without writing
                        // anything.
                        return wcrmye.sqfrgc(3) != 0;
                    default:
                        state = wcrmye.sqfrgc(15);
                        break;
                }
            }

            // When the lsbwzo bits tested with this mask are all set, two header fields pass
            // through adeppy before the header is written and again after it. This gives adepkt
            // the converted values, while later comparisons of vknrpg see the value they had
            // before the write, provided adeppy undoes itself.
            if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
            {
                adeppy(ref lsbxai.vknrpg);
                adeppy(ref lsbxai.vknrpi);
            }
            // Positions the output at the start and writes the whole lsbxai header. A failure here
            // stops everything before any directory is touched.
            if (!adepjy(wcrmye.sqfrgc(3)) || !adepkt(lsbxai))
            {
                object[] headerDetails = new object[wcrmye.sqfrgc(2)];
                headerDetails[wcrmye.sqfrgc(3)] = "";
                adepoz(this, adepnc(), lsbwzm, wcrmyh.sqfrgm("", 57449), headerDetails);
                return wcrmye.sqfrgc(3) != 0;
            }
            if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
            {
                adeppy(ref lsbxai.vknrpg);
                adeppy(ref lsbxai.vknrpi);
            }

            // Each pass copies one directory, either from the main chain or from a pending
            // sub-directory. A zero offset or a repeat of lsbwzp ends the walk.
            while (directoryOffset != 0u && directoryOffset != lsbwzp)
            {
                short entryCount;
                // Positions the input at the directory and reads its entry count. If either step
                // fails, the method stops with nothing written for this directory.
                if (!adepjy(directoryOffset) || !adepjo(out entryCount))
                {
                    adepoz(this, lsbxab, lsbwzm, wcrmyh.sqfrgm("", 62278), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }
                // The count goes through the same conversion as the header fields before it is
                // used to size the arrays. Without it, a count read in the other byte order would
                // size the arrays wrongly.
                if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
                {
                    adeppy(ref entryCount);
                }
                ulong wideEntryCount = (ulong)entryCount;
                // The two sizes use opposite flags to wcrizj.uupidk, matching the flag passed to
                // adepju for reading here and to adepku for writing below. For example, with
                // entryCount 3, sourceSize is 3 input-entry sizes and targetSize is 3 output-entry
                // sizes.
                long sourceSize = entryCount * wcrizj.uupidk(wcrmye.sqfrgc(3) != 0);
                long targetSize = entryCount * wcrizj.uupidk(wcrmye.sqfrgc(2) != 0);
                wcrizj[] sourceEntries = new wcrizj[(int)entryCount];
                wcrizj[] targetEntries = new wcrizj[wideEntryCount];
                // The input entries start a fixed distance past the count field at
                // directoryOffset. That same distance is used again when nextOffsetPosition is
                // computed after the directory.
                if (!adepjy(directoryOffset + wcrmye.sqfrgc(9)) || !adepju(sourceEntries, (ulong)entryCount, wcrmye.sqfrgc(3) != 0))
                {
                    adepoz(this, lsbxab, lsbwzm, wcrmyh.sqfrgm("", 62278), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }
                // Reserves the whole output directory in one step: a count slot, targetSize bytes
                // of entries, and a link slot of the same width as the count slot. For example,
                // with 3 entries the cursor moves by twice that width plus 3 output-entry sizes.
                directoryPosition = lsbxan;
                lsbxan += (ulong)wcrmye.sqfrgc(4) + (ulong)targetSize + (ulong)wcrmye.sqfrgc(4);

                for (short entryIndex = (short)wcrmye.sqfrgc(3); entryIndex < entryCount; entryIndex = (short)(entryIndex + wcrmye.sqfrgc(2)))
                {
                    wcrizj source = sourceEntries[(int)entryIndex];
                    wcrizj target = new wcrizj();
                    targetEntries[(int)entryIndex] = target;
                    // When the conversion flag is set, the source count and value are converted
                    // before they are read, so the size tests and seeks below work on the values
                    // in native form.
                    if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
                    {
                        adeppz(ref source.eqppqt);
                        adepqb(ref source.eqppqu, lsbxai.vknrpg == wcrmye.sqfrgc(177), wcrmye.sqfrgc(3) != 0);
                    }
                    // Tag, type, count and value are copied first. The switch below then replaces
                    // the value only for the types and counts it handles.
                    target.eqppqr = source.eqppqr;
                    target.eqppqs = source.eqppqs;
                    target.eqppqt = source.eqppqt;
                    target.eqppqu = source.eqppqu;
                    TiffType tiffType = source.eqppqs;
                    byte[] buffer;
                    // Groups the TIFF types by their element width. Each group keeps values that
                    // are already short enough, re-reads medium-sized values from the offset
                    // stored in the entry and packs them into the ulong value, and keeps the
                    // stored offset in all other cases.
                    switch ((short)tiffType - wcrmye.sqfrgc(2))
                    {
                        case 0:
                        case 1:
                        case 5:
                        case 6:
                            // Values with small enough counts are already held in the value field
                            // and pass through unchanged.
                            if (source.eqppqt <= wcrmye.sqfrgc(10))
                            {
                                target.eqppqu = source.eqppqu;
                            }
                            else if (source.eqppqt <= wcrmye.sqfrgc(4))
                            {
                                buffer = new byte[source.eqppqt];
                                // Seeks the input to the offset held in the value field and reads
                                // exactly count bytes from it.
                                adepjl((long)source.eqppqu, (SeekOrigin)wcrmye.sqfrgc(3));
                                adepjk(buffer, wcrmye.sqfrgc(3), source.eqppqt);
                                byte[] bytes = buffer;
                                // The two branches pack the bytes in mirrored order. This branch
                                // leaves the last byte read unshifted and gives bytes[0] the
                                // largest shift, while the else branch leaves bytes[0] unshifted.
                                // Each later byte is added only when the count reaches that byte's
                                // index.
                                if (lsbxai.vknrpf == wcrmye.sqfrgc(12))
                                {
                                    target.eqppqu = (ulong)bytes[wcrmye.sqfrgc(3)] << wcrmye.sqfrgc(120);
                                    if (target.eqppqt >= wcrmye.sqfrgc(9))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(2)] << wcrmye.sqfrgc(73);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(20))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(9)] << wcrmye.sqfrgc(31);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(10))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(20)] << wcrmye.sqfrgc(75);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(29))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(10)] << wcrmye.sqfrgc(103);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(72))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(29)] << wcrmye.sqfrgc(74);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(47))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(72)] << wcrmye.sqfrgc(4);
                                    }
                                    if (target.eqppqt == wcrmye.sqfrgc(4))
                                    {
                                        target.eqppqu |= bytes[wcrmye.sqfrgc(47)];
                                    }
                                }
                                else
                                {
                                    target.eqppqu = bytes[wcrmye.sqfrgc(3)];
                                    if (target.eqppqt >= wcrmye.sqfrgc(9))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(2)] << wcrmye.sqfrgc(4);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(20))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(9)] << wcrmye.sqfrgc(74);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(10))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(20)] << wcrmye.sqfrgc(103);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(29))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(10)] << wcrmye.sqfrgc(75);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(72))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(29)] << wcrmye.sqfrgc(31);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(47))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(72)] << wcrmye.sqfrgc(73);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(4))
                                    {
                                        target.eqppqu |= (ulong)bytes[wcrmye.sqfrgc(47)] << wcrmye.sqfrgc(120);
                                    }
                                }
                            }
                            else
                            {
                                target.eqppqu = source.eqppqu;
                            }
                            break;
                        case 2:
                        case 7:
                            if (source.eqppqt <= wcrmye.sqfrgc(9))
                            {
                                target.eqppqu = source.eqppqu;
                            }
                            else if (source.eqppqt <= wcrmye.sqfrgc(10))
                            {
                                // The buffer holds count elements of this group's element width.
                                // The small dispatcher below seeks, reads and converts the bytes
                                // into shortValues with adepqu, one step per state.
                                buffer = new byte[source.eqppqt * wcrmye.sqfrgc(9)];
                                int step = wcrmye.sqfrgc(104);
                                bool littleEndian = false;
                                bool readSecondWord = false;
                                bool skipSecondWord = false;
                                // This dispatcher ends through one of three flags. littleEndian is
                                // set when vknrpf does not match, readSecondWord is set on the
                                // terminal step, and skipSecondWord is set when the count is below
                                // the second-word threshold. Each flag selects different
                                // composition code after the loop.
                                while (!littleEndian && !readSecondWord && !skipSecondWord)
                                {
                                    step ^= wcrmye.sqfrgc(2482);
                                    switch (step)
                                    {
                                        case 142:
                                            if (target.eqppqt < wcrmye.sqfrgc(9))
                                            {
                                                skipSecondWord = true;
                                                break;
                                            }
                                            step = 27;
                                            break;
                                        case 143:
                                            // On the matching-vknrpf path, the first word is
                                            // placed here at its shift before the remaining words
                                            // are ORed in after the loop.
                                            target.eqppqu = (ulong)shortValues[wcrmye.sqfrgc(3)] << wcrmye.sqfrgc(73);
                                            step = 0;
                                            break;
                                        case 144:
                                            step = 30;
                                            break;
                                        case 145:
                                            shortValues = adepqu(buffer, wcrmye.sqfrgc(3), source.eqppqt * wcrmye.sqfrgc(9));
                                            step = 28;
                                            break;
                                        case 146:
                                            if (lsbxai.vknrpf != wcrmye.sqfrgc(12))
                                            {
                                                littleEndian = true;
                                                break;
                                            }
                                            step = 1;
                                            break;
                                        case 147:
                                            adepjk(buffer, wcrmye.sqfrgc(3), source.eqppqt * wcrmye.sqfrgc(9));
                                            step = 31;
                                            break;
                                        case 148:
                                            adepjl((long)source.eqppqu, (SeekOrigin)wcrmye.sqfrgc(3));
                                            step = wcrmye.sqfrgc(107);
                                            break;
                                        case 149:
                                            readSecondWord = true;
                                            break;
                                        default:
                                            step = wcrmye.sqfrgc(104);
                                            break;
                                    }
                                }
                                // In this branch the first word is masked before the others are
                                // shifted in. Casting a short to ulong sign-extends, so without
                                // the mask a negative first word would fill the bits that the
                                // later words use.
                                if (littleEndian)
                                {
                                    target.eqppqu = (ulong)shortValues[wcrmye.sqfrgc(3)] & (ulong)wcrmye.sqfrgc(90);
                                    if (target.eqppqt >= wcrmye.sqfrgc(9))
                                    {
                                        target.eqppqu |= (ulong)shortValues[wcrmye.sqfrgc(2)] << wcrmye.sqfrgc(74);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(20))
                                    {
                                        target.eqppqu |= (ulong)shortValues[wcrmye.sqfrgc(9)] << wcrmye.sqfrgc(75);
                                    }
                                    if (target.eqppqt == wcrmye.sqfrgc(10))
                                    {
                                        target.eqppqu |= (ulong)shortValues[wcrmye.sqfrgc(20)] << wcrmye.sqfrgc(73);
                                    }
                                }
                                else
                                {
                                    // Only the terminal-step exit adds the second word here. The
                                    // skip exit does not add it, which leaves the value built
                                    // inside the dispatcher.
                                    if (readSecondWord)
                                    {
                                        target.eqppqu |= (ulong)shortValues[wcrmye.sqfrgc(2)] << wcrmye.sqfrgc(75);
                                    }
                                    if (target.eqppqt >= wcrmye.sqfrgc(20))
                                    {
                                        target.eqppqu |= (ulong)shortValues[wcrmye.sqfrgc(9)] << wcrmye.sqfrgc(74);
                                    }
                                    if (target.eqppqt == wcrmye.sqfrgc(10))
                                    {
                                        target.eqppqu |= (ulong)shortValues[wcrmye.sqfrgc(20)] & (ulong)wcrmye.sqfrgc(90);
                                    }
                                }
                            }
                            else
                            {
                                target.eqppqu = source.eqppqu;
                            }
                            break;
                        case 3:
                        case 10:
                        case 12:
                            if (source.eqppqt <= wcrmye.sqfrgc(2))
                            {
                                target.eqppqu = source.eqppqu;
                            }
                            else if (source.eqppqt <= wcrmye.sqfrgc(9))
                            {
                                // The 32-bit group reads count elements into a buffer and converts
                                // them to ints with adepqq. At most two of those elements are then
                                // combined into the value.
                                buffer = new byte[source.eqppqt * wcrmye.sqfrgc(10)];
                                adepjl((long)source.eqppqu, (SeekOrigin)wcrmye.sqfrgc(3));
                                adepjk(buffer, wcrmye.sqfrgc(3), source.eqppqt * wcrmye.sqfrgc(10));
                                int[] intValues = adepqq(buffer, wcrmye.sqfrgc(3), source.eqppqt * wcrmye.sqfrgc(10));
                                if (lsbxai.vknrpf == wcrmye.sqfrgc(12))
                                {
                                    target.eqppqu = (ulong)intValues[wcrmye.sqfrgc(3)] << wcrmye.sqfrgc(75);
                                    if (target.eqppqt == wcrmye.sqfrgc(9))
                                    {
                                        // Masking with 4294967295 keeps only the int's own 32
                                        // bits. A negative int cast to ulong would otherwise set
                                        // every upper bit and overwrite the other half.
                                        target.eqppqu |= (ulong)intValues[wcrmye.sqfrgc(2)] & 4294967295ul;
                                    }
                                }
                                else
                                {
                                    target.eqppqu = (ulong)intValues[wcrmye.sqfrgc(3)] & 4294967295ul;
                                    if (target.eqppqt == wcrmye.sqfrgc(9))
                                    {
                                        target.eqppqu |= (ulong)intValues[wcrmye.sqfrgc(2)] << wcrmye.sqfrgc(75);
                                    }
                                }
                            }
                            else
                            {
                                target.eqppqu = source.eqppqu;
                            }
                            break;
                        case 4:
                        case 9:
                            // The two-int group only re-reads values whose total size passes this
                            // bound. Each element takes two ints from the buffer, which adepqq
                            // converts into rationalValues.
                            if (source.eqppqt * wcrmye.sqfrgc(9) <= wcrmye.sqfrgc(9))
                            {
                                buffer = new byte[source.eqppqt * wcrmye.sqfrgc(10) * wcrmye.sqfrgc(9)];
                                // This dispatcher draws its starting state from wcrlxp.wygyiu
                                // rather than wcrmye.sqfrgc but works the same way: XOR with a
                                // key, then switch. The finished exit leaves the value that the
                                // steps inside the loop built.
                                int step = wcrlxp.wygyiu(145);
                                bool littleEndian = false;
                                bool finished = false;
                                while (!littleEndian && !finished)
                                {
                                    step ^= wcrmye.sqfrgc(2480);
                                    switch (step)
                                    {
                                        case -156:
                                            rationalValues = adepqq(buffer, wcrmye.sqfrgc(3), source.eqppqt * wcrmye.sqfrgc(10) * wcrmye.sqfrgc(9));
                                            step = -25;
                                            break;
                                        case -155:
                                            target.eqppqu |= (ulong)rationalValues[wcrmye.sqfrgc(2)] & 4294967295ul;
                                            step = -26;
                                            break;
                                        case -154:
                                            adepjl((long)source.eqppqu, (SeekOrigin)wcrmye.sqfrgc(3));
                                            step = -22;
                                            break;
                                        case -153:
                                            adepjk(buffer, wcrmye.sqfrgc(3), source.eqppqt * wcrmye.sqfrgc(10) * wcrmye.sqfrgc(9));
                                            step = wcrlxp.wygyiu(143);
                                            break;
                                        case -152:
                                            target.eqppqu = (ulong)rationalValues[wcrmye.sqfrgc(3)] << wcrmye.sqfrgc(75);
                                            step = -24;
                                            break;
                                        case -151:
                                            step = -28;
                                            break;
                                        case -150:
                                            if (lsbxai.vknrpf != wcrmye.sqfrgc(12))
                                            {
                                                littleEndian = true;
                                                break;
                                            }
                                            step = -27;
                                            break;
                                        case -149:
                                            finished = true;
                                            break;
                                        default:
                                            step = wcrlxp.wygyiu(145);
                                            break;
                                    }
                                }
                                // When vknrpf does not match, the first int goes in the low half
                                // and the second is shifted in above it, which mirrors the in-loop
                                // steps.
                                if (littleEndian)
                                {
                                    target.eqppqu = (ulong)rationalValues[wcrmye.sqfrgc(3)] & 4294967295ul;
                                    target.eqppqu |= (ulong)rationalValues[wcrmye.sqfrgc(2)] << wcrmye.sqfrgc(75);
                                }
                            }
                            else
                            {
                                target.eqppqu = source.eqppqu;
                            }
                            break;
                        default:
                            target.eqppqu = source.eqppqu;
                            break;
                    }

                    // An entry with this tag is treated as a list of sub-directories. Its type is
                    // rewritten, and its count becomes the number of sub-directories still to
                    // follow once this directory is done.
                    if ((int)target.eqppqr == wcrmye.sqfrgc(2381))
                    {
                        target.eqppqs = (TiffType)(short)wcrmye.sqfrgc(96);
                        subDirectoryCount = (uint)source.eqppqt;
                        // When the count does not exceed this bound, both slots are computed from
                        // the start of the directory, in the input and in the output. Otherwise
                        // the entry's own value is used as the input slot and the converted value
                        // as the output slot.
                        if (subDirectoryCount <= (uint)wcrmye.sqfrgc(2))
                        {
                            subDirectoryOffset = (uint)((long)(ulong)directoryOffset + wcrmye.sqfrgc(9) + (long)source.eqppqu);
                        }
                        else
                        {
                            subDirectoryOffset = (uint)source.eqppqu;
                        }
                        if (subDirectoryCount <= (uint)wcrmye.sqfrgc(2))
                        {
                            // This reset only feeds the sub-directory target computed on the next
                            // line. The target entry already holds its value.
                            source.eqppqu = (ulong)wcrmye.sqfrgc(3);
                            subDirectoryTarget = (long)directoryPosition + wcrmye.sqfrgc(4) + (long)source.eqppqu;
                        }
                        else
                        {
                            subDirectoryTarget = (long)target.eqppqu;
                        }
                    }
                    // The count and value of the target entry are converted after conversion, so
                    // that in-memory values stay native while the code works on them.
                    if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
                    {
                        adeppz(ref target.eqppqt);
                        adepqb(ref target.eqppqu, lsbxai.vknrpg == wcrmye.sqfrgc(177), wcrmye.sqfrgc(3) != 0);
                    }
                }

                if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
                {
                    adepqb(ref wideEntryCount, lsbxai.vknrpg == wcrmye.sqfrgc(177), wcrmye.sqfrgc(2) != 0);
                }
                // Writes the converted count at the directory start and the entries just after the
                // count slot. Any failed seek or write aborts with an error report.
                if (!adepjy((long)directoryPosition)
                    || !adepkw((long)wideEntryCount, wcrmye.sqfrgc(2) != 0)
                    || !adepjy((long)directoryPosition + wcrmye.sqfrgc(4))
                    || !adepku(targetEntries, (long)wideEntryCount, wcrmye.sqfrgc(2) != 0))
                {
                    adepoz(this, lsbxab, lsbwzm, wcrmyh.sqfrgm("", 57852), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }

                // If lsbxap points at the input slot that this directory consumed for
                // sub-directories, it is redirected to the matching output slot, so later uses of
                // lsbxap refer to the rewritten file.
                if (lsbxao != 0 && lsbxap == subDirectoryOffset)
                {
                    lsbxap = (ulong)subDirectoryTarget;
                }
                // The first top-level directory written records its output position in the header
                // field vknrph.
                if (pendingSubDirectories == 0 && (long)nextLinkPosition == wcrmye.sqfrgc(4))
                {
                    lsbxai.vknrph = directoryPosition;
                }
                if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
                {
                    adepqb(ref directoryPosition, lsbxai.vknrpg == wcrmye.sqfrgc(177), wcrmye.sqfrgc(3) != 0);
                }
                ulong linkTarget;
                // A top-level directory is linked from the previous directory's link slot. A
                // sub-directory is linked from the next output sub-directory slot, which then
                // moves forward one step.
                if (pendingSubDirectories == 0)
                {
                    linkTarget = nextLinkPosition;
                }
                else
                {
                    linkTarget = (ulong)subDirectoryTarget;
                    subDirectoryTarget = (long)linkTarget + wcrmye.sqfrgc(2);
                }
                // Writes this directory's output position into the chosen link slot, so every
                // written directory is reachable from its parent or its predecessor.
                if (!adepjy((long)linkTarget) || !adepkx((long)directoryPosition, wcrmye.sqfrgc(2) != 0))
                {
                    adepoz(this, lsbxab, lsbwzm, wcrmyh.sqfrgm("", 63738), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }
                // A finished sub-directory only counts down. A top-level directory moves both
                // next-slot positions past its entries, in the input and in the output.
                if (pendingSubDirectories != 0)
                {
                    subDirectoryCount -= (uint)wcrmye.sqfrgc(2);
                }
                else
                {
                    nextOffsetPosition = directoryOffset + (uint)wcrmye.sqfrgc(9) + (uint)sourceSize;
                    nextLinkPosition = directoryPosition + (ulong)wcrmye.sqfrgc(4) + (ulong)targetSize;
                }
                // A remaining count above this bound switches the walk, or keeps it, on the
                // sub-directory slots before the main chain goes on.
                if (subDirectoryCount > (uint)wcrmye.sqfrgc(3))
                {
                    pendingSubDirectories = (int)subDirectoryCount;
                }
                uint offsetSlot;
                if (pendingSubDirectories == 0)
                {
                    offsetSlot = nextOffsetPosition;
                }
                else
                {
                    offsetSlot = subDirectoryOffset;
                    subDirectoryOffset = offsetSlot + (uint)wcrmye.sqfrgc(2);
                }
                // Reads the next input directory offset from the slot chosen above. A failed seek
                // or read ends the copy with an error report.
                if (!adepjy(offsetSlot) || !adepjq(out directoryOffset))
                {
                    adepoz(this, lsbxab, lsbwzm, wcrmyh.sqfrgm("", 63738), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }
                if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
                {
                    adepiy(ref directoryOffset);
                }
            }

            // After the walk, the last link slot is closed with this constant. If no directory
            // moved nextLinkPosition, the header field vknrph receives the same value.
            directoryPosition = (ulong)wcrmye.sqfrgc(3);
            if ((long)nextLinkPosition == wcrmye.sqfrgc(4))
            {
                lsbxai.vknrph = directoryPosition;
            }
            if (((int)lsbwzo & wcrmye.sqfrgc(50)) == wcrmye.sqfrgc(50))
            {
                adepqb(ref directoryPosition, lsbxai.vknrpg == wcrmye.sqfrgc(177), wcrmye.sqfrgc(3) != 0);
            }
            // The final link write goes to the slot left by the last top-level directory, or to
            // the setup position when nothing was copied.
            if (!adepjy((long)nextLinkPosition) || !adepkz((long)directoryPosition))
            {
                object[] linkDetails = new object[wcrmye.sqfrgc(2)];
                linkDetails[wcrmye.sqfrgc(3)] = "";
                adepoz(this, adepnc(), lsbwzm, wcrmyh.sqfrgm("", 60912), linkDetails);
                return wcrmye.sqfrgc(3) != 0;
            }
            // Only this path, reached after the header, every directory and the closing link have
            // been written, returns the success value.
            return wcrmye.sqfrgc(2) != 0;
        }
    }
}
