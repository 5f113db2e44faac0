/*
 * Collects items from a source through xmlbtp, using sets taken from the settings, and can filter
 * them by date. The three-argument xmlbtr merges two collected sets and then keeps each item only
 * if it passes a cutoff-date check and, once one is set, a limit check. The two-argument xmlbtr
 * returns a single collected set with no filtering. Any exception thrown while collecting is
 * rethrown wrapped, with the original as the inner exception.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class kyszfh
    {
        public kysytu xmlbtr(kysyrh source, kyszfj settings, System.DateTime referenceDate)
        {
            System.DateTime timestamp;
            // limit starts null and is set only when an item without a kaxlfb is reached. It then
            // stays set for every later item, so which items it affects depends on enumeration
            // order.
            kysyqj limit = default(kysyqj);
            kysytu collected = new kysytt();
            kysytu result;
            System.DateTime cutoff;
            try
            {
                // Both calls add to the same collection, with the afvfsl set first.
                collected.vkgesm(this.xmlbtp(source, settings.afvfsl()));
                collected.vkgesm(this.xmlbtp(source, settings.afvfsm()));
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(kytdko.bpqyoa("", 59789), ex);
            }

            result = new kysytt();
            cutoff = referenceDate;
            // A non-null esllrh in the settings replaces referenceDate as the cutoff.
            if (settings.esllrh != null)
            {
                cutoff = settings.esllrh.jhabex;
            }

            System.Collections.IEnumerator enumerator = collected.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    kysyqn item = (kysyqn)enumerator.Current;
                    kysytn entry = item.kaxlfb;
                    if (entry == null)
                    {
                        limit = source.sdceet;
                    }
                    else
                    {
                        timestamp = entry.jhabex;
                        // An item whose kaxlfb date compares to the cutoff at or below the
                        // bpqynq(3) value is dropped before the limit check runs.
                        if (timestamp.CompareTo(cutoff) <= kytdkl.bpqynq(3))
                        {
                            continue;
                        }
                    }

                    if (limit != null)
                    {
                        timestamp = item.kaxlfa;
                        // An item whose kaxlfa compares to the limit's qbsalo at or above that
                        // same value is dropped.
                        if (timestamp.CompareTo(limit.qbsalo) >= kytdkl.bpqynq(3))
                        {
                            continue;
                        }
                    }

                    result.vkgesl(item);
                }
            }
            finally
            {
                // The finally block disposes the enumerator when it supports disposal, even if a
                // cast inside the loop throws.
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            return result;
        }

        public kysytu xmlbtr(kysyrh source, kyszfj settings)
        {
            kysytu collected = new kysytt();
            try
            {
                collected.vkgesm(this.xmlbtp(source, settings.afvfsm()));
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(kytdko.bpqyoa("", 57880), ex);
            }

            return collected;
        }
    }
}
