/*
 * Builds the protobuf reflection descriptor for a licensing service schema, builds it once, and
 * exposes it to the message types it lists. A static constructor joins many string fragments and
 * decodes them from Base64 into a serialized file descriptor. It hands those bytes to the protobuf
 * library together with the Duration and Timestamp descriptors the schema depends on and the CLR
 * types that implement its enum and messages. Callers reach the result only through the Descriptor
 * property, and reading it makes the runtime finish the constructor first.
 */
namespace Torsavex.Licensing.Service
{
    
    /// <summary>
    /// The class is static and internal, so it has no instances and no per-instance state. Its
    /// single field is filled by the runtime's type initializer and by nothing else.
    /// </summary>
    internal static class aow {
        #region Descriptor
        /// <summary>
        /// This field is null until the static constructor assigns it, and nothing else in the
        /// class writes it. After initialization, every read returns the same descriptor instance.
        /// </summary>
        private static Google.Protobuf.Reflection.FileDescriptor descriptor;
        
        public static Google.Protobuf.Reflection.FileDescriptor Descriptor {
            // The first access to this property runs the static constructor if it has not run yet,
            // so callers never see the null field. If initialization threw, every later access
            // raises TypeInitializationException instead of returning a value.
            get { return descriptor; }
        }
        
        /// <summary>
        /// The runtime runs this once, before the class is first used, and makes concurrent first
        /// accesses wait for it. That way the descriptor is built a single time even when several
        /// threads touch the class together.
        /// </summary>
        static aow() {
            // The bau.rlpeystz results are concatenated in the order written, and only the joined
            // text has to be valid Base64. Reordering, adding or dropping a call changes the
            // decoded bytes. Convert.FromBase64String then throws FormatException, or it yields
            // bytes the protobuf library rejects when it parses them below.
            byte[] descriptorData = System.Convert.FromBase64String(
                bau.rlpeystz("", 60495) + bau.rlpeystz("", 62574) + bau.rlpeystz("", 58338) + bau.rlpeystz("", 57372) + 
                bau.rlpeystz("", 63567) + bau.rlpeystz("", 59400) + bau.rlpeystz("", 61955) + bau.rlpeystz("", 63047) + 
                bau.rlpeystz("", 58312) + bau.rlpeystz("", 62769) + bau.rlpeystz("", 59099) + bau.rlpeystz("", 60803) + 
                bau.rlpeystz("", 63105) + bau.rlpeystz("", 58476) + bau.rlpeystz("", 57537) + bau.rlpeystz("", 57627) + 
                bau.rlpeystz("", 58846) + bau.rlpeystz("", 61574) + bau.rlpeystz("", 63171) + bau.rlpeystz("", 61123) + 
                bau.rlpeystz("", 59406) + bau.rlpeystz("", 61855) + bau.rlpeystz("", 59376) + bau.rlpeystz("", 62286) + 
                bau.rlpeystz("", 61478) + bau.rlpeystz("", 61818) + bau.rlpeystz("", 60646) + bau.rlpeystz("", 63709) + 
                bau.rlpeystz("", 59642) + bau.rlpeystz("", 59672) + bau.rlpeystz("", 60151) + bau.rlpeystz("", 60837) + 
                bau.rlpeystz("", 61536) + bau.rlpeystz("", 63244) + bau.rlpeystz("", 62072) + bau.rlpeystz("", 63184) + 
                bau.rlpeystz("", 58649) + bau.rlpeystz("", 59978) + bau.rlpeystz("", 60475) + bau.rlpeystz("", 58251) + 
                bau.rlpeystz("", 57643) + bau.rlpeystz("", 60003) + bau.rlpeystz("", 60779) + bau.rlpeystz("", 59722) + 
                bau.rlpeystz("", 60523) + bau.rlpeystz("", 59136) + bau.rlpeystz("", 63718) + bau.rlpeystz("", 60719) + 
                bau.rlpeystz("", 62150) + bau.rlpeystz("", 61997) + bau.rlpeystz("", 60137) + bau.rlpeystz("", 63322) + 
                bau.rlpeystz("", 63517) + bau.rlpeystz("", 60293) + bau.rlpeystz("", 63201) + bau.rlpeystz("", 62104) + 
                bau.rlpeystz("", 59043) + bau.rlpeystz("", 57651) + bau.rlpeystz("", 62303) + bau.rlpeystz("", 60011) + 
                bau.rlpeystz("", 62810) + bau.rlpeystz("", 60537) + bau.rlpeystz("", 62383) + bau.rlpeystz("", 61441) + 
                bau.rlpeystz("", 59874) + bau.rlpeystz("", 60297) + bau.rlpeystz("", 61483) + bau.rlpeystz("", 62156) + 
                bau.rlpeystz("", 59921) + bau.rlpeystz("", 61133) + bau.rlpeystz("", 60167) + bau.rlpeystz("", 60190) + 
                bau.rlpeystz("", 62856) + bau.rlpeystz("", 60758) + bau.rlpeystz("", 61682) + bau.rlpeystz("", 60707) + 
                bau.rlpeystz("", 57555) + bau.rlpeystz("", 63091) + bau.rlpeystz("", 62489) + bau.rlpeystz("", 57597));
            // FromGeneratedCode parses the bytes and links them against the dependency array,
            // which must match the files the schema imports, or the library throws. The type info
            // registers aox as the single top-level enum, passes null for file-level extensions,
            // and lists sixteen message entries, aoy through aqd. Each entry gives the class, its
            // static Parser and its property names. The library pairs these with the schema's
            // messages and fields by position, so the entry order and each name list's length and
            // order must follow the serialized schema. The trailing nulls register no oneofs,
            // nested enums, extensions or nested messages for any entry.
            descriptor = Google.Protobuf.Reflection.FileDescriptor.FromGeneratedCode(descriptorData,
                new Google.Protobuf.Reflection.FileDescriptor[] { Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, }, new Google.Protobuf.Reflection.GeneratedClrTypeInfo(new System.Type[] {typeof(aox), }, null, new Google.Protobuf.Reflection.GeneratedClrTypeInfo[] {
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(aoy), global::Torsavex.Licensing.Service.aoy.Parser, new[]{ bau.rlpeystz("", 57829), bau.rlpeystz("", 61614), bau.rlpeystz("", 58154), bau.rlpeystz("", 58611), bau.rlpeystz("", 59067) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apa), global::Torsavex.Licensing.Service.apa.Parser, new[]{ bau.rlpeystz("", 60317), bau.rlpeystz("", 57612), bau.rlpeystz("", 59605), bau.rlpeystz("", 61726) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apc), global::Torsavex.Licensing.Service.apc.Parser, new[]{ bau.rlpeystz("", 57441), bau.rlpeystz("", 57676), bau.rlpeystz("", 59284), bau.rlpeystz("", 60362), bau.rlpeystz("", 62622), bau.rlpeystz("", 57376), bau.rlpeystz("", 63373) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(ape), global::Torsavex.Licensing.Service.ape.Parser, new[]{ bau.rlpeystz("", 57676), bau.rlpeystz("", 57612), bau.rlpeystz("", 59605), bau.rlpeystz("", 61726) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apg), global::Torsavex.Licensing.Service.apg.Parser, new[]{ bau.rlpeystz("", 57829), bau.rlpeystz("", 62622), bau.rlpeystz("", 57376) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(api), global::Torsavex.Licensing.Service.api.Parser, new[]{ bau.rlpeystz("", 57676), bau.rlpeystz("", 57612), bau.rlpeystz("", 59605), bau.rlpeystz("", 61726) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apk), global::Torsavex.Licensing.Service.apk.Parser, new[]{ bau.rlpeystz("", 58242), bau.rlpeystz("", 62622), bau.rlpeystz("", 57376), bau.rlpeystz("", 59284), bau.rlpeystz("", 60362) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apm), global::Torsavex.Licensing.Service.apm.Parser, new[]{ bau.rlpeystz("", 60317), bau.rlpeystz("", 57612), bau.rlpeystz("", 59605), bau.rlpeystz("", 61726) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apo), global::Torsavex.Licensing.Service.apo.Parser, new[]{ bau.rlpeystz("", 62085), bau.rlpeystz("", 57676), bau.rlpeystz("", 59284), bau.rlpeystz("", 62622), bau.rlpeystz("", 57376), bau.rlpeystz("", 63373) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apr), global::Torsavex.Licensing.Service.apr.Parser, new[]{ bau.rlpeystz("", 60317), bau.rlpeystz("", 57612), bau.rlpeystz("", 59605), bau.rlpeystz("", 61726) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apt), global::Torsavex.Licensing.Service.apt.Parser, new[]{ bau.rlpeystz("", 57829), bau.rlpeystz("", 62622), bau.rlpeystz("", 57376) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apv), global::Torsavex.Licensing.Service.apv.Parser, new[]{ bau.rlpeystz("", 60317), bau.rlpeystz("", 57612), bau.rlpeystz("", 59605), bau.rlpeystz("", 61726) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apx), global::Torsavex.Licensing.Service.apx.Parser, new[]{ bau.rlpeystz("", 62085), bau.rlpeystz("", 57676), bau.rlpeystz("", 59284), bau.rlpeystz("", 62622), bau.rlpeystz("", 57376), bau.rlpeystz("", 63373) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(apz), global::Torsavex.Licensing.Service.apz.Parser, new[]{ bau.rlpeystz("", 60317), bau.rlpeystz("", 57612), bau.rlpeystz("", 59605), bau.rlpeystz("", 61726) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(aqb), global::Torsavex.Licensing.Service.aqb.Parser, new[]{ bau.rlpeystz("", 58064), bau.rlpeystz("", 57829), bau.rlpeystz("", 57376), bau.rlpeystz("", 62622), bau.rlpeystz("", 61614), bau.rlpeystz("", 57597), bau.rlpeystz("", 59861), bau.rlpeystz("", 58154), bau.rlpeystz("", 58611) }, null, null, null, null),
                    new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(aqd), global::Torsavex.Licensing.Service.aqd.Parser, new[]{ bau.rlpeystz("", 59956), bau.rlpeystz("", 57829), bau.rlpeystz("", 57597), bau.rlpeystz("", 59605), bau.rlpeystz("", 59887), bau.rlpeystz("", 61726), bau.rlpeystz("", 57612), bau.rlpeystz("", 59861), bau.rlpeystz("", 58154), bau.rlpeystz("", 60384) }, null, null, null, null)
                }));
        }
        #endregion
    }
}
