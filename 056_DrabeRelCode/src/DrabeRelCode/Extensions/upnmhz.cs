/*
 * Serializes a list of upnmju entries into bytes through an upnmkn writer, choosing for each entry
 * between a compact form written by oiqkzb and an extended form built from tagged records guarded
 * by flags. oiqkyx drives the process: it writes entries in order, stops after the first compact
 * one, otherwise writes a closing value, captures the body, appends a trailer, and can prefix key
 * bytes before storing the result. The format object in sntbll is shared state: it decides compact
 * eligibility and is written into every extended entry. Each optional field is announced by bits
 * built with PackFlags and written only when its bit is set, so the order of writes in each method
 * defines the layout.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
namespace DrabeRelCode.Extensions
{
    internal sealed partial class upnmhz
    {
        /// <summary>
        /// Body bytes that oiqkyx captures before the trailer is appended; exposed through sntblh.
        /// </summary>
        private byte[] _contentBytes;
        /// <summary>
        /// Final result of oiqkyx: body plus trailer, with the key prefix added when a key is set.
        /// </summary>
        private byte[] _outputBytes;
        /// <summary>
        /// Trailer appended after the body; when it is null, GetTrailerBytes substitutes a newly
        /// allocated array.
        /// </summary>
        private byte[] _trailerBytes;
        /// <summary>
        /// Key bytes; a non-zero length makes oiqkyx put them in front of the output and pass both
        /// to upnmio.cjyfss.
        /// </summary>
        private byte[] _keyBytes;
        /// <summary>
        /// Format object read by IsCompactEligible and written by WriteFormatData for every
        /// extended entry.
        /// </summary>
        private upnmfe _format;

        /// <summary>
        /// oiqkyx replaces this value whenever it is given a non-empty list.
        /// </summary>
        public byte[] sntblh
        {
            get { return _contentBytes; }
        }

        public byte[] sntbli
        {
            get { return _outputBytes; }
        }

        public byte[] sntblj
        {
            get { return _trailerBytes; }
            set { _trailerBytes = value; }
        }

        public byte[] sntblk
        {
            get { return _keyBytes; }
            set { _keyBytes = value; }
        }

        public upnmfe sntbll
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// The content, output and key buffers start as arrays sized by upnrho.qvqupb(3), so they
        /// begin non-null; the trailer begins null until it is set.
        /// </summary>
        public upnmhz()
        {
            _contentBytes = new byte[upnrho.qvqupb(3)];
            _outputBytes = new byte[upnrho.qvqupb(3)];
            sntblk = new byte[upnrho.qvqupb(3)];
        }

        /// <summary>
        /// Rebuilds the content and output buffers from the entries. An empty list returns early
        /// and keeps the previous buffers, and a null list throws NullReferenceException at Count.
        /// </summary>
        internal void oiqkyx(IList<upnmju> entries)
        {
            if (entries.Count == 0)
                return;

            var stream = new MemoryStream();
            byte[] output;
            using (var writer = new upnmkn(stream))
            {
                // Becomes true only when WriteEntry used the compact form, so extended entries
                // keep the loop going.
                var stopped = false;
                foreach (var entry in entries)
                {
                    stopped = WriteEntry(writer, entry);
                    if (stopped)
                        break;
                }

                // The closing value is written only when every entry went through the extended
                // form; after a compact entry the loop ends and this value is skipped, but cvbgvc
                // and the trailer still follow.
                if (!stopped)
                    writer.cvbgve(upnrho.qvqupb(3), upnrho.qvqupb(10));
                writer.cvbgvc();

                // Taken before the trailer is written, so sntblh holds the body alone while sntbli
                // holds the body and the trailer.
                _contentBytes = stream.ToArray();
                var trailer = GetTrailerBytes();
                writer.cvbgvm(trailer);
            }

            // Read after the using block has disposed the writer; MemoryStream.ToArray still
            // returns the data after the stream is closed.
            output = stream.ToArray();
            // With an empty key the output is exactly the writer's bytes. Otherwise the key is
            // copied in front and upnmio.cjyfss gets the buffer, the key, the key length as offset
            // and the output length; for example, a 16-byte key and 100 output bytes give a
            // 116-byte buffer whose output part starts at offset 16.
            if (sntblk.Length != 0)
            {
                var combined = new byte[sntblk.Length + output.Length];
                Array.Copy(sntblk, combined, sntblk.Length);
                Array.Copy(output, upnrho.qvqupb(3), combined, sntblk.Length, output.Length);
                upnmio.cjyfss(combined, sntblk, sntblk.Length, output.Length);
                output = combined;
            }

            _outputBytes = output;
        }

        /// <summary>
        /// Decides whether an entry can use the compact form. It refuses when woagwc or woagwe has
        /// a value, when a region is set, or when references, tags, encoded texts or attachments
        /// are non-empty; at most one item is allowed, and it must be an upnmho with vqhdir,
        /// vqhdiq, xdxcwm and vqhdit all unset.
        /// </summary>
        private bool IsCompactEligible(upnmju entry)
        {
            if (entry.woagwc.HasValue)
                return false;
            if (entry.woagwe.HasValue)
                return false;
            if (entry.woagwf != null)
                return false;

            if (entry.woagwh != null && entry.woagwh.Count > 0)
                return false;
            if (entry.woagwi != null && entry.woagwi.Count > 0)
                return false;
            if (entry.woagwk != null && entry.woagwk.Count > 0)
                return false;
            if (entry.woagwj != null && entry.woagwj.Count > 0)
                return false;

            if (entry.woagwl != null)
            {
                if (entry.woagwl.Count > 1)
                    return false;

                if (entry.woagwl.Count == 1)
                {
                    foreach (var item in entry.woagwl)
                    {
                        // Any item type other than upnmho rules out the compact form, even when it
                        // has no data.
                        var period = item as upnmho;
                        if (period == null)
                            return false;
                        if (period.vqhdir.HasValue || period.vqhdiq.HasValue || period.xdxcwm.HasValue || period.vqhdit.HasValue)
                            return false;
                    }
                }
            }

            // A null identifier passes, but a non-null one must parse as an int: "42" passes,
            // while "" and "4a" force the extended form.
            var identifier = entry.woagwa;
            int parsed;
            if (identifier != null && !int.TryParse(identifier, out parsed))
                return false;

            // Without woagwd only the format type matters; the cast to object makes this a runtime
            // type check, which is false for a null format.
            if (!entry.woagwd.HasValue)
                return (object)sntbll is upnmea;

            // The year of woagwd must lie within the two bounds, both inclusive; a year below the
            // first or above the second forces the extended form.
            var expiry = entry.woagwd.Value;
            if (expiry.Year < upnrho.qvqupb(1088))
                return false;
            if (expiry.Year > upnrho.qvqupb(1089))
                return false;
            return (object)sntbll is upnmea;
        }

        /// <summary>
        /// Returns the set trailer, or a new array on each call when none is set, so a null sntblj
        /// never reaches the writer.
        /// </summary>
        private byte[] GetTrailerBytes()
        {
            var trailer = sntblj;
            if (trailer != null)
                return trailer;
            return new byte[upnrho.qvqupb(3)];
        }

        /// <summary>
        /// Returns whether the compact form was used; oiqkyx ends its loop when this is true.
        /// </summary>
        private bool WriteEntry(upnmkn writer, upnmju entry)
        {
            var compact = IsCompactEligible(entry);
            if (compact)
            {
                oiqkzb(writer, entry);
                return compact;
            }

            WriteExtendedEntry(writer, entry);
            return compact;
        }

        /// <summary>
        /// Writes the extended form as a fixed sequence of sections. Each section writer skips
        /// itself when its data is absent, so this call order alone sets the order of sections.
        /// </summary>
        private void WriteExtendedEntry(upnmkn writer, upnmju entry)
        {
            // The timestamp variant of the header is chosen only when woagwe has a value; it has
            // its own tag and one extra field.
            if (HasTimestamp(entry))
                WriteHeaderWithTimestamp(writer, entry);
            else
                WriteHeader(writer, entry);

            WriteRegion(writer, entry);
            WriteFormatData(writer, entry);
            WriteItems(writer, entry);
            WriteAttachments(writer, entry);
            WriteEncodedTexts(writer, entry);
            WriteTags(writer, entry);
            WriteReferences(writer, entry);
            WriteOwner(writer, entry);
        }

        private bool HasTimestamp(upnmju entry)
        {
            return entry.woagwe.HasValue;
        }

        /// <summary>
        /// Runs for every extended entry when a format is set. It writes a tag and vqpnfl, and only
        /// an upnmjv format adds a serialized block after cvbgvc.
        /// </summary>
        private void WriteFormatData(upnmkn writer, upnmju entry)
        {
            var format = sntbll;
            if (format == null)
                return;

            writer.cvbgve(upnrho.qvqupb(52), upnrho.qvqupb(10));
            writer.cvbgvk(format.vqpnfl);

            var serializable = format as upnmjv;
            if (serializable == null)
                return;

            var buffer = new MemoryStream();
            // Disposing the BinaryWriter flushes it into buffer before ToArray copies the bytes
            // out; ToArray still works on the closed MemoryStream.
            using (var binaryWriter = new BinaryWriter(buffer))
            {
                serializable.wdjmjt(binaryWriter);
            }

            writer.cvbgvc();
            writer.cvbgvm(buffer.ToArray());
        }

        private void WriteItems(upnmkn writer, upnmju entry)
        {
            if (entry.woagwl == null)
                return;

            foreach (var item in entry.woagwl)
                WriteItem(writer, item);
        }

        /// <summary>
        /// Writes one item as a record specific to its type. Types are tried in the order upnmho,
        /// upnmhn, upnmhm, upnmhp, upnmhl and the first match wins; for these types an item with no
        /// set fields gives flags of zero, and nothing is written, not even the record tag.
        /// </summary>
        private void WriteItem(upnmkn writer, upnmhj item)
        {
            var period = item as upnmho;
            if (period != null)
            {
                // Six flags: the base fields, the four optional values, then a non-empty vqhdiu.
                // For example, an item with only the base fields and vqhdiu gives
                // PackFlags(true,false,false,false,false,true) = 33.
                var periodFlags = PackFlags(
                    HasItemBase(period),
                    period.vqhdip.HasValue,
                    period.vqhdir.HasValue,
                    period.vqhdiq.HasValue,
                    period.vqhdit.HasValue,
                    !string.IsNullOrEmpty(period.vqhdiu));
                if (periodFlags == 0)
                    return;

                writer.cvbgve(upnrho.qvqupb(4), upnrho.qvqupb(10));
                writer.cvbgve(upnrho.qvqupb(10), upnrho.qvqupb(20));
                writer.cvbgve(periodFlags, upnrho.qvqupb(73));
                // Each field follows only when its mask test passes, and the writes follow the
                // order of the PackFlags arguments above.
                if ((periodFlags & upnrho.qvqupb(2)) != 0)
                    WriteItemBase(writer, period);
                if ((periodFlags & upnrho.qvqupb(9)) != 0)
                    writer.cvbgvl((uint)period.vqhdip.Value);
                if ((periodFlags & upnrho.qvqupb(10)) != 0)
                    writer.cvbgvl((uint)period.vqhdir.Value);
                if ((periodFlags & upnrho.qvqupb(4)) != 0)
                    writer.cvbgvl((uint)period.vqhdiq.Value);
                if ((periodFlags & upnrho.qvqupb(74)) != 0)
                    writer.cvbgvj(period.vqhdit.Value.Ticks);
                if ((periodFlags & upnrho.qvqupb(75)) != 0)
                    writer.cvbgvk(period.vqhdiu);
                return;
            }

            var binaryItem = item as upnmhn;
            if (binaryItem != null)
            {
                // qlmdal counts as present when upnmio.cjyfsu returns false for it; it is then
                // written as a byte block after the optional qlmdak string.
                var binaryFlags = PackFlags(
                    HasItemBase(binaryItem),
                    !string.IsNullOrEmpty(binaryItem.qlmdak),
                    !upnmio.cjyfsu(binaryItem.qlmdal));
                if (binaryFlags == 0)
                    return;

                writer.cvbgve(upnrho.qvqupb(4), upnrho.qvqupb(10));
                writer.cvbgve(upnrho.qvqupb(20), upnrho.qvqupb(20));
                writer.cvbgve(binaryFlags, upnrho.qvqupb(20));
                if ((binaryFlags & upnrho.qvqupb(2)) != 0)
                    WriteItemBase(writer, binaryItem);
                if ((binaryFlags & upnrho.qvqupb(9)) != 0)
                    writer.cvbgvk(binaryItem.qlmdak);
                if ((binaryFlags & upnrho.qvqupb(10)) != 0)
                    writer.cvbgvm(binaryItem.qlmdal);
                return;
            }

            var pairItem = item as upnmhm;
            if (pairItem != null)
            {
                // Same shape as the binary item: a type code, flags, then the optional base fields
                // and the two strings kwwyhn and kwwyho.
                var pairFlags = PackFlags(
                    HasItemBase(pairItem),
                    !string.IsNullOrEmpty(pairItem.kwwyhn),
                    !string.IsNullOrEmpty(pairItem.kwwyho));
                if (pairFlags == 0)
                    return;

                writer.cvbgve(upnrho.qvqupb(4), upnrho.qvqupb(10));
                writer.cvbgve(upnrho.qvqupb(9), upnrho.qvqupb(20));
                writer.cvbgve(pairFlags, upnrho.qvqupb(20));
                if ((pairFlags & upnrho.qvqupb(2)) != 0)
                    WriteItemBase(writer, pairItem);
                if ((pairFlags & upnrho.qvqupb(9)) != 0)
                    writer.cvbgvk(pairItem.kwwyhn);
                if ((pairFlags & upnrho.qvqupb(10)) != 0)
                    writer.cvbgvk(pairItem.kwwyho);
                return;
            }

            var optionItem = item as upnmhp;
            if (optionItem != null)
            {
                var label = optionItem.cesnuf;
                // The note decides more than its own field, because it also selects the type code
                // and the second argument of the flags write below.
                var hasNote = !string.IsNullOrEmpty(optionItem.cesnug);
                var optionFlags = PackFlags(
                    HasItemBase(optionItem),
                    !string.IsNullOrEmpty(label),
                    optionItem.cesnuh.HasValue,
                    hasNote);
                if (optionFlags == 0)
                    return;

                writer.cvbgve(upnrho.qvqupb(4), upnrho.qvqupb(10));
                // A non-empty note changes both the type code and the second argument passed with
                // the flags, so items with and without a note produce different records.
                writer.cvbgve(hasNote ? upnrho.qvqupb(73) : upnrho.qvqupb(29), upnrho.qvqupb(20));
                writer.cvbgve(optionFlags, hasNote ? upnrho.qvqupb(10) : upnrho.qvqupb(20));
                if ((optionFlags & upnrho.qvqupb(2)) != 0)
                    WriteItemBase(writer, optionItem);
                // The label text is not written. Only a boolean is written: whether the label
                // equals, ignoring case, the string that upnmti.vjwmtr produces from the encoded
                // literal.
                if ((optionFlags & upnrho.qvqupb(9)) != 0)
                    writer.cvbgvd(string.Equals(upnmti.vjwmtr(upnrhr.qvqupl("ᔆᔧᔱᔫᔥᔬᔖᔫᔯᔧ", 57731), upnrho.qvqupb(1090)), label, StringComparison.OrdinalIgnoreCase));
                if ((optionFlags & upnrho.qvqupb(10)) != 0)
                    writer.cvbgvd(optionItem.cesnuh.Value);
                if ((optionFlags & upnrho.qvqupb(4)) != 0)
                    writer.cvbgvk(optionItem.cesnug);
                return;
            }

            var textItem = item as upnmhl;
            if (textItem != null)
            {
                // Text items carry the base fields plus the strings hslpaz and hslpba, each
                // flagged only when non-empty.
                var textFlags = PackFlags(
                    HasItemBase(textItem),
                    !string.IsNullOrEmpty(textItem.hslpaz),
                    !string.IsNullOrEmpty(textItem.hslpba));
                if (textFlags == 0)
                    return;

                writer.cvbgve(upnrho.qvqupb(4), upnrho.qvqupb(10));
                writer.cvbgve(upnrho.qvqupb(2), upnrho.qvqupb(20));
                writer.cvbgve(textFlags, upnrho.qvqupb(20));
                if ((textFlags & upnrho.qvqupb(2)) != 0)
                    WriteItemBase(writer, textItem);
                if ((textFlags & upnrho.qvqupb(9)) != 0)
                    writer.cvbgvk(textItem.hslpaz);
                if ((textFlags & upnrho.qvqupb(10)) != 0)
                    writer.cvbgvk(textItem.hslpba);
                return;
            }

            // Any other item type is written even when it has no data: the tag, a type code and
            // then its Name, with no flags.
            writer.cvbgve(upnrho.qvqupb(4), upnrho.qvqupb(10));
            writer.cvbgve(upnrho.qvqupb(48), upnrho.qvqupb(20));
            writer.cvbgvk(item.Name);

            // Only upnmjv items add a payload. Its length comes first, and a length of zero ends
            // the record without cvbgvc or data.
            var custom = item as upnmjv;
            if (custom == null)
                return;

            var buffer = new MemoryStream();
            using (var binaryWriter = new BinaryWriter(buffer))
            {
                custom.wdjmjt(binaryWriter);
            }

            var data = buffer.ToArray();
            writer.cvbgvi(data.Length);
            if (data.Length == 0)
                return;

            writer.cvbgvc();
            writer.cvbgvg(data);
        }

        /// <summary>
        /// Unlike items, every attachment produces a record even when all its flags are zero, and
        /// its Name is written unconditionally ahead of the optional fields.
        /// </summary>
        private static void WriteAttachments(upnmkn writer, upnmju entry)
        {
            if (entry.woagwj == null)
                return;

            foreach (var attachment in entry.woagwj)
            {
                // Five flags: xdxcwl, xdxcwm, xdxcwn, then the two byte arrays, each counted only
                // when non-null and non-empty.
                var flags = PackFlags(
                    !string.IsNullOrEmpty(attachment.xdxcwl),
                    attachment.xdxcwm.HasValue,
                    !string.IsNullOrEmpty(attachment.xdxcwn),
                    attachment.xdxcwp != null && attachment.xdxcwp.Length > 0,
                    attachment.xdxcwo != null && attachment.xdxcwo.Length > 0);

                writer.cvbgve(upnrho.qvqupb(48), upnrho.qvqupb(10));
                writer.cvbgve(flags, upnrho.qvqupb(29));
                writer.cvbgvk(attachment.Name);
                if ((flags & upnrho.qvqupb(2)) != 0)
                    writer.cvbgvk(attachment.xdxcwl);
                if ((flags & upnrho.qvqupb(9)) != 0)
                    writer.cvbgvo(attachment.xdxcwm.Value);
                if ((flags & upnrho.qvqupb(10)) != 0)
                    writer.cvbgvk(attachment.xdxcwn);
                if ((flags & upnrho.qvqupb(4)) != 0)
                    writer.cvbgvm(attachment.xdxcwp);
                if ((flags & upnrho.qvqupb(74)) != 0)
                    writer.cvbgvm(attachment.xdxcwo);
            }
        }

        /// <summary>
        /// Each encoded text writes the optional xdxcwl and Name, then always the UTF-8 bytes of
        /// mcisez; a null mcisez makes Encoding.UTF8.GetBytes throw ArgumentNullException.
        /// </summary>
        private static void WriteEncodedTexts(upnmkn writer, upnmju entry)
        {
            if (entry.woagwk == null)
                return;

            foreach (var text in entry.woagwk)
            {
                var flags = PackFlags(
                    !string.IsNullOrEmpty(text.xdxcwl),
                    !string.IsNullOrEmpty(text.Name));

                writer.cvbgve(upnrho.qvqupb(73), upnrho.qvqupb(10));
                writer.cvbgve(flags, upnrho.qvqupb(9));
                if ((flags & upnrho.qvqupb(2)) != 0)
                    writer.cvbgvk(text.xdxcwl);
                if ((flags & upnrho.qvqupb(9)) != 0)
                    writer.cvbgvk(text.Name);
                // The body is written even when the flags are zero, so a text with neither xdxcwl
                // nor Name still produces a record.
                var content = Encoding.UTF8.GetBytes(text.mcisez);
                writer.cvbgvm(content);
            }
        }

        /// <summary>
        /// One record per tag in list order, with no flags; duplicate tags are written again.
        /// </summary>
        private static void WriteTags(upnmkn writer, upnmju entry)
        {
            if (entry.woagwi == null)
                return;

            foreach (var tag in entry.woagwi)
            {
                writer.cvbgve(upnrho.qvqupb(29), upnrho.qvqupb(10));
                writer.cvbgvk(tag);
            }
        }

        /// <summary>
        /// Each value is first converted by upnmkd.dnlvqp. sljrtx is always written, and the other
        /// three strings only when non-empty.
        /// </summary>
        private static void WriteReferences(upnmkn writer, upnmju entry)
        {
            if (entry.woagwh == null)
                return;

            foreach (var value in entry.woagwh)
            {
                var reference = upnmkd.dnlvqp(value);
                var flags = PackFlags(
                    !string.IsNullOrEmpty(reference.sljrtz),
                    !string.IsNullOrEmpty(reference.sljrty),
                    !string.IsNullOrEmpty(reference.sljrua));

                writer.cvbgve(upnrho.qvqupb(55), upnrho.qvqupb(10));
                writer.cvbgve(flags, upnrho.qvqupb(20));
                writer.cvbgvk(reference.sljrtx);
                if ((flags & upnrho.qvqupb(2)) != 0)
                    writer.cvbgvk(reference.sljrtz);
                if ((flags & upnrho.qvqupb(9)) != 0)
                    writer.cvbgvk(reference.sljrty);
                if ((flags & upnrho.qvqupb(10)) != 0)
                    writer.cvbgvk(reference.sljrua);
            }
        }

        /// <summary>
        /// Skips both a null owner and an owner whose six strings are all null or empty.
        /// </summary>
        private static void WriteOwner(upnmkn writer, upnmju entry)
        {
            if (entry.woagwg == null)
                return;

            var owner = entry.woagwg;
            var flags = PackFlags(
                !string.IsNullOrEmpty(owner.msnvih),
                !string.IsNullOrEmpty(owner.Name),
                !string.IsNullOrEmpty(owner.msnvii),
                !string.IsNullOrEmpty(owner.msnvij),
                !string.IsNullOrEmpty(owner.msnvik),
                !string.IsNullOrEmpty(owner.msnvil));
            if (flags == 0)
                return;

            writer.cvbgve(upnrho.qvqupb(10), upnrho.qvqupb(10));
            writer.cvbgve(flags, upnrho.qvqupb(73));
            if ((flags & upnrho.qvqupb(2)) != 0)
                writer.cvbgvk(owner.msnvih);
            if ((flags & upnrho.qvqupb(9)) != 0)
                writer.cvbgvk(owner.Name);
            if ((flags & upnrho.qvqupb(10)) != 0)
                writer.cvbgvk(owner.msnvii);
            if ((flags & upnrho.qvqupb(4)) != 0)
                writer.cvbgvk(owner.msnvij);
            if ((flags & upnrho.qvqupb(74)) != 0)
                writer.cvbgvk(owner.msnvik);
            if ((flags & upnrho.qvqupb(75)) != 0)
                writer.cvbgvk(owner.msnvil);
        }

        /// <summary>
        /// A region with a non-empty ttcfed or a non-empty ttcfef array uses the extended record,
        /// which has its own tag and two more fields; any other region uses the basic record.
        /// </summary>
        private static void WriteRegion(upnmkn writer, upnmju entry)
        {
            if (entry.woagwf == null)
                return;

            var region = entry.woagwf;
            if (HasExtendedRegion(region))
            {
                WriteRegionExtended(writer, region);
                return;
            }

            WriteRegionBasic(writer, region);
        }

        /// <summary>
        /// An entry with an identifier "7" and woagwb set but no dates gives
        /// PackFlags(true,false,false,true) = 9; an entry with none of the four fields gives 0 and
        /// writes no header at all.
        /// </summary>
        private static void WriteHeader(upnmkn writer, upnmju entry)
        {
            var flags = PackFlags(
                !string.IsNullOrEmpty(entry.woagwa),
                entry.woagwc.HasValue,
                entry.woagwd.HasValue,
                !string.IsNullOrEmpty(entry.woagwb));
            if (flags == 0)
                return;

            writer.cvbgve(upnrho.qvqupb(2), upnrho.qvqupb(10));
            writer.cvbgve(flags, upnrho.qvqupb(10));
            if ((flags & upnrho.qvqupb(2)) != 0)
                writer.cvbgvk(entry.woagwa);
            if ((flags & upnrho.qvqupb(9)) != 0)
                writer.cvbgvo(entry.woagwc.Value);
            if ((flags & upnrho.qvqupb(10)) != 0)
                writer.cvbgvo(entry.woagwd.Value);
            if ((flags & upnrho.qvqupb(4)) != 0)
                writer.cvbgvk(entry.woagwb);
        }

        /// <summary>
        /// In its only caller woagwe has a value, so the fifth flag is set, the flags are never
        /// zero and this header is always written.
        /// </summary>
        private static void WriteHeaderWithTimestamp(upnmkn writer, upnmju entry)
        {
            var flags = PackFlags(
                !string.IsNullOrEmpty(entry.woagwa),
                entry.woagwc.HasValue,
                entry.woagwd.HasValue,
                !string.IsNullOrEmpty(entry.woagwb),
                entry.woagwe.HasValue);
            if (flags == 0)
                return;

            writer.cvbgve(upnrho.qvqupb(133), upnrho.qvqupb(10));
            writer.cvbgve(flags, upnrho.qvqupb(4));
            if ((flags & upnrho.qvqupb(2)) != 0)
                writer.cvbgvk(entry.woagwa);
            if ((flags & upnrho.qvqupb(9)) != 0)
                writer.cvbgvo(entry.woagwc.Value);
            if ((flags & upnrho.qvqupb(10)) != 0)
                writer.cvbgvo(entry.woagwd.Value);
            if ((flags & upnrho.qvqupb(4)) != 0)
                writer.cvbgvk(entry.woagwb);
            if ((flags & upnrho.qvqupb(74)) != 0)
                writer.cvbgvo(entry.woagwe.Value);
        }

        /// <summary>
        /// Checks ttcfed first; ttcfef counts only when it is non-null and non-empty, so an empty
        /// array keeps the basic form.
        /// </summary>
        private static bool HasExtendedRegion(upnmjw region)
        {
            if (!string.IsNullOrEmpty(region.ttcfed))
                return true;
            if (region.ttcfef != null)
                return region.ttcfef.Length > 0;
            return false;
        }

        private static void WriteRegionBasic(upnmkn writer, upnmjw region)
        {
            // Only the four shared fields are flagged, so ttcfed and ttcfef never appear in a
            // basic record.
            var flags = PackFlags(
                !string.IsNullOrEmpty(region.ttcfeb),
                !string.IsNullOrEmpty(region.Name),
                !string.IsNullOrEmpty(region.ttcfee),
                !string.IsNullOrEmpty(region.ttcfec));
            if (flags == 0)
                return;

            writer.cvbgve(upnrho.qvqupb(20), upnrho.qvqupb(10));
            writer.cvbgve(flags, upnrho.qvqupb(10));
            if ((flags & upnrho.qvqupb(2)) != 0)
                writer.cvbgvk(region.ttcfeb);
            if ((flags & upnrho.qvqupb(9)) != 0)
                writer.cvbgvk(region.Name);
            if ((flags & upnrho.qvqupb(10)) != 0)
                writer.cvbgvk(region.ttcfee);
            if ((flags & upnrho.qvqupb(4)) != 0)
                writer.cvbgvk(region.ttcfec);
        }

        private static void WriteRegionExtended(upnmkn writer, upnmjw region)
        {
            var flags = PackFlags(
                !string.IsNullOrEmpty(region.ttcfeb),
                !string.IsNullOrEmpty(region.Name),
                !string.IsNullOrEmpty(region.ttcfee),
                !string.IsNullOrEmpty(region.ttcfec),
                !string.IsNullOrEmpty(region.ttcfed),
                region.ttcfef != null && region.ttcfef.Length > 0);
            if (flags == 0)
                return;

            writer.cvbgve(upnrho.qvqupb(15), upnrho.qvqupb(10));
            writer.cvbgve(flags, upnrho.qvqupb(73));
            if ((flags & upnrho.qvqupb(2)) != 0)
                writer.cvbgvk(region.ttcfeb);
            if ((flags & upnrho.qvqupb(9)) != 0)
                writer.cvbgvk(region.Name);
            if ((flags & upnrho.qvqupb(10)) != 0)
                writer.cvbgvk(region.ttcfee);
            if ((flags & upnrho.qvqupb(4)) != 0)
                writer.cvbgvk(region.ttcfec);
            if ((flags & upnrho.qvqupb(74)) != 0)
                writer.cvbgvk(region.ttcfed);
            if ((flags & upnrho.qvqupb(75)) != 0)
                writer.cvbgvm(region.ttcfef);
        }

        /// <summary>
        /// True when xdxcwl is non-empty or xdxcwm has a value; this becomes the first flag of
        /// every known item type.
        /// </summary>
        private bool HasItemBase(upnmhj item)
        {
            if (!string.IsNullOrEmpty(item.xdxcwl))
                return true;
            return item.xdxcwm.HasValue;
        }

        /// <summary>
        /// The middle flag is always false, so with both fields present the flags are
        /// PackFlags(true,false,true) = 5, and the test on the middle mask is never made.
        /// </summary>
        private void WriteItemBase(upnmkn writer, upnmhj item)
        {
            var flags = PackFlags(
                !string.IsNullOrEmpty(item.xdxcwl),
                false,
                item.xdxcwm.HasValue);

            writer.cvbgve(flags, upnrho.qvqupb(20));
            if ((flags & upnrho.qvqupb(2)) != 0)
                writer.cvbgvk(item.xdxcwl);
            if ((flags & upnrho.qvqupb(10)) != 0)
                writer.cvbgvo(item.xdxcwm.Value);
        }

        // Packs the flags into an integer, the first flag in the lowest bit.
        private static int PackFlags(params bool[] flags)
        {
            var result = 0;
            // Walks from the last flag down to the first, shifting left at each step. For
            // (true,false,true) the result goes 1, then 2, then 5, and an empty call returns 0.
            for (var index = flags.Length - 1; index >= 0; index--)
                result = (result << 1) | (flags[index] ? 1 : 0);
            return result;
        }
    }
}
