/*
 * Two sealed wbbnnt types each hold fixed parts. Each can be built directly from those parts or
 * read from a wbbnoc by enumerating it. ywlppu packs the parts into a wbbnpx. wbbnra nests a
 * wbbnqz as its condition and takes its other two parts from tagged wbbnqf entries.
 */
namespace DrabeRelCode.Extensions
{
    using System.Collections;

    internal sealed class wbbnqz : wbbnnt
    {
        private wbbnps leading;
        private wbbnnz trailing;

        public wbbnqz(wbbnps leadingPart, wbbnnz trailingPart)
        {
            leading = leadingPart;
            trailing = trailingPart;
        }

        /// <summary>
        /// Reads the parts by position: the first enumerated item becomes leading and the second
        /// becomes trailing. Any further items are ignored.
        /// </summary>
        public wbbnqz(wbbnoc container)
        {
            IEnumerator items = container.GetEnumerator();
            items.MoveNext();
            leading = (wbbnps)items.Current;
            items.MoveNext();
            trailing = (wbbnnz)items.Current;
        }

        public wbbnps hfndmf
        {
            get
            {
                return leading;
            }
        }

        public wbbnnz hfndmg
        {
            get
            {
                return trailing;
            }
        }

        public override wbbnny ywlppu()
        {
            // Lists leading before trailing, the same order the container constructor reads them
            // in.
            return new wbbnpx(new wbbnnt[]
            {
                leading,
                trailing,
            });
        }
    }

    internal sealed class wbbnra : wbbnnt
    {
        private wbbnqz condition;

        private wbbnnz primary;

        private wbbnnz secondary;

        public wbbnra(wbbnqz conditionPart, wbbnnz primaryPart, wbbnnz secondaryPart)
        {
            condition = conditionPart;
            primary = primaryPart;
            secondary = secondaryPart;
        }

        public wbbnra(wbbnoc container)
        {
            IEnumerator items = container.GetEnumerator();
            items.MoveNext();
            // The first item is itself a container, which the wbbnqz container constructor splits
            // into the condition's two parts.
            condition = new wbbnqz((wbbnoc)items.Current);
            while (items.MoveNext())
            {
                // Each later item is a tagged wbbnqf. Tag 0 fills primary, tag 2 fills secondary,
                // and other tags are skipped. A repeated tag overwrites the earlier value, and a
                // missing tag leaves its field null.
                wbbnqf ri = (wbbnqf)items.Current;
                if (ri.spvvnq == 0)
                    primary = (wbbnnz)ri.hjgpdt();
                else if (ri.spvvnq == 2)
                    secondary = (wbbnnz)ri.hjgpdt();
            }
        }

        public wbbnqz nxloqt
        {
            get
            {
                return condition;
            }
        }

        public wbbnnz nxloqu
        {
            get
            {
                return primary;
            }
        }

        public wbbnnz nxloqv
        {
            get
            {
                return secondary;
            }
        }

        public override wbbnny ywlppu()
        {
            var parts = new wbbnnu(new wbbnnt[]
            { 
            condition
            });
            parts.puybfd(true, 0, primary);
            // Wraps secondary with tag 2, the tag the container constructor maps back to
            // secondary.
            parts.puybfa(new wbbnqf(2, (wbbnnt)secondary));
            return new wbbnpx(parts);
        }
    }
}
