/*
 * Collector that runs one property query over a fixed source and stores the resulting item list in
 * the target report.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnmgd : upnmgc
    {
        public upnmgd(upnmij target) : base(target)
        {
        }
        public override void uosohq()
        {
            string[] properties = new[]
            {
                upnmti.vjwmtr(upnrhr.qvqupl("", 61223), upnrho.qvqupb(768)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 58100), upnrho.qvqupb(769)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 61438), upnrho.qvqupb(770)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 58549), upnrho.qvqupb(771)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 63622), upnrho.qvqupb(772)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 63304), upnrho.qvqupb(773)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 57388), upnrho.qvqupb(774)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 58406), upnrho.qvqupb(775))
            };
            // ogpxyr is given eight property names. The list is stored even when it is empty, and
            // any exception from the query propagates out of uosohq because nothing here catches
            // it.
            dkedyt.mlavxu(
                upnmti.vjwmtr(upnrhr.qvqupl("", 59482), upnrho.qvqupb(776)), ogpxyr(properties,
                upnmti.vjwmtr(upnrhr.qvqupl("", 61316), upnrho.qvqupb(777))));
        }
    }
}
