/*
 * Parses a named binary source into a list of entries. xlooly resolves the name through wcfynj and
 * fetches the bytes from the upnmjk source. It then walks a stream of typed records until it reads
 * a zero record type or a numbered header record. Three header record kinds each start a new
 * upnmhu entry, and the other kinds attach names, sections, details, tags, contents, attachments,
 * items or a format to the current entry. After the loop, the trailer is stored as trailingData
 * and the record bytes as headerData. The optional upnmfc factory builds contents, attachments,
 * custom items and formats; without it, plain instances are created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class upnmhy : upnmeu {
        /// <summary>
        /// Holds the format chosen by the most recent ReadFormat; ReadFormat also checks it first
        /// and reuses it when the record names the same format.
        /// </summary>
        public upnmfe mxyfyd {
            get {
                return format;
            }
        }
        public byte[] mxyfye {
            get {
                return trailingData;
            }
        }
        public byte[] mxyfyf {
            get {
                return headerData;
            }
        }
        public byte[] mxyfyg {
            get {
                return trailingData;
            }
        }
        /// <summary>
        /// False until ReadTrailer has run, because trailingData stays null until then; afterwards
        /// true only when the trailing blob is longer than the value from upnrho.qvqupb(3).
        /// </summary>
        public bool mxyfyh {
            get {
                if (trailingData != null) {
                    return trailingData.Length > upnrho.qvqupb(3);
                }
                return false;
            }
        }
        /// <summary>
        /// Byte offset at which records start; the constructor seeds it from upnmhu.sgeqhg, and
        /// ParseRecords both skips these bytes and requires the data to be longer than this value.
        /// </summary>
        public int mxyfyi {
            get {
                return offset;
            }
            set {
                offset = value;
            }
        }
        /// <summary>
        /// Returns the live list; xlooly replaces the instance on success, so a reference taken
        /// earlier keeps the old entries.
        /// </summary>
        public IList<upnmju> mxyfyj {
            get {
                return entries;
            }
        }
        /// <summary>
        /// Explicit interface member that forwards to mxyfyj, so both views see the same list.
        /// </summary>
        IEnumerable<upnmju> upnmeu.vxqbrf {
            get {
                return mxyfyj;
            }
        }
        /// <summary>
        /// Leaves source null; ParseRecords calls source.jlgwis, so parsing needs an instance built
        /// with the two-argument constructor.
        /// </summary>
        public upnmhy(upnmfc agz) : this(agz, (upnmjk)null) {
        }
        /// <summary>
        /// The factory may be null; ReadContent, ReadAttachment and FindFormat check for that and
        /// fall back to plain construction or no lookup.
        /// </summary>
        public upnmhy(upnmfc aha, upnmjk ahb) {
            mxyfyi = upnmhu.sgeqhg;
            factory = aha;
            entries = new List<upnmju>();
            source = ahb;
        }
        /// <summary>
        /// A null name throws ArgumentNullException; parsing fills a fresh list, so on any failure
        /// the previous entries remain in place.
        /// </summary>
        public void xlooly(string aqpj) {
            if (aqpj == null) {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58955), upnrho.qvqupb(1081)));
            }
            List<upnmju> parsed = new List<upnmju>();
            try {
                Parse(parsed, aqpj);
                // Swapped in only after Parse has returned, so a partial parse is never exposed.
                entries = parsed;
            } catch (Exception ex) {
                // upnmcv errors are rethrown unchanged; any other exception is converted by
                // upnmjn.vhipkz.ndhqxs before it leaves this method.
                if (ex is upnmcv) {
                    throw;
                }
                throw upnmjn.vhipkz.ndhqxs(ex);
            }
        }
        /// <summary>
        /// The name from wcfynj is used both to fetch the data and as the name given to every
        /// upnmhu created for this parse.
        /// </summary>
        private void Parse(List<upnmju> target, string name) {
            string resolved = wcfynj(name);
            ParseRecords(target, resolved);
        }
        private void ParseRecords(IList<upnmju> target, string name) {
            byte[] data = source.jlgwis(name);
            // The data must be strictly longer than the offset; for example, with an offset of 4,
            // a 4-byte array is rejected with upnmcv.
            if (data.Length <= mxyfyi) {
                throw new upnmcv((upnmjz)upnrho.qvqupb(20));
            }
            // The prefix is copied out first, so upnmio.cjyfss receives the array, an independent
            // copy of its first mxyfyi bytes, the start index and the count of the remaining
            // bytes.
            if (mxyfyi > upnrho.qvqupb(3)) {
                byte[] prefix = new byte[mxyfyi];
                Array.Copy(data, prefix, mxyfyi);
                upnmio.cjyfss(data, prefix, mxyfyi, data.Length - mxyfyi);
            }
            // The reader wraps the possibly processed array, and necpmn(mxyfyi) consumes the
            // prefix so that the first record type is read right after it.
            using (upnmkm reader = new upnmkm(new MemoryStream(data))) {
                reader.necpmn(mxyfyi);
                // A placeholder entry gives leading non-header records a target; because pending
                // starts true, whichever entry is current after the first record is added to the
                // list.
                upnmhu entry = new upnmhu(name);
                int recordType = (int)reader.necpml(upnrho.qvqupb(10));
                bool pending = true;
                bool last = false;
                while (recordType != 0) {
                    // The record type is shifted by upnrho.qvqupb(2) before dispatch. Cases 0, 13
                    // and 8 start new entries, the other cases fill in the current one, and
                    // unknown types throw the same upnmcv code as short data.
                    switch (recordType - upnrho.qvqupb(2)) {
                    case 0:
                        entry = new upnmhu(name);
                        ReadEntryHeader(entry, reader);
                        pending = true;
                        break;
                    case 13:
                        entry = new upnmhu(name);
                        ReadExtendedEntryHeader(entry, reader);
                        pending = true;
                        break;
                    // Setting last makes the loop exit right after this header, before another
                    // record type is read, so no records attach to this entry.
                    case 8:
                        entry = new upnmhu(name);
                        ReadNumberedEntryHeader(entry, reader);
                        pending = true;
                        last = true;
                        break;
                    case 1:
                        ReadNameRecord(entry, reader);
                        break;
                    case 11:
                        ReadNameRecordWithFlags(entry, reader);
                        break;
                    case 2:
                        ReadShortSection(entry, reader);
                        break;
                    case 3:
                        ReadDetails(entry, reader);
                        break;
                    case 4:
                        ReadTag(entry, reader);
                        break;
                    case 5:
                        ReadContent(entry, reader);
                        break;
                    case 6:
                        ReadAttachment(entry, reader);
                        break;
                    case 7:
                        ReadItem(entry, reader);
                        break;
                    case 9:
                        ReadSection(entry, reader);
                        break;
                    case 10:
                        ReadItemAlternate(entry, reader);
                        break;
                    case 12:
                        ReadFormat(entry, reader);
                        break;
                    default:
                        throw new upnmcv((upnmjz)upnrho.qvqupb(20));
                    }
                    // Each entry is added exactly once, right after the record that created it,
                    // and later records still change it through the same reference.
                    if (pending) {
                        target.Add(entry);
                        pending = false;
                    }
                    if (last) {
                        break;
                    }
                    // The next type is read only after the current record is fully consumed, so
                    // each Read method must consume exactly the bytes of its record.
                    recordType = (int)reader.necpml(upnrho.qvqupb(10));
                }
                // ReadTrailer returns the stream position before the trailing blob, and
                // subtracting the offset gives the length of the record area. For example, with an
                // offset of 4 and a position of 100, 96 bytes starting at index 4 go to
                // headerData.
                int length = ReadTrailer(entry, reader) - mxyfyi;
                headerData = new byte[length];
                Array.Copy(data, mxyfyi, headerData, upnrho.qvqupb(3), length);
            }
        }
        /// <summary>
        /// Optional fields are read in a fixed order gated by the flag bits, so the checks must
        /// keep this order; absent fields leave the entry's properties unchanged.
        /// </summary>
        private void ReadEntryHeader(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(10));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                entry.woagwa = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                entry.woagwc = new DateTime?(reader.necpmt());
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                entry.woagwd = new DateTime?(reader.necpmt());
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                entry.woagwb = reader.necpmr();
            }
        }
        /// <summary>
        /// Same layout as ReadEntryHeader, except that the flags use a different necpml argument
        /// and one more optional date, woagwe, follows woagwb.
        /// </summary>
        private void ReadExtendedEntryHeader(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(4));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                entry.woagwa = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                entry.woagwc = new DateTime?(reader.necpmt());
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                entry.woagwd = new DateTime?(reader.necpmt());
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                entry.woagwb = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(10))) {
                entry.woagwe = new DateTime?(reader.necpmt());
            }
        }
        /// <summary>
        /// Numbered variant: woagwa comes from a necpmu number turned into a string, and woagwd is
        /// read with necpms instead of necpmt.
        /// </summary>
        private void ReadNumberedEntryHeader(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(10));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                entry.woagwa = reader.necpmu().ToString();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                entry.woagwd = new DateTime?(reader.necpms());
            }
            // The third flag carries a number that is stored as vqhdip of a new upnmho item, which
            // is then added to the entry's woagwl items.
            upnmho timing = new upnmho();
            bool hasTiming = HasFlag(flags, upnrho.qvqupb(9));
            if (hasTiming) {
                timing.vqhdip = new int?((int)reader.necpmu());
            }
            if (hasTiming) {
                entry.woagwl.Add(timing);
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                entry.woagwb = reader.necpmr();
            }
        }
        /// <summary>
        /// All four strings are read in order even when the result is empty; only a non-empty
        /// composed text is added to woagwh.
        /// </summary>
        private void ReadNameRecord(upnmhu entry, upnmkm reader) {
            string first = reader.necpmr();
            string second = reader.necpmr();
            string text = new upnmkd(first, second) {
                sljrty = reader.necpmr(),
                sljrua = reader.necpmr()
            }.ToString();
            if (!string.IsNullOrEmpty(text)) {
                entry.woagwh.Add(text);
            }
        }
        /// <summary>
        /// The first string is always read; the three optional parts follow in flag order before
        /// the name is composed.
        /// </summary>
        private void ReadNameRecordWithFlags(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(20));
            upnmkd name = new upnmkd(reader.necpmr());
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                name.sljrtz = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                name.sljrty = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                name.sljrua = reader.necpmr();
            }
            string text = name.ToString();
            if (!string.IsNullOrEmpty(text)) {
                entry.woagwh.Add(text);
            }
        }
        /// <summary>
        /// Shorter form of ReadSection; both assign woagwf, so a later section record overwrites an
        /// earlier one.
        /// </summary>
        private void ReadShortSection(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(10));
            upnmjw section = new upnmjw();
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                section.ttcfeb = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                section.Name = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                section.ttcfee = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                section.ttcfec = reader.necpmr();
            }
            entry.woagwf = section;
        }
        private void ReadSection(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(73));
            upnmjw section = new upnmjw();
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                section.ttcfeb = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                section.Name = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                section.ttcfee = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                section.ttcfec = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(10))) {
                section.ttcfed = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(29))) {
                section.ttcfef = reader.necpmv();
            }
            entry.woagwf = section;
        }
        /// <summary>
        /// Assigns woagwg as a whole, so repeated detail records keep only the last.
        /// </summary>
        private void ReadDetails(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(73));
            upnmka details = new upnmka();
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                details.msnvih = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                details.Name = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                details.msnvii = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                details.msnvij = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(10))) {
                details.msnvik = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(29))) {
                details.msnvil = reader.necpmr();
            }
            entry.woagwg = details;
        }
        /// <summary>
        /// The tag is consumed even when it is empty, but only non-empty tags are kept.
        /// </summary>
        private void ReadTag(upnmhu entry, upnmkm reader) {
            string tag = reader.necpmr();
            if (!string.IsNullOrEmpty(tag)) {
                entry.woagwi.Add(tag);
            }
        }
        /// <summary>
        /// The description stays null when absent and the name defaults to empty; the byte payload
        /// is always read and decoded as UTF-8.
        /// </summary>
        private void ReadContent(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(9));
            string description = null;
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                description = reader.necpmr();
            }
            string name = string.Empty;
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                name = reader.necpmr();
            }
            byte[] data = reader.necpmv();
            string text = Encoding.UTF8.GetString(data, upnrho.qvqupb(3), data.Length);
            upnmjp content;
            // A factory lets the caller supply its own upnmjp; otherwise a plain instance with the
            // same name is built.
            if (factory != null) {
                content = factory.uyhags(name);
            } else {
                content = new upnmjp(name);
            }
            content.mcisez = text;
            content.xdxcwl = description;
            entry.woagwk.Add(content);
        }
        /// <summary>
        /// The name is read before the optional fields so that they are set on the object the
        /// factory returned.
        /// </summary>
        private void ReadAttachment(upnmhu entry, upnmkm reader) {
            int flags = (int)reader.necpml(upnrho.qvqupb(29));
            string name = reader.necpmr();
            upnmjo attachment = null;
            if (factory != null) {
                attachment = factory.uyhagr(name);
            } else {
                attachment = new upnmjo(name);
            }
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                attachment.xdxcwl = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                attachment.xdxcwm = new DateTime?(reader.necpmt());
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                attachment.xdxcwn = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                attachment.xdxcwp = reader.necpmv();
            }
            if (HasFlag(flags, upnrho.qvqupb(10))) {
                attachment.xdxcwo = reader.necpmv();
            }
            entry.woagwj.Add(attachment);
        }
        /// <summary>
        /// The item kind is shifted by upnrho.qvqupb(2); an unrecognised kind adds nothing and
        /// reads no further bytes for this record.
        /// </summary>
        private void ReadItem(upnmhu entry, upnmkm reader) {
            upnmhj item = null;
            int kind = (int)reader.necpml(upnrho.qvqupb(20));
            switch (kind - upnrho.qvqupb(2)) {
            case 0:
                item = ReadTextItem(reader);
                break;
            case 1:
                item = ReadLabelItem(reader);
                break;
            case 2:
                item = ReadBinaryItem(reader);
                break;
            case 3:
                item = ReadTimingItem(reader);
                break;
            case 4:
                item = ReadSwitchItem(reader);
                break;
            case 5:
                item = ReadSwitchItemWithNote(reader);
                break;
            case 6:
                item = ReadCustomItem(reader);
                break;
            }
            if (item != null) {
                entry.woagwl.Add(item);
            }
        }
        /// <summary>
        /// Same dispatch as ReadItem, reached from a different record type in ParseRecords.
        /// </summary>
        private void ReadItemAlternate(upnmhu entry, upnmkm reader) {
            upnmhj item = null;
            int kind = (int)reader.necpml(upnrho.qvqupb(20));
            switch (kind - upnrho.qvqupb(2)) {
            case 0:
                item = ReadTextItem(reader);
                break;
            case 1:
                item = ReadLabelItem(reader);
                break;
            case 2:
                item = ReadBinaryItem(reader);
                break;
            case 3:
                item = ReadTimingItem(reader);
                break;
            case 4:
                item = ReadSwitchItem(reader);
                break;
            case 5:
                item = ReadSwitchItemWithNote(reader);
                break;
            case 6:
                item = ReadCustomItem(reader);
                break;
            }
            if (item != null) {
                entry.woagwl.Add(item);
            }
        }
        /// <summary>
        /// Each item reader uses the same pattern: its own flags, then an optional shared base
        /// block through ReadItemBase, which reads a second set of flags.
        /// </summary>
        private upnmhj ReadTextItem(upnmkm reader) {
            upnmhl item = new upnmhl();
            int flags = (int)reader.necpml(upnrho.qvqupb(20));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                ReadItemBase(reader, item);
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                item.hslpaz = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                item.hslpba = reader.necpmr();
            }
            return item;
        }
        private upnmhj ReadLabelItem(upnmkm reader) {
            upnmhm item = new upnmhm();
            int flags = (int)reader.necpml(upnrho.qvqupb(20));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                ReadItemBase(reader, item);
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                item.kwwyhn = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                item.kwwyho = reader.necpmr();
            }
            return item;
        }
        private upnmhj ReadBinaryItem(upnmkm reader) {
            upnmhn item = new upnmhn();
            int flags = (int)reader.necpml(upnrho.qvqupb(20));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                ReadItemBase(reader, item);
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                item.qlmdak = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                item.qlmdal = reader.necpmv();
            }
            return item;
        }
        /// <summary>
        /// The timing item uses a wider flags read; the duration is stored as raw ticks and rebuilt
        /// with TimeSpan.FromTicks.
        /// </summary>
        private upnmhj ReadTimingItem(upnmkm reader) {
            upnmho item = new upnmho();
            int flags = (int)reader.necpml(upnrho.qvqupb(73));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                ReadItemBase(reader, item);
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                item.vqhdip = new int?((int)reader.necpmu());
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                item.vqhdir = new int?((int)reader.necpmu());
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                item.vqhdiq = new int?((int)reader.necpmu());
            }
            if (HasFlag(flags, upnrho.qvqupb(10))) {
                item.vqhdit = new TimeSpan?(TimeSpan.FromTicks(reader.necpmp()));
            }
            if (HasFlag(flags, upnrho.qvqupb(29))) {
                item.vqhdiu = reader.necpmr();
            }
            return item;
        }
        private upnmhj ReadSwitchItem(upnmkm reader) {
            upnmhp item = new upnmhp();
            int flags = (int)reader.necpml(upnrho.qvqupb(20));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                ReadItemBase(reader, item);
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                // The stored boolean is turned into one of two strings from upnmti.vjwmtr rather
                // than kept as a bool.
                item.cesnuf = reader.necpmk() ? upnmti.vjwmtr(upnrhr.qvqupl("", 57390), upnrho.qvqupb(1083)) : upnmti.vjwmtr(upnrhr.qvqupl("", 62564), upnrho.qvqupb(1082));
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                item.cesnuh = new bool?(reader.necpmk());
            }
            return item;
        }
        /// <summary>
        /// Like ReadSwitchItem, with a wider flags read and an optional note string, cesnug.
        /// </summary>
        private upnmhj ReadSwitchItemWithNote(upnmkm reader) {
            upnmhp item = new upnmhp();
            int flags = (int)reader.necpml(upnrho.qvqupb(10));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                ReadItemBase(reader, item);
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                item.cesnuf = reader.necpmk() ? upnmti.vjwmtr(upnrhr.qvqupl("", 58164), upnrho.qvqupb(1085)) : upnmti.vjwmtr(upnrhr.qvqupl("", 58624), upnrho.qvqupb(1084));
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                item.cesnuh = new bool?(reader.necpmk());
            }
            if (HasFlag(flags, upnrho.qvqupb(20))) {
                item.cesnug = reader.necpmr();
            }
            return item;
        }
        /// <summary>
        /// An empty name throws upnmcv, and a name the factory cannot resolve throws with a
        /// formatted message; items that are not upnmjv are returned without reading further.
        /// </summary>
        private upnmhj ReadCustomItem(upnmkm reader) {
            string name = reader.necpmr();
            if (name.Length == 0) {
                throw new upnmcv((upnmjz)upnrho.qvqupb(15));
            }
            upnmhj item = factory.uyhagp(name);
            if (item == null) {
                throw new upnmcv(string.Format(upnmti.vjwmtr(upnrhr.qvqupl("", 59311), upnrho.qvqupb(1086)), name));
            }
            upnmjv custom = item as upnmjv;
            if (custom == null) {
                return item;
            }
            // The custom block's length is read, then necpmj is called. If the length exceeds the
            // value from upnrho.qvqupb(3), that many bytes go to wdjmjs through their own
            // BinaryReader, so the item cannot read past its slice.
            int length = reader.necpmo();
            reader.necpmj();
            if (length > upnrho.qvqupb(3)) {
                using (BinaryReader dataReader = new BinaryReader(new MemoryStream(reader.necpmn(length)))) {
                    custom.wdjmjs(dataReader);
                }
            }
            return item;
        }
        /// <summary>
        /// The second flagged value is read and discarded; it must still be consumed to keep the
        /// stream aligned.
        /// </summary>
        private void ReadItemBase(upnmkm reader, upnmhj item) {
            int flags = (int)reader.necpml(upnrho.qvqupb(20));
            if (HasFlag(flags, upnrho.qvqupb(3))) {
                item.xdxcwl = reader.necpmr();
            }
            if (HasFlag(flags, upnrho.qvqupb(2))) {
                reader.necpmk();
            }
            if (HasFlag(flags, upnrho.qvqupb(9))) {
                item.xdxcwm = new DateTime?(reader.necpmt());
            }
        }
        /// <summary>
        /// The current format is reused only when its vqpnfl equals the record's name; otherwise
        /// the factory is asked, and if no format is found, NotSupportedException is thrown.
        /// </summary>
        private void ReadFormat(upnmhu entry, upnmkm reader) {
            string name = reader.necpmr();
            upnmfe found = mxyfyd;
            if (found != null && found.vqpnfl != name) {
                found = null;
            }
            if (found == null) {
                found = FindFormat(name);
            }
            if (found == null) {
                throw new NotSupportedException(string.Format(upnmti.vjwmtr(upnrhr.qvqupl("", 62094), upnrho.qvqupb(1087)), name));
            }
            ReadFormatSettings(found, reader);
            // Assigned only after the settings were read without error.
            format = found;
        }
        /// <summary>
        /// Formats that are not upnmjv consume nothing more; for upnmjv formats, necpmj runs, then
        /// a blob is read, and an empty blob skips wdjmjs.
        /// </summary>
        private static void ReadFormatSettings(upnmfe target, upnmkm reader) {
            upnmjv settings = target as upnmjv;
            if (settings == null) {
                return;
            }
            reader.necpmj();
            byte[] data = reader.necpmv();
            if (data.Length != 0) {
                using (BinaryReader dataReader = new BinaryReader(new MemoryStream(data))) {
                    settings.wdjmjs(dataReader);
                }
            }
        }
        /// <summary>
        /// Without a factory, only a format already held in format with a matching name can be
        /// used.
        /// </summary>
        private upnmfe FindFormat(string name) {
            if (factory == null) {
                return null;
            }
            return factory.uyhagq(name);
        }
        /// <summary>
        /// The position is taken after necpmj and before the trailing blob, which marks the end of
        /// the record area used for headerData.
        /// </summary>
        private int ReadTrailer(upnmhu entry, upnmkm reader) {
            reader.necpmj();
            int position = (int)reader.iykahz.Position;
            trailingData = reader.necpmv();
            return position;
        }
        /// <summary>
        /// Shift binds tighter than &amp;, so the mask is upnrho.qvqupb(2) shifted by the masked
        /// bit index. The result is compared as uint, so a set sign bit counts as set instead of
        /// turning negative.
        /// </summary>
        private static bool HasFlag(int flags, int bit) {
            return (uint)(flags & upnrho.qvqupb(2) << (bit & upnrho.qvqupb(99))) > (uint)upnrho.qvqupb(3);
        }
        /// <summary>
        /// Blob read by ReadTrailer; it is exposed through mxyfye and mxyfyg and tested by mxyfyh.
        /// </summary>
        private byte[] trailingData;
        private int offset;
        private List<upnmju> entries;
        /// <summary>
        /// Copy of the bytes between the offset and the trailer position, rebuilt on each
        /// successful parse.
        /// </summary>
        private byte[] headerData;
        private upnmjk source;
        private upnmfc factory;
        /// <summary>
        /// Set by ReadFormat only when a matching format's settings were read.
        /// </summary>
        private upnmfe format;
    }

}
