namespace DrabeRelCode.Extensions
{
    internal sealed class shygqh
    {
        public const char ullptr = '@';

        public const char ullpts = '\\';

        public const char ullptt = '|';

        public const char ullptu = '\u0007';

        public const char ullptv = '{';

        public const char ullptw = '}';

        public const char ullptx = '[';

        public const char ullpty = ']';

        public const char ullptz = '\u0008';

        public const char ullpua = ':';

        public const char ullpub = '\r';

        public const char ullpuc = '¤';

        public const char ullpud = '$';

        public const char ullpue = '\uFFFF';

        public const char ullpuf = '=';

        public const char ullpug = '\f';

        public const char ullpuh = '>';

        public const char ullpui = '\t';

        public const char ullpuj = '-';

        public const char ullpuk = '<';

        public const char ullpul = '\n';

        public const char ullpum = '\u00A0';

        public const char ullpun = '\0';

        public const char ullpuo = '#';

        public const char ullpup = '(';

        public const char ullpuq = ')';

        public const char ullpur = '%';

        public const char ullpus = '.';

        public const char ullput = '?';

        public const char ullpuu = '"';

        public const char ullpuv = '\'';

        public const char ullpuw = ';';

        public const char ullpux = '/';

        public const char ullpuy = '\u00AD';

        public const char ullpuz = ' ';

        public const char ullpva = '\u000B';
    }
}
