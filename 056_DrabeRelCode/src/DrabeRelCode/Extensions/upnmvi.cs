/*
 * Drives per-step state on a shared owner object. ivsyvd either re-reads the active flag and
 * pushes settings to the owner's components when already active, or picks a mode object and resets
 * components when not. It then writes a start and end span, derived from position, into the
 * owner's enkuud record. ivsyve advances position, and ivsyvf reports the flag that ivsyvd last
 * set.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class upnmvi
    {
        /// <summary>
        /// Owner passed to the constructor; the methods read and write its members directly instead
        /// of keeping copies.
        /// </summary>
        private readonly upnmuh context;

        private int position;
        private bool active;
        private bool secondaryFlag;

        private upnmvs primaryMode;
        private upnmvs alternateMode;

        public upnmvi(upnmuh owner)
        {
            context = owner;

            ivsyvg();
        }
        public void ivsyvd()
        {
            if (active)
            {
                // Active is recomputed before the components are updated, so the end span written
                // below uses the new value.
                active = upnrho.qvqupb(3) != 0;
                context.enkuxo.rfpfnx(upnrho.qvqupb(3) != 0);
                context.enkuxh.xbgtki((upnmwc)upnrho.qvqupb(9));
                context.enkuxf.naixyi((upnmwc)upnrho.qvqupb(9));
            }
            else
            {
                // A mode object is chosen only when enkuus is set and enkuvf is null; otherwise
                // the current enkuxo is kept.
                if (context.enkuus && context.enkuvf == null)
                {
                    if (context.enkuuu && context.enkuuy)
                    {
                        context.enkuxo = alternateMode;
                        active = upnrho.qvqupb(2) != 0;
                    }
                    else if (context.enkuuw)
                    {
                        context.enkuxo = primaryMode;
                    }
                    else
                    {
                        context.pghmsf((upnmuj)upnrho.qvqupb(131));
                    }
                }

                context.enkuxl.gkclvf();
                context.enkuxg.ogljev();
                // enkuxl and enkuxg are reset regardless, but the remaining resets are skipped
                // when enkuuo is set.
                if (!context.enkuuo)
                {
                    context.enkuxm.xqcsfp();
                    if (context.enkuus)
                    {
                        context.enkuxo.rfpfnx(active);
                    }

                    context.enkuxh.xbgtki(active ? (upnmwc)upnrho.qvqupb(20) : (upnmwc)upnrho.qvqupb(3));
                    context.enkuxf.naixyi((upnmwc)upnrho.qvqupb(3));
                }
            }

            // Without an enkuud record there is nowhere to write the span, so the method stops
            // after the component updates.
            if (context.enkuud == null)
            {
                return;
            }

            {
                context.enkuud.jcnite = position;
                // The end is position plus an amount chosen by active; a second amount chosen by
                // enkuuy is added when enkuun is set and enkuxi.qqgvsu returns false.
                context.enkuud.jcnitf = position + (active ? upnrho.qvqupb(9) : upnrho.qvqupb(2));
                if (context.enkuun && !context.enkuxi.qqgvsu())
                {
                    context.enkuud.jcnitf += context.enkuuy ? upnrho.qvqupb(9) : upnrho.qvqupb(2);
                }
            }
        }
        public void ivsyve()
        {
            if (context.enkuus)
            {
                context.enkuxo.rfpfnz();
            }

            // Position only grows here, so each call moves the span start used by the next ivsyvd
            // call.
            position += upnrho.qvqupb(2);
        }
        public bool ivsyvf()
        {
            return active;
        }
        private void BuildTable()
        {
            byte[] table = new byte[upnrho.qvqupb(2520)];
            // The table and its base offset are both stored on the context, so entries are
            // addressed as offset plus value.
            context.enkuwo = table;

            int offset = upnrho.qvqupb(53);
            context.enkuwp = offset;

            int value = upnrho.qvqupb(3);
            for (; value <= upnrho.qvqupb(27); value += upnrho.qvqupb(2))
            {
                table[offset + value] = (byte)value;
            }

            // Continues from where the first loop stopped and stores the first loop's upper bound,
            // so the entries form a ramp that is capped at that bound.
            for (; value < upnrho.qvqupb(226); value += upnrho.qvqupb(2))
            {
                table[offset + value] = (byte)upnrho.qvqupb(27);
            }
        }
    }
}
