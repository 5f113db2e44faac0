/*
 * Declares integer constants that are distinct powers of two, so they combine with bitwise OR and
 * are tested with AND without overlapping.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Management;
using System.Xml.Linq;
using System.Web;
using System.Security.Cryptography;

    namespace DrabeRelCode.Extensions
    {
        internal abstract class OptionFlags
        {
            public const int Flag1 = 1;
            public const int Flag2 = 2;
            public const int Flag4 = 4;
            public const int Flag8 = 8;
            public const int Flag16 = 16;
            /// <summary>
            /// 128 is bit 7; no constant here uses 32 or 64.
            /// </summary>
            public const int Flag128 = 128;
        }
    }
