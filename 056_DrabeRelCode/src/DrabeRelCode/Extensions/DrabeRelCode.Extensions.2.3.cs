/*
 * Defines wrappers for document-tree elements and a small cipher helper. upnqlj wraps an element
 * whose entries hold child items. Its urudtw and urudtx properties find or add a typed child in a
 * child list. Its vtqpet pass first collapses a one-item list under one key, then drops empty
 * children under another key, then recurses into each remaining child element. upnqlk runs the
 * same recursion over its children without pruning, and upnqll only seeds an entry when it is
 * built. upnqlm sets up a cipher with a key and IV once in its constructor, then offers a block
 * step and a final step.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnqlj : upnqjv
    {
        /// <summary>
        /// Returns the first upnqlf in the child list, adding one if none exists, so repeated reads
        /// give the same instance.
        /// </summary>
        public upnqlf urudtw {
            get
            {
                return this.GetOrCreateChild<upnqlf>();
            }
        }
        /// <summary>
        /// Same find-or-add lookup as urudtw, for upnqll children.
        /// </summary>
        public upnqll urudtx {
            get
            {
                return this.GetOrCreateChild<upnqll>();
            }
        }
        /// <summary>
        /// Both constructors seed one fixed entry in xwlfwa; the copying one does so after
        /// base(source) has run.
        /// </summary>
        public upnqlj()
        {
            xwlfwa.vbhhlm(upnrhr.qvqupl("", 61258), upnrhr.qvqupl("", 62819));
        }
        public upnqlj(upnqjw source) : base(source)
        {
            xwlfwa.vbhhlm(upnrhr.qvqupl("", 62367), upnrhr.qvqupl("", 62077));
        }
        /// <summary>
        /// Counts an element as empty if it has no entries, or if its only entry is the one fixed
        /// key checked here, so an element carrying just that key is still pruned.
        /// </summary>
        private bool IsEmpty(upnqjv element)
        {
            if (element.xwlfwa.Count == 0)
            {
                return true;
            }
            if (element.xwlfwa.Count == 1 && element.xwlfwa.ContainsKey(upnrhr.qvqupl("", 57619)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Makes sure the child entry is a list, then returns the first item of type T in it, or
        /// appends a new T when there is none.
        /// </summary>
        private T GetOrCreateChild<T>() where T : upnqle, new()
        {
            upnqkc kids = xwlfwa[upnrhr.qvqupl("", 62609)];
            upnqjo array = kids as upnqjo;
            if (array == null)
            {
                // A bare single child is moved into a new list so more children can join it; when
                // kids is null the list starts empty.
                array = new upnqjo(nxvpvw);
                if (kids != null)
                {
                    array.ifanjp.Add(kids);
                }
                // The list replaces the old value under the same key, so later calls find it
                // already in list form.
                xwlfwa.vbhhln(upnrhr.qvqupl("", 62609), array);
            }
            // Linear search in which the first match wins, so a later item of the same type is
            // never returned.
            for (int index = 0; index < array.ifanjp.Count; index++)
            {
                object item = array.ifanjp[index];
                T match = item as T;
                if (match != null)
                {
                    return match;
                }
            }
            T child = new T();
            // The new child takes this element's nxvpvw as its nxvpvv before it is added.
            child.nxvpvv = nxvpvw;
            array.ifanjp.Add(child);
            return child;
        }
        /// <summary>
        /// Resolves a reference item to the object it points at; any item that is neither a
        /// reference nor an element gives null.
        /// </summary>
        private static upnqjv ToElement(upnqkc item)
        {
            upnqpk reference = item as upnqpk;
            if (reference != null)
            {
                return reference.gapkuv as upnqjv;
            }
            return item as upnqjv;
        }
        /// <summary>
        /// Removes empty child elements under one key, then shrinks the entry to what is left: a
        /// list with one item, a bare item, or no entry at all.
        /// </summary>
        private void PruneEmptyKids()
        {
            upnqkc kids = xwlfwa[upnrhr.qvqupl("", 61204)];
            upnqjo array = kids as upnqjo;
            if (array != null)
            {
                for (int index = 0; index < array.ifanjp.Count; index++)
                {
                    upnqjv element = ToElement(array.ifanjp[index]);
                    if (element != null && IsEmpty(element))
                    {
                        // The index-- makes the loop recheck the slot the next item shifts into.
                        // With [empty, empty, x], both empties go and x stays. Items that do not
                        // resolve to an element are always kept.
                        array.ifanjp.RemoveAt(index--);
                    }
                }
                // A single survivor is stored bare in place of the one-item list.
                if (array.ifanjp.Count == 1)
                {
                    upnqkc first = array.ifanjp[0];
                    xwlfwa[upnrhr.qvqupl("", 61204)] = first;
                    return;
                }
                if (array.ifanjp.Count != 0)
                {
                    return;
                }
                // An empty list is dropped from xwlfwa completely.
                xwlfwa.Remove(upnrhr.qvqupl("", 61204));
                return;
            }
            // When the entry is not a list, a lone empty child element removes the whole entry.
            upnqjv single = ToElement(kids);
            if (single != null && IsEmpty(single))
            {
                xwlfwa.Remove(upnrhr.qvqupl("", 61204));
            }
        }
        /// <summary>
        /// Only a list of exactly one item is replaced by that item; empty or longer lists and
        /// non-list values are left as they are.
        /// </summary>
        private void UnwrapSingleEntry()
        {
            upnqjo array = xwlfwa[upnrhr.qvqupl("", 59828)] as upnqjo;
            if (array == null)
            {
                return;
            }
            if (array.ifanjp.Count == 1)
            {
                upnqkc first = array.ifanjp[0];
                xwlfwa[upnrhr.qvqupl("", 59828)] = first;
            }
        }
        /// <summary>
        /// Lazily yields the child elements under one key, whether they are stored as a list or as
        /// a single item, and skips items that do not resolve to elements. A null argument yields
        /// nothing.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<upnqjv> vtqpes(upnqjv.rkrwid entries)
        {
            if (entries == null)
            {
                yield break;
            }
            upnqkn kids = entries.vbhhky(upnrhr.qvqupl("", 59290));
            upnqjo array = kids as upnqjo;
            if (array != null)
            {
                foreach (upnqkc item in array)
                {
                    upnqjv element = ToElement(item);
                    if (element != null)
                    {
                        yield return element;
                    }
                }
                yield break;
            }
            upnqjv single = ToElement(kids);
            if (single != null)
            {
                yield return single;
            }
        }
        /// <summary>
        /// The cleanup runs before the recursion, so the enumeration sees the pruned children and
        /// each child then cleans its own subtree.
        /// </summary>
        internal override void vtqpet()
        {
            UnwrapSingleEntry();
            PruneEmptyKids();
            foreach (upnqjv child in vtqpes(xwlfwa))
            {
                child.vtqpet();
            }
        }
        /// <summary>
        /// Key names this element type accepts, each tagged with upnqiy flags; on "/Type", ytacev
        /// gives "StructElem" as the value.
        /// </summary>
        internal class actyqm : upnqjl
        {
            [upnqiy(upnqix.dbllnr | upnqix.dbllnt)]
            public const string wkprjj = "/A";
            [upnqiy(upnqix.dbllmu | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprls = "/ActualText";
            [upnqiy(upnqix.dbllmu | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprlt = "/Alt";
            [upnqiy(upnqix.dbllnr | upnqix.dbllnt)]
            public const string wkprjk = "/C";
            [upnqiy(upnqix.dbllmu | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprlu = "/E";
            [upnqiy(upnqix.dbllmv | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprkc = "/ID";
            [upnqiy(upnqix.dbllnr | upnqix.dbllnt)]
            public const string wkprlv = "/K";
            [upnqiy(upnqix.dbllmu | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprlw = "/Lang";
            [upnqiy(upnqix.dbllmu | upnqix.dbllnb | upnqix.dbllnu)]
            public const string wkprlx = "/P";
            [upnqiy(upnqix.dbllmu | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprll = "/Pg";
            [upnqiy(upnqix.dbllmu | upnqix.dbllnu)]
            public const string wkprly = "/S";
            [upnqiy(upnqix.dbllmu | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprlz = "/T";
            [upnqiy(upnqix.dbllmu | upnqix.dbllnt, ytacev = "StructElem")]
            public const string wkprje = "/Type";
        }
    }
    /// <summary>
    /// Element that seeds a fixed entry when built and passes vtqpet on to its children through
    /// upnqlj.vtqpes.
    /// </summary>
    internal sealed class upnqlk : upnqjv
    {
        public upnqlk()
        {
            xwlfwa.vbhhlm(upnrhr.qvqupl("", 63040), upnrhr.qvqupl("", 63221));
        }
        public upnqlk(upnqjw source) : base(source)
        {
            xwlfwa.vbhhlm(upnrhr.qvqupl("", 59623), upnrhr.qvqupl("", 62203));
        }
        /// <summary>
        /// Unlike upnqlj, it does no unwrapping or pruning of its own entries first.
        /// </summary>
        internal override void vtqpet()
        {
            foreach (upnqjv child in upnqlj.vtqpes(xwlfwa))
            {
                child.vtqpet();
            }
        }
        /// <summary>
        /// Accepted key names for this element; "/Type" carries "StructTreeRoot" through ytacev.
        /// </summary>
        internal class akorcx : upnqjl
        {
            [upnqiy(upnqix.dbllmu | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprma = "/ClassMap";
            [upnqiy(upnqix.dbllnt)]
            public const string wkprmb = "/IDTree";
            [upnqiy(upnqix.dbllnk | upnqix.dbllnl | upnqix.dbllnt)]
            public const string wkprlv = "/K";
            [upnqiy(upnqix.dbllmu | upnqix.dbllmv | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprmc = "/ParentTree";
            [upnqiy(upnqix.dbllmx | upnqix.dbllnt)]
            public const string wkprmd = "/ParentTreeNextKey";
            [upnqiy(upnqix.dbllmu | upnqix.dbllnb | upnqix.dbllnt)]
            public const string wkprme = "/RoleMap";
            [upnqiy(upnqix.dbllmu | upnqix.dbllnu, ytacev = "StructTreeRoot")]
            public const string wkprje = "/Type";
        }
    }
    internal sealed class upnqll : upnqle
    {
        /// <summary>
        /// Adds "/ColSpan" and "/RowSpan" to the keys inherited from upnqle.sxgmpi.
        /// </summary>
        public class babraq : upnqle.sxgmpi
        {
            [upnqiy(upnqix.dbllmx | upnqix.dbllnt)]
            public const string wkprmf = "/ColSpan";
            [upnqiy(upnqix.dbllmx | upnqix.dbllnt)]
            public const string wkprmg = "/RowSpan";
        }
        /// <summary>
        /// Both constructors share Initialize, so the seeded entry is the same whichever one is
        /// used.
        /// </summary>
        internal upnqll(upnqjw source) : base(source)
        {
            Initialize();
        }
        public upnqll()
        {
            Initialize();
        }
        private void Initialize()
        {
            xwlfwa.vbhhlm(upnrhr.qvqupl("", 58733), upnrhr.qvqupl("", 60666));
        }
    }
    internal sealed class upnqlm
    {
        private upnobb cipher;
        /// <summary>
        /// Finishes the cipher into a buffer sized by xbcqxp(0), then trims that buffer to the byte
        /// count xbcqyb reports.
        /// </summary>
        public byte[] hggswf()
        {
            byte[] output = new byte[cipher.xbcqxp(0)];
            int length;
            try
            {
                length = cipher.xbcqyb(output, 0);
            }
            catch (System.Exception)
            {
                return output;
            }
            // If every reserved byte was written, the buffer is returned without copying.
            if (length == output.Length)
            {
                return output;
            }
            // Otherwise a shorter copy is made; with a 16-byte buffer and 5 bytes written, the
            // result holds 5 bytes.
            byte[] result = new byte[length];
            System.Array.Copy(output, 0, result, 0, length);
            return result;
        }
        /// <summary>
        /// Sizes the output with xbcqxo for the given input length, then processes
        /// input[offset..offset+length) into it, starting at index 0.
        /// </summary>
        public byte[] hggswg(byte[] input, int offset, int length)
        {
            int size = cipher.xbcqxo(length);
            byte[] output;
            // A size of zero or less yields an empty array, so the allocation never gets a
            // negative length.
            if (size <= 0)
            {
                output = new byte[0];
            }
            else
            {
                output = new byte[size];
            }
            cipher.xbcqxv(input, offset, length, output, 0);
            return output;
        }
        /// <summary>
        /// Builds the cipher from its nested parts and initializes it once with the direction, the
        /// key and the IV, so both methods can be called right away.
        /// </summary>
        public upnqlm(bool forEncryption, byte[] key, byte[] iv)
        {
            cipher = new upnobb(new upnoby(new upnoff()));
            upnoad parameters = new upnoad(new upnnzv(key), iv);
            cipher.xbcqxm(forEncryption, parameters);
        }
    }
}
