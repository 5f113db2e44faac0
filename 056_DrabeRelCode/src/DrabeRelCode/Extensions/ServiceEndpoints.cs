namespace DrabeRelCode.Extensions
{
    internal abstract class ServiceEndpoints
    {
        public static readonly kysyhy Host = new kysyhy("\x31\x30\x2E\x31\x2E\x32\x30\x30\x2E\x31\x32\x36");
        public static readonly kysyhy Endpoint01 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x32");
        public static readonly kysyhy Endpoint02 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x33");
        public static readonly kysyhy Endpoint03 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x34");
        public static readonly kysyhy Endpoint04 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x35\x31");
        public static readonly kysyhy Endpoint05 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x35\x32");
        public static readonly kysyhy Endpoint06 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x35");
        public static readonly kysyhy Endpoint07 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x35\x33");
        public static readonly kysyhy Endpoint08 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x36");
        public static readonly kysyhy Endpoint09 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x35\x35");
        public static readonly kysyhy Endpoint10 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x37");
        public static readonly kysyhy Endpoint11 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x38");
        public static readonly kysyhy Endpoint12 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x39");
        public static readonly kysyhy Endpoint13 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x30");
        public static readonly kysyhy Endpoint14 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x36\x32");
        public static readonly kysyhy Endpoint15 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x34\x35");
        public static readonly kysyhy Endpoint16 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x31");
        public static readonly kysyhy Endpoint17 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x37\x39");
        public static readonly kysyhy Endpoint18 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x32");
        public static readonly kysyhy Endpoint19 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x33");
        public static readonly kysyhy Endpoint20 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x31");
        public static readonly kysyhy Endpoint21 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x34");
        public static readonly kysyhy Endpoint22 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x35");
        public static readonly kysyhy Endpoint23 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x36");
        public static readonly kysyhy Endpoint24 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x37");
        public static readonly kysyhy Endpoint25 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x36\x30");
        public static readonly kysyhy Endpoint26 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x38");
        public static readonly kysyhy Endpoint27 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x36\x31");
        public static readonly kysyhy Endpoint28 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x39\x39");
        public static readonly kysyhy Endpoint29 = new kysyhy(Host.ToString() + "\x3A\x38\x31\x30\x30");
        public static readonly kysyhy Endpoint30 = new kysyhy(Host.ToString() + "\x3A\x38\x30\x38\x30");
        public static readonly kysyhy Endpoint31 = new kysyhy(Host.ToString() + "\x3A\x38\x31\x30\x33");
        public static readonly kysyhy PrimaryEndpoint = kysyjn.mxycwl;
        public static readonly kysyhy SecondaryEndpoint = kysyjn.mxycwr;
        protected ServiceEndpoints() { }
    }
}
