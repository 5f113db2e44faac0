/*
 * Declares an abstract class that holds fourteen shared static wcrktv values. Each value is built
 * by wcrlrh from the field's own name and the declaring type. The initializers run in textual
 * order during type initialization, once per field.
 */
using System.Runtime;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Diagnostics.Contracts;
using System.Windows;
using System.IO.Packaging;
using System.Windows.Interop;
using BitMiracle.LibTiff.Classic;
using System.Net.Http;
using System.Net.Http.Handlers;
using Microsoft.Win32;
using System.Windows.Ink;
using System.Security.Permissions;
using System.Security.AccessControl;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions {
    internal abstract class wcrldg {
        /// <summary>
        /// The string passed to wcrlrh repeats the field name exactly, so keep the two in step when
        /// renaming or adding a field.
        /// </summary>
        public static readonly wcrktv yfpypn = wcrlrh("yfpypn", typeof(wcrldg));
        public static readonly wcrktv yfpypo = wcrlrh("yfpypo", typeof(wcrldg));
        public static readonly wcrktv yfpypp = wcrlrh("yfpypp", typeof(wcrldg));
        public static readonly wcrktv yfpypq = wcrlrh("yfpypq", typeof(wcrldg));
        public static readonly wcrktv yfpypr = wcrlrh("yfpypr", typeof(wcrldg));
        public static readonly wcrktv yfpyps = wcrlrh("yfpyps", typeof(wcrldg));
        public static readonly wcrktv yfpypt = wcrlrh("yfpypt", typeof(wcrldg));
        public static readonly wcrktv yfpypu = wcrlrh("yfpypu", typeof(wcrldg));
        public static readonly wcrktv yfpypv = wcrlrh("yfpypv", typeof(wcrldg));
        public static readonly wcrktv yfpypw = wcrlrh("yfpypw", typeof(wcrldg));
        public static readonly wcrktv yfpypx = wcrlrh("yfpypx", typeof(wcrldg));
        public static readonly wcrktv yfpypy = wcrlrh("yfpypy", typeof(wcrldg));
        public static readonly wcrktv yfpypz = wcrlrh("yfpypz", typeof(wcrldg));
        /// <summary>
        /// yfpyqa continues the lettered sequence after yfpypz, and is created the same way as the
        /// others.
        /// </summary>
        public static readonly wcrktv yfpyqa = wcrlrh("yfpyqa", typeof(wcrldg));

        /// <summary>
        /// Being protected in an abstract class, this constructor can only run as part of
        /// constructing a derived type.
        /// </summary>
        protected wcrldg() {
        }
    }
}
