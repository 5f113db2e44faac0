/*
 * Turns a text input into a list of wcrilh results, and along the way keeps an optional image
 * object and a byte array. wjmkzv checks its argument and calls wjmkys. wjmkys filters the text,
 * picks a wcrikx format through wjmkyt, and passes the prepared text to wjmkyu. The new list
 * replaces nsrgez only if no exception escapes. Each private reader takes a wcrijh and a wcrilz
 * and fills one part of the result. Most readers first read a flag value, then read just the
 * fields whose bit wjmkzu reports as set, in a fixed order. The registry nsrgew, when present,
 * supplies named objects. A chosen format stays in nsrgex for later calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrijl : wcrigh
    {
        #region Fields

        /// <summary>
        /// Registry used to create named entries, items and images; it may be null, and most
        /// lookups then fall back to direct construction, but wjmkzo calls it unguarded.
        /// </summary>
        private wcrigp nsrgew;

        /// <summary>
        /// Format used to prepare text; null until given to the constructor or picked by wjmkyt,
        /// then kept for every later parse on this instance.
        /// </summary>
        private wcrikx nsrgex;

        /// <summary>
        /// Image produced by wjmkzq; it is reused when a later image record carries the same name.
        /// </summary>
        private wcrigr nsrgey;

        /// <summary>
        /// Results of the last successful parse; wjmkzv swaps in a whole new list rather than
        /// editing this one.
        /// </summary>
        private System.Collections.Generic.List<wcrilh> nsrgez;

        /// <summary>
        /// Returned by aygtfa; no method in this class writes to it.
        /// </summary>
        private byte[] nsrgfa;

        /// <summary>
        /// Byte array read by wjmkzt; both aygtez and aygtfb expose this same array.
        /// </summary>
        private byte[] nsrgfb;

        /// <summary>
        /// Starts as wcrijh.motttr in the constructor and can be changed freely through aygtfd.
        /// </summary>
        private int nsrgfc;

        #endregion

        #region Properties
        /// <summary>
        /// Current image from wjmkzq, or null when no image record has been read.
        /// </summary>
        public wcrigr aygtey
        {
            get { return nsrgey; }
        }

        public byte[] aygtez
        {
            get { return nsrgfb; }
        }

        public byte[] aygtfa
        {
            get { return nsrgfa; }
        }

        public byte[] aygtfb
        {
            get { return nsrgfb; }
        }

        /// <summary>
        /// True when nsrgfb exists and its length exceeds the constant from wcrmye.sqfrgc(3); a
        /// null array gives false without a length check.
        /// </summary>
        public bool aygtfc
        {
            get
            {
                return nsrgfb != null
                       && nsrgfb.Length > wcrmye.sqfrgc(3);
            }
        }

        public int aygtfd
        {
            get { return nsrgfc; }
            set { nsrgfc = value; }
        }

        /// <summary>Gets the results.</summary>
        public IList<wcrilh> aygtfe
        {
            // The list instance changes after each successful parse, so a reference taken earlier
            // keeps pointing at the old results.
            get { return nsrgez; }
        }

        IEnumerable<wcrilh> wcrigh.ydhnby
        {
            // Exposes the same list as aygtfe through the wcrigh interface.
            get { return this.aygtfe; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the format null, so the first parse auto-detects it in wjmkyt.
        /// </summary>
        public wcrijl(wcrigp registry)
            : this(registry, null)
        {
        }

        /// <summary>
        /// A non-null format skips detection in wjmkyt; a null registry makes most readers build
        /// entries directly.
        /// </summary>
        public wcrijl(wcrigp registry, wcrikx format)
        {
            aygtfd = wcrijh.motttr;
            nsrgez = new System.Collections.Generic.List<wcrilh>();
            nsrgew = registry;
            nsrgex = format;
        }

        /// <summary>
        /// Parses text into a fresh list and publishes it only after wjmkys returns, so a failure
        /// leaves the earlier results in aygtfe untouched.
        /// </summary>
        public void wjmkzv(string text)
        {
            // A null argument raises ArgumentNullException before any parsing state is touched.
            if (wcrmye.sqfrgc(3) == (text == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62818), wcrmye.sqfrgc(915)));
            }
            System.Collections.Generic.List<wcrilh> results = new System.Collections.Generic.List<wcrilh>();

            try
            {
                wjmkys(results, text);
                nsrgez = results;
            }
            catch (Exception ex)
            {
                // wcriei exceptions pass through as they are; any other exception is wrapped by
                // wcrila.qommfk.nsrnio, so callers see one exception family.
                if (wcrmye.sqfrgc(3) == (ex is wcriei ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                    throw;
                throw wcrila.qommfk.nsrnio(ex);
            }
        }

        private void wjmkys(System.Collections.Generic.List<wcrilh> results, string text)
        {
            // The prepared text may be the filtered copy or the original, depending on the format
            // chosen inside wjmkyt.
            string prepared = wjmkyt(text);
            wjmkyu(results, prepared);
        }

        /// <summary>
        /// Builds a copy of text without the marker character (char)wcrmye.sqfrgc(36) and without
        /// control characters. It picks a format if none is set yet, then lets that format decide
        /// whether the filtered copy or the original text is returned.
        /// </summary>
        private string wjmkyt(string text)
        {

            StringBuilder builder = new StringBuilder();
            for (int index = wcrmye.sqfrgc(3);
                index < text.Length;
                index += wcrmye.sqfrgc(2))
            {
                char current = text[index];

                // Drops the marker character from the copy; the original text still keeps it for
                // formats that want it.
                if (wcrmye.sqfrgc(3) == (current == wcrmye.sqfrgc(36) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                {
                    continue;
                }

                // char.IsControl removes characters such as tabs and line breaks, so the format
                // tests see a continuous string.
                if (wcrmye.sqfrgc(3) == (char.IsControl(current) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                {
                    continue;
                }

                builder.Append(current);
            }
            string filtered = builder.ToString();

            if (wcrmye.sqfrgc(3) == (nsrgex == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                // wcrikv is checked first against the filtered text. wcriku is then checked
                // against the unfiltered text, so the two detectors see different input. If
                // neither matches, parsing stops with NoFormat.
                if (wcrikv.evticq(filtered))
                {
                    nsrgex = new wcrikv();
                }
                else if (wcriku.jfmymk(text))
                {
                    nsrgex = new wcriku();
                }
                else
                {
                    throw new wcriei(wcrilm.NoFormat);
                }
            }

            // A format whose xxpend accepts the marker character gets the original text back; any
            // other format gets the filtered copy.
            if (wcrmye.sqfrgc(3) == (nsrgex.xxpend((char)wcrmye.sqfrgc(36)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                return text;
            }

            return filtered;
        }

        /// <summary>
        /// Fills up to four result fields, chosen by bits of a flag value read first. The guarded
        /// reads run in a fixed order, so each value taken from reader lands in the field whose bit
        /// comes next.
        /// </summary>
        private void wjmkyv(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(10));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetsjz = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetskb = reader.ibjemp();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetskc = reader.ibjemp();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetska = reader.ibjemn();
            }
        }

        /// <summary>
        /// Same pattern as wjmkyv with a fifth flagged field, uetskd, read last. Its flag value is
        /// read with a different argument to ibjemh.
        /// </summary>
        private void wjmkyw(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(4));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetsjz = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetskb = reader.ibjemp();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetskc = reader.ibjemp();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetska = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(10)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetskd = reader.ibjemp();
            }
        }

        /// <summary>
        /// The first field is stored as the text form of an ibjemq value. A wcrijb entry is created
        /// every time but added to uetskk only under its flag bit.
        /// </summary>
        private void wjmkyx(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(10));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetsjz = reader.ibjemq().ToString();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetskc = reader.ibjemo();
            }
            wcrijb entry = new wcrijb();
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.xvhucu = (int)reader.ibjemq();
                result.uetskk.Add(entry);
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetska = reader.ibjemn();
            }
        }

        private void wjmkyy(wcrijh result, wcrilz reader)
        {
            // The constructor arguments are evaluated before the initializer assignments, so four
            // consecutive ibjemn reads fill the two constructor slots, then tvrtve, then tvrtvg.
            string text = new wcrilq(reader.ibjemn(), reader.ibjemn())
            {
                tvrtve = reader.ibjemn(),
                tvrtvg = reader.ibjemn()
            }.ToString();
            // The branch is inverted compared with the flag tests, so the text joins uetskg when
            // it is not null or empty.
            if (wcrmye.sqfrgc(3) == (string.IsNullOrEmpty(text) ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)))
            {
                result.uetskg.Add(text);
            }
        }

        /// <summary>
        /// One string is always read for the wcrilq constructor; up to three more follow under flag
        /// bits. The combined text is kept when it is not empty.
        /// </summary>
        private void wjmkyz(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(20));
            wcrilq entry = new wcrilq(reader.ibjemn());
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.tvrtvf = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.tvrtve = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.tvrtvg = reader.ibjemn();
            }

            string text = entry.ToString();

            if (wcrmye.sqfrgc(3) == (string.IsNullOrEmpty(text) ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)))
            {
                result.uetskg.Add(text);
            }
        }

        /// <summary>
        /// Builds a wcrilj from up to four flagged strings and sets it as uetske, replacing any
        /// earlier entry rather than adding to a list.
        /// </summary>
        private void wjmkza(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(10));
            wcrilj entry = new wcrilj();
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.ldqyor = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.Name = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.ldqyou = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.ldqyos = reader.ibjemn();
            }

            result.uetske = entry;
        }

        /// <summary>
        /// Extended form of wjmkza: two more flagged fields follow, ldqyot as a string and ldqyov
        /// as a byte array, and the result again replaces uetske.
        /// </summary>
        private void wjmkzb(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(72));
            wcrilj entry = new wcrilj();
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.ldqyor = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.Name = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.ldqyou = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.ldqyos = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(10)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.ldqyot = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(29)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.ldqyov = reader.ibjemr();
            }

            result.uetske = entry;
        }

        /// <summary>
        /// Builds a wcriln from up to six flagged strings and sets it as the single uetskf value.
        /// </summary>
        private void wjmkzc(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(72));
            wcriln entry = new wcriln();
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.nsqdxg = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.Name = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.nsqdxh = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.nsqdxi = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(10)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.nsqdxj = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(29)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                entry.nsqdxk = reader.ibjemn();
            }

            result.uetskf = entry;
        }

        /// <summary>
        /// Reads one string and adds it to uetskh when it is neither null nor empty.
        /// </summary>
        private void wjmkzd(wcrijh result, wcrilz reader)
        {
            string text = reader.ibjemn();
            if (wcrmye.sqfrgc(3) == (string.IsNullOrEmpty(text) ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)))
            {
                result.uetskh.Add(text);
            }
        }

        /// <summary>
        /// Reads an optional tag and an optional name, then always a byte array whose whole content
        /// is decoded as UTF-8 text. A missing tag stays null, while a missing name becomes the
        /// empty string before the entry is created.
        /// </summary>
        private void wjmkze(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(9));
            string tag = null;
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                tag = reader.ibjemn();
            }
            string name = string.Empty;
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                name = reader.ibjemn();
            }
            byte[] bytes = reader.ibjemr();
            string content = Encoding.UTF8.GetString(bytes, wcrmye.sqfrgc(3), bytes.Length);
            wcrilc entry;
            // The registry, when present, creates the entry from its name; otherwise a plain
            // wcrilc is built.
            if (nsrgew != null)
                entry = nsrgew.wtgpsk(name);
            else
                entry = new wcrilc(name);
            entry.gisugk = content;
            entry.tudxvw = tag;
            result.uetskj.Add(entry);
        }

        /// <summary>
        /// The name is read before the flagged fields, whatever the flag value, so that every
        /// record of this kind starts with a name. Up to five optional fields follow, in bit order.
        /// </summary>
        private void wjmkzf(wcrijh result, wcrilz reader)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(29));
            string name = reader.ibjemn();
            wcrilb entry;
            if (nsrgew != null)
                entry = nsrgew.wtgpsj(name);
            else
                entry = new wcrilb(name);

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                entry.tudxvw = reader.ibjemn();

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                entry.tudxvx = reader.ibjemp();

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                entry.tudxvy = reader.ibjemn();

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                entry.tudxwa = reader.ibjemr();

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(10)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                entry.tudxvz = reader.ibjemr();

            result.uetski.Add(entry);
        }

        /// <summary>
        /// Reads a kind value, shifts it by a constant and sends cases 0 to 6 to the matching item
        /// reader. Any other kind reads nothing more and adds nothing to uetskk.
        /// </summary>
        private void wjmkzg(wcrijh result, wcrilz reader)
        {
            wcriiw item = null;
            int kind = (int)reader.ibjemh(wcrmye.sqfrgc(20));
            switch (kind - wcrmye.sqfrgc(2))
            {
                case 0:
                    item = wjmkzi(reader);
                    break;
                case 1:
                    item = wjmkzj(reader);
                    break;
                case 2:
                    item = wjmkzk(reader);
                    break;
                case 3:
                    item = wjmkzl(reader);
                    break;
                case 4:
                    item = wjmkzm(reader);
                    break;
                case 5:
                    item = wjmkzn(reader);
                    break;
                case 6:
                    item = wjmkzo(reader);
                    break;
            }
            if (wcrmye.sqfrgc(3) == (item != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetskk.Add(item);
            }
        }

        /// <summary>
        /// Same dispatch as wjmkzg, with the item also added to uetskk.
        /// </summary>
        private void wjmkzh(wcrijh result, wcrilz reader)
        {
            wcriiw item = null;
            int kind = (int)reader.ibjemh(wcrmye.sqfrgc(20));
            switch (kind - wcrmye.sqfrgc(2))
            {
                case 0:
                    item = wjmkzi(reader);
                    break;
                case 1:
                    item = wjmkzj(reader);
                    break;
                case 2:
                    item = wjmkzk(reader);
                    break;
                case 3:
                    item = wjmkzl(reader);
                    break;
                case 4:
                    item = wjmkzm(reader);
                    break;
                case 5:
                    item = wjmkzn(reader);
                    break;
                case 6:
                    item = wjmkzo(reader);
                    break;
            }
            if (wcrmye.sqfrgc(3) == (item != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                result.uetskk.Add(item);
            }
        }

        /// <summary>
        /// Each item reader reads its own flag value first. Under the first bit, the common header
        /// in wjmkzp then reads a second flag value of its own before the item-specific fields.
        /// </summary>
        private wcriiw wjmkzi(wcrilz reader)
        {
            wcriiy item = new wcriiy();
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(20));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                this.wjmkzp(reader, item);
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.tqaeqx = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.tqaeqy = reader.ibjemn();
            }
            return item;
        }

        /// <summary>
        /// Same layout as wjmkzi for a wcriiz: optional header, then two optional strings.
        /// </summary>
        private wcriiw wjmkzj(wcrilz reader)
        {
            wcriiz item = new wcriiz();
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(20));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                this.wjmkzp(reader, item);
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.jivtej = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.jivtek = reader.ibjemn();
            }
            return item;
        }

        /// <summary>
        /// Optional header, an optional string, then an optional byte array read with ibjemr.
        /// </summary>
        private wcriiw wjmkzk(wcrilz reader)
        {
            wcrija item = new wcrija();
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(20));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                this.wjmkzp(reader, item);
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.obgqml = reader.ibjemn();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.obgqmm = reader.ibjemr();
            }
            return item;
        }

        /// <summary>
        /// Reads three integers through ibjemq with an int cast, a tick count turned into a
        /// TimeSpan, and a trailing string, each under its own bit.
        /// </summary>
        private wcriiw wjmkzl(wcrilz reader)
        {
            wcrijb item = new wcrijb();
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(72));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                this.wjmkzp(reader, item);
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.xvhucu = (int)reader.ibjemq();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.xvhucw = (int)reader.ibjemq();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.xvhucv = (int)reader.ibjemq();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(10)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.xvhucy = System.TimeSpan.FromTicks(reader.ibjeml());
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(29)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.xvhucz = reader.ibjemn();
            }
            return item;
        }

        /// <summary>
        /// A single boolean from ibjemg is stored as the text "Horizontal" or "Vertical" rather
        /// than as a flag.
        /// </summary>
        private wcriiw wjmkzm(wcrilz reader)
        {
            wcrijc item = new wcrijc();
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(20));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                this.wjmkzp(reader, item);
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.yicptm = wcrmye.sqfrgc(3) == (reader.ibjemg() ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) ? "Horizontal" : "Vertical";
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.yicpto = reader.ibjemg();
            }

            return item;
        }

        /// <summary>
        /// Uses the same wcrijc type as wjmkzm, but the boolean maps to "Compact" or "Normal", and
        /// an extra string, yicptn, may follow.
        /// </summary>
        private wcriiw wjmkzn(wcrilz reader)
        {
            wcrijc item = new wcrijc();
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(10));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                this.wjmkzp(reader, item);
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.yicptm = wcrmye.sqfrgc(3) == (reader.ibjemg() ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) ? "Compact" : "Normal";
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.yicpto = reader.ibjemg();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(20)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.yicptn = reader.ibjemn();
            }

            return item;
        }

        /// <summary>
        /// Creates an item by name through the registry, so nsrgew must be non-null here, unlike
        /// the other readers that fall back to direct construction. An unknown name stops the parse
        /// with a wcriei that carries the name.
        /// </summary>
        private wcriiw wjmkzo(wcrilz reader)
        {
            string name = reader.ibjemn();
            // A name whose length equals the constant wcrmye.sqfrgc(3) raises EmptyFormat before
            // any registry lookup.
            if (wcrmye.sqfrgc(3) == (name.Length == wcrmye.sqfrgc(3) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                throw new wcriei(wcrilm.EmptyFormat);
            }

            wcriiw item = nsrgew.wtgpsi(name);
            if (wcrmye.sqfrgc(3) == (item == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                throw new wcriei(string.Format("Barcode format '{0}' not implemented", name));
            }

            wcrili serializable = item as wcrili;
            if (wcrmye.sqfrgc(3) == (serializable != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                // The length is read first, then ibjemf runs, and exactly that many bytes are
                // taken for the item's own deserializer. A length not above the threshold skips
                // both calls, so no payload is consumed.
                int length = reader.ibjemk();
                if (length > wcrmye.sqfrgc(3))
                {
                    reader.ibjemf();
                    // The BinaryReader is disposed in the finally block even when qqrfjk throws.
                    BinaryReader binaryReader = new BinaryReader(new MemoryStream(reader.ibjemj(length)));
                    try
                    {
                        serializable.qqrfjk(binaryReader);
                    }
                    finally
                    {
                        if (wcrmye.sqfrgc(3) == (binaryReader != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                        {
                            ((IDisposable)binaryReader).Dispose();
                        }
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Common item header with its own flag value. The second bit reads a boolean through
        /// ibjemg and discards it, which still moves the reader past that value.
        /// </summary>
        private void wjmkzp(wcrilz reader, wcriiw item)
        {
            int flags = (int)reader.ibjemh(wcrmye.sqfrgc(20));
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(3)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.tudxvw = reader.ibjemn();
            }
            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(2)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                reader.ibjemg();
            }

            if (wcrmye.sqfrgc(3) == (wjmkzu(flags, wcrmye.sqfrgc(9)) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                item.tudxvx = reader.ibjemp();
            }
        }

        /// <summary>
        /// Reuses the current image when its yhdqcu matches the name read; otherwise it asks the
        /// registry. With no registry, or no match there, it throws NotSupportedException. The
        /// image then loads its data and becomes aygtey.
        /// </summary>
        private void wjmkzq(wcrijh result, wcrilz reader)
        {
            string name = reader.ibjemn();
            wcrigr image = aygtey;

            if (wcrmye.sqfrgc(3) == (image != null
                                     && image.yhdqcu != name ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                image = null;
            }

            if (wcrmye.sqfrgc(3) == (image == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                image = wjmkzs(name);
            }

            if (wcrmye.sqfrgc(3) == (image == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                throw new System.NotSupportedException(string.Format("Image format '{0}' not supported", name));
            }

            wjmkzr(image, reader);
            nsrgey = image;
        }

        /// <summary>
        /// Images that do not implement wcrili return before any read, so no image data is consumed
        /// from reader for them.
        /// </summary>
        private static void wjmkzr(wcrigr image, wcrilz reader)
        {
            wcrili serializable = image as wcrili;
            if (wcrmye.sqfrgc(3) == (serializable == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                return;
            }

            // ibjemf runs before the byte array is read. An empty array leaves the image's state
            // unchanged.
            reader.ibjemf();
            byte[] data = reader.ibjemr();
            if (data.Length != 0)
            {
                BinaryReader binaryReader = new BinaryReader(new MemoryStream(data));
                try
                {
                    serializable.qqrfjk(binaryReader);
                }
                finally
                {
                    if (wcrmye.sqfrgc(3) == (binaryReader != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
                    {
                        ((IDisposable)binaryReader).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no registry is set, which makes wjmkzq report the format as not
        /// supported.
        /// </summary>
        private wcrigr wjmkzs(string name)
        {
            if (wcrmye.sqfrgc(3) == (nsrgew == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)))
            {
                return null;
            }

            return nsrgew.rxcwjh(name);
        }

        /// <summary>
        /// Calls ibjemf, records the stream position as an int before the byte array is read into
        /// nsrgfb, and returns that position.
        /// </summary>
        private int wjmkzt(wcrijh result, wcrilz reader)
        {
            reader.ibjemf();
            int position = (int)reader.nqvjmc.Position;
            nsrgfb = reader.ibjemr();
            return position;
        }

        /// <summary>
        /// Masks bit with the wcrmye.sqfrgc(108) constant, shifts the wcrmye.sqfrgc(2) constant
        /// left by the result, and ANDs that with flags. It returns true when the product exceeds
        /// the wcrmye.sqfrgc(3) constant. Every flagged read in this class goes through this test.
        /// </summary>
        private static bool wjmkzu(int flags, int bit)
        {
            return (flags & (wcrmye.sqfrgc(2) << (bit & wcrmye.sqfrgc(108)))) > wcrmye.sqfrgc(3);
        }
        #endregion
    }
}
