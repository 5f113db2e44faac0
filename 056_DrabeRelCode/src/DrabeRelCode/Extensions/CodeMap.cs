namespace DrabeRelCode.Extensions
{
    internal sealed class CodeMap : CodeMapBase
    {
        public CodeMap()
        {
        }

        /// <summary>
        /// Maps a known code to its fixed value; any other code gives -1
        /// </summary>
        /// <param name="code">Code to look up</param>
        /// <returns>Mapped value or -1</returns>
        internal static int Map(int code)
        {
            // Only these ten codes have a fixed value, and the values do not follow the order of
            // the codes.
            switch (code)
            {
                case 160:
                    return -41;
                case 164:
                    return -40;
                case 165:
                    return -39;
                case 173:
                    return -42;
                case 175:
                    return -47;
                case 177:
                    return -43;
                case 184:
                    return -52;
                case 185:
                    return -38;
                case 187:
                    return -125;
                case 188:
                    return -126;
                // Every listed code maps to a value below -1, so -1 always means the code is
                // unlisted, including gaps such as 161 or 186.
                default:
                    return -1;
            }
        }
    }
}
