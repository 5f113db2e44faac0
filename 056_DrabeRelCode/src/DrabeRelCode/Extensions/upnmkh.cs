namespace DrabeRelCode.Extensions
{
    static class upnmkh
    {

        public static string xtnqvb(upnmjz kind)
        {
            switch (kind)
            {
                case upnmjz.ikbtny:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 62425), upnrho.qvqupb(1460));
                case upnmjz.ikbtnz:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 58085), upnrho.qvqupb(1325));
                case upnmjz.ikbtoa:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 62999), upnrho.qvqupb(1461));
                case upnmjz.ikbtob:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 63313), upnrho.qvqupb(1368));
                case upnmjz.ikbtod:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 63256), upnrho.qvqupb(1462));
                case upnmjz.ikbtoc:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 62842), upnrho.qvqupb(1463));
                case upnmjz.ikbtof:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 58274), upnrho.qvqupb(1464));
                case upnmjz.ikbtog:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 59049), upnrho.qvqupb(1465));
                case upnmjz.ikbtoh:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 57481), upnrho.qvqupb(1466));
                case upnmjz.ikbtoi:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 62966), upnrho.qvqupb(1467));
                case upnmjz.ikbtoj:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 58607), upnrho.qvqupb(1468));
                case upnmjz.ikbtok:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 61999), upnrho.qvqupb(1469));
                case upnmjz.ikbtoe:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 59909), upnrho.qvqupb(1470));
                case upnmjz.ikbtol:
                    return upnmti.vjwmtr(upnrhr.qvqupl("", 60560), upnrho.qvqupb(513));
                case upnmjz.ikbtom:
                    break;
            }
            return string.Empty;
        }

        public static string xtnqvc(string key, params object[] args)
        {
            string format = null;
            if (key == upnmti.vjwmtr(upnrhr.qvqupl("", 59645), upnrho.qvqupb(1471)))
            {
                format = upnmti.vjwmtr(upnrhr.qvqupl("", 63707), upnrho.qvqupb(1473));
            }
            else if (key == upnmti.vjwmtr(upnrhr.qvqupl("", 62145), upnrho.qvqupb(1472)))
            {
                format = upnmti.vjwmtr(upnrhr.qvqupl("", 60325), upnrho.qvqupb(1474));
            }

            if (format == null)
            {
                return string.Empty;
            }
            return string.Format(format, args);
        }


    }
}
