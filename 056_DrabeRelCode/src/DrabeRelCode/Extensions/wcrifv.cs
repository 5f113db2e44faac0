/*
 * Keeps two static caches of wcrilk converters: one keyed by the type a converter handles, one
 * keyed by the converter's own runtime type. qcpghz uses them to turn a name, a type and a value
 * into a wcriiw. When the first lookup yields no converter, qcpghz checks the type for a wcrill
 * attribute and runs a state loop that ends with a converter taken from the implementation cache,
 * a new one built by wcrikb.xbocph, or none. It then records the outcome with RegisterConverter.
 * Every branch compares a wcrmye.sqfrgc result with zero, so the path taken depends on what that
 * call returns.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Has only static members, so both caches are shared by every caller in the process and live
    /// until the process ends.
    /// </summary>
    internal sealed class wcrifv
    {
        /// <summary>
        /// Values are typed object, so GetConverter casts each entry back to wcrilk. An entry may
        /// be null, because RegisterConverter writes the value before it looks at the converter.
        /// </summary>
        private static Dictionary<Type, object> convertersByType;
        /// <summary>
        /// Filled only by RegisterConverter, under the key converter.GetType(). Each converter
        /// stored here was also written under its handled type in convertersByType at registration
        /// time.
        /// </summary>
        private static Dictionary<Type, wcrilk> convertersByImplementation;

        /// <summary>
        /// Picks sqfrgc(3) when the cache exists and sqfrgc(2) when it is null, and reads the
        /// dictionary only when that result is zero. On that path the indexer throws
        /// KeyNotFoundException for a type never registered, and ArgumentNullException for a null
        /// type. On the other path it returns null without touching the cache.
        /// </summary>
        private static wcrilk GetConverter(Type type)
        {
            if ((convertersByType != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                return (wcrilk)convertersByType[type];
            }
            return null;
        }

        /// <summary>
        /// Tells a type registered with a null converter apart from one never registered, since
        /// ContainsKey is true for both a null and a non-null stored value. When the dictionary is
        /// not read, the answer is whether sqfrgc(3) is nonzero.
        /// </summary>
        private static bool HasConverter(Type type)
        {
            if ((convertersByType != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                return convertersByType.ContainsKey(type);
            }
            return wcrmye.sqfrgc(3) != 0;
        }

        /// <summary>
        /// Same pattern as GetConverter, but keyed by a converter's runtime type, and its value
        /// needs no cast. The indexer throws for a key that was never added. Within this class,
        /// only case 31 of qcpghz calls it.
        /// </summary>
        private static wcrilk GetConverterByImplementation(Type type)
        {
            if ((convertersByImplementation != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                return convertersByImplementation[type];
            }
            return null;
        }

        /// <summary>
        /// The arguments are swapped compared with the read methods: sqfrgc(2) is chosen when the
        /// dictionary exists and sqfrgc(3) when it is null. A zero result creates a new dictionary,
        /// which replaces any existing one.
        /// </summary>
        private static void RegisterConverter(Type type, wcrilk converter)
        {
            if ((convertersByType != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0)
            {
                convertersByType = new Dictionary<Type, object>();
            }
            // Indexer assignment, so registering the same type again overwrites the old entry
            // instead of throwing as Add would.
            convertersByType[type] = converter;

            // A nonzero result returns here, leaving the implementation cache unchanged.
            // Otherwise, the GetType call below needs a non-null converter.
            if ((converter != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) != 0)
            {
                return;
            }

            if ((convertersByImplementation != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0)
            {
                convertersByImplementation = new Dictionary<Type, wcrilk>();
            }
            // Keyed by the concrete converter class, so two handled types served by instances of
            // one class keep only the later instance here.
            convertersByImplementation[converter.GetType()] = converter;
        }

        /// <summary>
        /// Resolves a converter for type, caching it the first time, then asks it for a wcriiw
        /// built from name, type and value. It returns null when the final check does not pass or
        /// no converter is available.
        /// </summary>
        public static wcriiw qcpghz(string name, wcrigg kind, Type type, object value)
        {
            // Depending on the branch GetConverter takes, this either reads the cache, and can
            // throw for an unregistered type, or yields null.
            wcrilk converter = GetConverter(type);
            if ((converter != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0)
            {
                // Only reached when the first lookup's check selects the fallback, so a type
                // already cached with a null converter can be told apart from an unknown one.
                bool registered = HasConverter(type);
                if ((registered ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0)
                {
                    // Looks up a wcrill attribute on type through wcrikb.xbocpj, passing a flag
                    // derived from sqfrgc(3). The cast throws InvalidCastException if something
                    // other than a wcrill comes back.
                    wcrill attribute = (wcrill)wcrikb.xbocpj(type, typeof(wcrill), wcrmye.sqfrgc(3) != 0);
                    if ((attribute != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
                    {
                        // step names the next case to run, starting at 28. stateA to stateF are
                        // scratch values that are either XORed with sqfrgc results or replaced by
                        // calls to other classes. The loop stops only in case 34.
                        int step = 28;
                        int stateA = 0;
                        int stateB = 0;
                        int stateC = 0;
                        int stateD = 0;
                        int stateE = 0;
                        int stateF = 0;
                        // Case 34 builds a fresh converter only when this is zero. Case 30 sets it
                        // from sqfrgc(3) and case 32 from sqfrgc(2).
                        int createFlag = 0;
                        bool resolving = true;
                        while (resolving)
                        {
                            switch (step)
                            {
                                case 11:
                                    stateA ^= wcrmye.sqfrgc(266);
                                    step = 25;
                                    break;
                                case 12:
                                    stateB ^= wcrmye.sqfrgc(260);
                                    step = 24;
                                    break;
                                case 13:
                                    stateC ^= wcrmye.sqfrgc(267);
                                    step = 20;
                                    break;
                                case 14:
                                    stateD ^= wcrmye.sqfrgc(2505);
                                    step = 19;
                                    break;
                                case 15:
                                    stateE ^= wcrmye.sqfrgc(2507);
                                    step = 18;
                                    break;
                                case 16:
                                    stateF ^= wcrmye.sqfrgc(2501);
                                    step = 17;
                                    break;
                                // Routes on stateF, and for one value also on stateE. An unmatched
                                // stateE resets stateF to -1 and loops back through case 16's XOR.
                                case 17:
                                    switch (stateF)
                                    {
                                        case -155:
                                            switch (stateE)
                                            {
                                                case -145:
                                                    step = 20;
                                                    break;
                                                case -144:
                                                    step = 21;
                                                    break;
                                                case -143:
                                                    step = 22;
                                                    break;
                                                case -142:
                                                    step = 23;
                                                    break;
                                                default:
                                                    stateF = -1;
                                                    step = 16;
                                                    break;
                                            }
                                            break;
                                        case -154:
                                            step = 19;
                                            break;
                                        case -153:
                                            stateF = -2;
                                            step = 16;
                                            break;
                                        case -152:
                                            step = 15;
                                            break;
                                        default:
                                            step = 18;
                                            break;
                                    }
                                    break;
                                case 18:
                                    stateF = wcrjnk.lfyylj(104);
                                    step = 16;
                                    break;
                                case 19:
                                    stateE = wcrhxi.nyjgxp(114);
                                    stateF = -15;
                                    step = 16;
                                    break;
                                case 20:
                                    stateD = wcrmye.sqfrgc(9);
                                    stateE = -18;
                                    step = 15;
                                    break;
                                case 21:
                                    // Routes on stateD. Value 153 adds sqfrgc(135) to stateC and
                                    // maps offsets 0 to 2 onto steps 25 to 27.
                                    switch (stateD)
                                    {
                                        case 151:
                                            step = 24;
                                            break;
                                        case 152:
                                            stateD = wcrmye.sqfrgc(20);
                                            step = 14;
                                            break;
                                        case 153:
                                            switch (stateC + wcrmye.sqfrgc(135))
                                            {
                                                case 0:
                                                    step = 25;
                                                    break;
                                                case 1:
                                                    step = 26;
                                                    break;
                                                case 2:
                                                    step = 27;
                                                    break;
                                                default:
                                                    stateD = 12;
                                                    step = 14;
                                                    break;
                                            }
                                            break;
                                        case 154:
                                            step = 13;
                                            break;
                                        default:
                                            stateE = wcrmgg.ysckcj.tehujm(139);
                                            step = 15;
                                            break;
                                    }
                                    break;
                                case 22:
                                    stateE = -19;
                                    step = 15;
                                    break;
                                case 23:
                                    step = 14;
                                    break;
                                case 24:
                                    stateC = wcriho.dnjwvp(wcrmye.sqfrgc(153));
                                    stateD = 1;
                                    step = 14;
                                    break;
                                case 25:
                                    stateB = wcriho.dnjwvp(wcrmye.sqfrgc(216));
                                    stateC = wcrmye.sqfrgc(189);
                                    step = 13;
                                    break;
                                case 26:
                                    // The nested switch sends offsets 0 to 3 of stateA minus
                                    // sqfrgc(263) to cases 29 to 32. Those are the only cases that
                                    // inspect the attribute, read the implementation cache, or set
                                    // createFlag.
                                    switch (stateB + wcrmye.sqfrgc(267))
                                    {
                                        case 0:
                                            step = 28;
                                            break;
                                        case 1:
                                            switch (stateA - wcrmye.sqfrgc(263))
                                            {
                                                case 0:
                                                    step = 29;
                                                    break;
                                                case 1:
                                                    step = 30;
                                                    break;
                                                case 2:
                                                    step = 31;
                                                    break;
                                                case 3:
                                                    step = 32;
                                                    break;
                                                default:
                                                    stateB = wcrmye.sqfrgc(147);
                                                    step = 12;
                                                    break;
                                            }
                                            break;
                                        case 2:
                                            step = 11;
                                            break;
                                        default:
                                            stateC = wcrmye.sqfrgc(204);
                                            step = 13;
                                            break;
                                    }
                                    break;
                                case 27:
                                    step = 12;
                                    break;
                                case 28:
                                    stateA = wcrijb.xwjvdu(wcrmye.sqfrgc(104));
                                    stateB = wcrmye.sqfrgc(178);
                                    step = 12;
                                    break;
                                case 29:
                                    // The value is discarded, but reading it still runs the iimeyf
                                    // getter on the attribute.
                                    _ = attribute.iimeyf;
                                    stateA = wcrmye.sqfrgc(3);
                                    step = 11;
                                    break;
                                case 30:
                                    // With no converter yet, it takes createFlag from sqfrgc(3)
                                    // and jumps to case 34. Otherwise it recomputes stateA and
                                    // goes back to case 11.
                                    if (converter == null)
                                    {
                                        createFlag = wcrmye.sqfrgc(3);
                                        step = 34;
                                    }
                                    else
                                    {
                                        stateA = wcrijb.xwjvdu(wcrmye.sqfrgc(106));
                                        step = 11;
                                    }
                                    break;
                                case 31:
                                    // Uses the handled type itself as the key into the
                                    // implementation cache, which is keyed by converter runtime
                                    // types. A missing key can throw inside
                                    // GetConverterByImplementation.
                                    converter = GetConverterByImplementation(type);
                                    stateA = wcrmye.sqfrgc(20);
                                    step = 11;
                                    break;
                                case 32:
                                    createFlag = wcrmye.sqfrgc(2);
                                    step = 34;
                                    break;
                                case 34:
                                    if (createFlag == 0)
                                    {
                                        // Builds the converter from the handled type through
                                        // wcrikb.xbocph and casts the result, which throws if the
                                        // returned object is not a wcrilk.
                                        converter = (wcrilk)wcrikb.xbocph(type);
                                    }
                                    // Setting this flag in case 34 is the loop's only exit. Any
                                    // step value without a matching case would keep the loop
                                    // running.
                                    resolving = false;
                                    break;
                            }
                        }
                    }
                    // Runs whether or not the attribute or the state loop produced a converter, so
                    // type can be stored with a null value. Later lookups can then see it as
                    // registered without resolving it again.
                    RegisterConverter(type, converter);
                }
            }

            // Stays null unless the check below selects the call. udogkj receives name, type and
            // value.
            wcriiw result = null;
            if ((converter != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                result = converter.udogkj(name, type, value);
            }
            return result;
        }
    }
}
