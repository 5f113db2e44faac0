/*
 * Collector with the same shape as the eight-property one, but it queries fourteen property names
 * against its own source and stores the resulting list under its own key.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnmge : upnmgc
    {
        public upnmge(upnmij target) : base(target)
        {
        }
        public override void uosohq()
        {
            // The order here sets the order of the names in the query; each item holds only those
            // names its row returned, keyed through upnmio.cjyftb.
            string[] properties = new[]
            {
                upnmti.vjwmtr(upnrhr.qvqupl("", 62638), upnrho.qvqupb(778)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 61749), upnrho.qvqupb(779)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 58265), upnrho.qvqupb(780)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 63369), upnrho.qvqupb(781)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 61833), upnrho.qvqupb(782)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 59037), upnrho.qvqupb(783)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 60052), upnrho.qvqupb(784)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 61626), upnrho.qvqupb(785)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 58812), upnrho.qvqupb(786)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 60231), upnrho.qvqupb(787)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 62625), upnrho.qvqupb(788)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 57809), upnrho.qvqupb(789)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 57844), upnrho.qvqupb(790)),
                upnmti.vjwmtr(upnrhr.qvqupl("", 62985), upnrho.qvqupb(791))
            };
            // Unlike ogpxyo, which skips an empty error list, this stores the list whatever its
            // length, so a query with no usable rows still adds the key with an empty list; query
            // failures are not caught here.
            dkedyt.mlavxu(
                upnmti.vjwmtr(upnrhr.qvqupl("", 60339), upnrho.qvqupb(792)), ogpxyr(properties,
                upnmti.vjwmtr(upnrhr.qvqupl("", 61799), upnrho.qvqupb(793))));
        }
    }
}
