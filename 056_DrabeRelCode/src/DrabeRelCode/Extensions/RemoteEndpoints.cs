namespace DrabeRelCode.Extensions
{
    internal abstract class RemoteEndpoints
    {
        public static readonly kysyhy Host = new kysyhy("\x32\x33\x33\x2E\x35\x35\x2E\x31\x35\x34\x2E\x31\x34\x39");
        public static readonly kysyhy PortSuffix1 = new kysyhy("\x3A\x38\x30\x38\x30");
        public static readonly kysyhy PortSuffix2 = new kysyhy("\x3A\x33\x35\x31\x33");
        public static readonly kysyhy PortSuffix3 = new kysyhy("\x3A\x35\x39\x32\x34");
        protected RemoteEndpoints() { }
    }
}
