/*
 * Collector that writes facts about the current process into the target report when uosohq runs.
 */
using System;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnmgb : upnmgc
    {
        upnmgo options;
        public upnmgb(upnmij target, upnmgo settings) : base(target)
        {
            options = settings;
        }
        public override void uosohq()
        {
            // The two values from upnmeo are written only when such an object is registered in
            // upnmfk.syjbbm; otherwise those keys are left out of the report.
            upnmeo info = upnmfk.syjbbm.oodgbr(typeof(upnmeo)) as upnmeo;
            if (info != null)
            {
                dkedyt.mlavxx(upnmti.vjwmtr(upnrhr.qvqupl("", 58781), upnrho.qvqupb(760)), info.qttxrc);
                dkedyt.mlavxx(upnmti.vjwmtr(upnrhr.qvqupl("", 57764), upnrho.qvqupb(761)), info.qttxrd);
            }

            // The booleans are boxed to object so they go through the object-valued mlavxv
            // overload; the last entry is derived from the current process and shaped by
            // options.ulsmbp.
            dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 58559), upnrho.qvqupb(369)), (object)System.Environment.Is64BitProcess);
            dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 58794), upnrho.qvqupb(762)), (object)System.Diagnostics.Debugger.IsAttached);
            System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
            dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 62161), upnrho.qvqupb(763)), upnmio.cjyftr(process, options.ulsmbp));
        }
    }
}
