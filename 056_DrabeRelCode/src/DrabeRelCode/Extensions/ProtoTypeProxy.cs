/*
 * Builds three static lookup tables once in the static constructor: names to type values, names to
 * prototype objects, and a set of types that need no name lookup. ResolveType normalizes a name
 * with shydez.pthsgj and returns the matching shared type, or a new type made from the name.
 * ToPrototype turns a type into a shyezo and chooses its parent from the known-type set or the
 * prototype table. GetPrototypeName and GetTypeName produce display names from a prototype's type
 * and parent. The tables are only written in the static constructor, which C# runs before any
 * member is used.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal sealed class ProtoTypeProxy
    {
        /// <summary>
        /// GetPrototypeName treats a parent equal to this value the same as a null parent;
        /// ToPrototype and the constructor pass the same shyexs.leecwj as the "no real parent"
        /// value.
        /// </summary>
        private static readonly shyevz Undefined = shyexs.leecwj;

        /// <summary>
        /// Many-to-one map from names to type values, since several keys share each value;
        /// ResolveType reads it and EnumerateTypeNames exposes its keys.
        /// </summary>
        private static readonly IDictionary TypesByName;

        /// <summary>
        /// Its five keys are built from the same dpdmfv arguments as the five TypesByName entries
        /// that map to shyfei.ghgujh, and each value is a shyfen made by CreatePrototype.
        /// </summary>
        private static readonly IDictionary PrototypesByName;

        /// <summary>
        /// Types for which ToPrototype ignores the name and builds a prototype from the type alone;
        /// filled with wajaal here and tested with wajaao.
        /// </summary>
        private static readonly shydgz KnownTypes;

        static ProtoTypeProxy()
        {
            TypesByName = shydez.pthsgf();
            PrototypesByName = shydez.pthsgf();
            KnownTypes = new shydgy();
            // Each entry pairs a name key with its type value; consecutive groups of keys share
            // one value.
            TypesByName.Add(shyhme.dpdmfv("", 60188), shyfei.ghguiz);
            TypesByName.Add(shyhme.dpdmfv("", 59590), shyfei.ghguiz);
            TypesByName.Add(shyhme.dpdmfv("", 60264), shyfei.ghgujb);
            TypesByName.Add(shyhme.dpdmfv("", 57661), shyfei.ghgujb);
            TypesByName.Add(shyhme.dpdmfv("", 59777), shyfei.ghgujc);
            TypesByName.Add(shyhme.dpdmfv("", 59762), shyfei.ghgujc);
            TypesByName.Add(shyhme.dpdmfv("", 58129), shyfei.ghgujc);
            TypesByName.Add(shyhme.dpdmfv("", 61273), shyfei.ghgujc);
            TypesByName.Add(shyhme.dpdmfv("", 58210), shyfei.ghgujl);
            TypesByName.Add(shyhme.dpdmfv("", 61527), shyfei.ghgujl);
            TypesByName.Add(shyhme.dpdmfv("", 59291), shyfei.ghgujl);
            TypesByName.Add(shyhme.dpdmfv("", 57771), shyfei.ghgujl);
            TypesByName.Add(shyhme.dpdmfv("", 59369), shyfei.ghguji);
            TypesByName.Add(shyhme.dpdmfv("", 62231), shyfei.ghguji);
            TypesByName.Add(shyhme.dpdmfv("", 63577), shyfei.ghguji);
            TypesByName.Add(shyhme.dpdmfv("", 62506), shyfei.ghguji);
            TypesByName.Add(shyhme.dpdmfv("", 58683), shyfei.ghgujj);
            TypesByName.Add(shyhme.dpdmfv("", 59385), shyfei.ghgujj);
            TypesByName.Add(shyhme.dpdmfv("", 58370), shyfei.ghgujj);
            TypesByName.Add(shyhme.dpdmfv("", 60898), shyfei.ghgujj);
            TypesByName.Add(shyhme.dpdmfv("", 58940), shyfei.ghgujk);
            TypesByName.Add(shyhme.dpdmfv("", 60898), shyfei.ghgujk);
            TypesByName.Add(shyhme.dpdmfv("", 62030), shyfei.ghgujk);
            TypesByName.Add(shyhme.dpdmfv("", 62286), shyfei.ghgujk);
            TypesByName.Add(shyhme.dpdmfv("", 61982), shyfei.ghgujm);
            TypesByName.Add(shyhme.dpdmfv("", 59284), shyfei.ghgujm);
            TypesByName.Add(shyhme.dpdmfv("", 59490), shyfei.ghgujm);
            TypesByName.Add(shyhme.dpdmfv("", 60269), shyfei.ghgujm);
            TypesByName.Add(shyhme.dpdmfv("", 63273), shyfei.ghgujn);
            TypesByName.Add(shyhme.dpdmfv("", 61604), shyfei.ghgujn);
            TypesByName.Add(shyhme.dpdmfv("", 60706), shyfei.ghgujn);
            TypesByName.Add(shyhme.dpdmfv("", 58758), shyfei.ghgujn);
            TypesByName.Add(shyhme.dpdmfv("", 62137), shyffo.bdhodr);
            TypesByName.Add(shyhme.dpdmfv("", 59757), shyffo.bdhods);
            TypesByName.Add(shyhme.dpdmfv("", 59781), shyffo.bdhodt);
            TypesByName.Add(shyhme.dpdmfv("", 61342), shyffo.bdhodu);
            TypesByName.Add(shyhme.dpdmfv("", 59018), shyffo.bdhodr);
            TypesByName.Add(shyhme.dpdmfv("", 60652), shyffo.bdhods);
            TypesByName.Add(shyhme.dpdmfv("", 61516), shyffo.bdhodt);
            TypesByName.Add(shyhme.dpdmfv("", 58833), shyffo.bdhodu);
            TypesByName.Add(shyhme.dpdmfv("", 59466), shyfei.ghgujh);
            TypesByName.Add(shyhme.dpdmfv("", 59108), shyfei.ghgujh);
            TypesByName.Add(shyhme.dpdmfv("", 62693), shyfei.ghgujh);
            TypesByName.Add(shyhme.dpdmfv("", 61972), shyfei.ghgujh);
            TypesByName.Add(shyhme.dpdmfv("", 63466), shyfei.ghgujh);
            TypesByName.Add(shyhme.dpdmfv("", 57742), shyfdf.nmoyet);
            TypesByName.Add(shyhme.dpdmfv("", 58337), shyfdf.nmoyet);
            TypesByName.Add(shyhme.dpdmfv("", 57840), shyfdf.nmoyeu);
            TypesByName.Add(shyhme.dpdmfv("", 63085), shyfdf.nmoyeu);
            TypesByName.Add(shyhme.dpdmfv("", 59234), shyfdf.nmoyev);
            TypesByName.Add(shyhme.dpdmfv("", 61134), shyfdf.nmoyev);
            TypesByName.Add(shyhme.dpdmfv("", 59523), shyezm.hwgqqn);
            TypesByName.Add(shyhme.dpdmfv("", 60195), shyezm.hwgqqn);
            TypesByName.Add(shyhme.dpdmfv("", 57873), shyffo.bdhodf);
            TypesByName.Add(shyhme.dpdmfv("", 62049), shyffo.bdhodg);
            TypesByName.Add(shyhme.dpdmfv("", 58106), shyffo.bdhodh);
            TypesByName.Add(shyhme.dpdmfv("", 60430), shyffo.bdhodi);
            TypesByName.Add(shyhme.dpdmfv("", 57647), shyezm.hwgqoz);
            TypesByName.Add(shyhme.dpdmfv("", 62621), shyezm.hwgqoz);
            TypesByName.Add(shyhme.dpdmfv("", 61159), shyezm.hwgqpe);
            TypesByName.Add(shyhme.dpdmfv("", 60617), shyezm.hwgqpf);
            TypesByName.Add(shyhme.dpdmfv("", 59157), shyezm.hwgqpg);
            TypesByName.Add(shyhme.dpdmfv("", 61385), shyezm.hwgqph);
            TypesByName.Add(shyhme.dpdmfv("", 59439), shyfid.ckdtxg);
            TypesByName.Add(shyhme.dpdmfv("", 61774), shyfid.ckdtxg);
            TypesByName.Add(shyhme.dpdmfv("", 58172), shyfid.ckdtxh);
            TypesByName.Add(shyhme.dpdmfv("", 57566), shyfid.ckdtxh);
            TypesByName.Add(shyhme.dpdmfv("", 59611), shyfid.ckdtxh);
            // Six of these types also appear as TypesByName values, while shyfes.nfqswe is added
            // only here.
            KnownTypes.wajaal(shyezm.hwgqoz);
            KnownTypes.wajaal(shyezm.hwgqpe);
            KnownTypes.wajaal(shyezm.hwgqpf);
            KnownTypes.wajaal(shyezm.hwgqpg);
            KnownTypes.wajaal(shyezm.hwgqph);
            KnownTypes.wajaal(shyezm.hwgqqn);
            KnownTypes.wajaal(shyfes.nfqswe);
            KnownTypes.wajaal(shyffo.bdhodf);
            KnownTypes.wajaal(shyffo.bdhodg);
            KnownTypes.wajaal(shyffo.bdhodh);
            KnownTypes.wajaal(shyffo.bdhodi);
            KnownTypes.wajaal(shyfid.ckdtxg);
            KnownTypes.wajaal(shyfid.ckdtxh);
            // Each prototype pairs a base type with the Undefined parent, is wrapped by
            // CreatePrototype with its own code, and is stored under a name that ToPrototype later
            // looks up.
            var firstPrototype = new shyezo(shyfes.nfqswd, shyexs.leecwj);
            PrototypesByName.Add(shyhme.dpdmfv("", 59466), CreatePrototype(firstPrototype, shyhmb.dpdmfl(41)));
            var secondPrototype = new shyezo(shyffo.bdhobr, shyexs.leecwj);
            PrototypesByName.Add(shyhme.dpdmfv("", 59108), CreatePrototype(secondPrototype, shyhmb.dpdmfl(101)));
            var thirdPrototype = new shyezo(shyffo.bdhobo, shyexs.leecwj);
            PrototypesByName.Add(shyhme.dpdmfv("", 62693), CreatePrototype(thirdPrototype, shyhmb.dpdmfl(75)));
            var fourthPrototype = new shyezo(shyffo.bdhobp, shyexs.leecwj);
            PrototypesByName.Add(shyhme.dpdmfv("", 61972), CreatePrototype(fourthPrototype, shyhmb.dpdmfl(34)));
            var fifthPrototype = new shyezo(shyffo.bdhobq, shyexs.leecwj);
            PrototypesByName.Add(shyhme.dpdmfv("", 63466), CreatePrototype(fifthPrototype, shyhmb.dpdmfl(50)));
        }

        /// <summary>
        /// Checks a fixed list of types in order and returns the first matching display name; most
        /// of them give "Number", for example shyffo.bdhobo and shyfdf.nmoyeq, while shyfdf.nmoyer
        /// gives "Unknown".
        /// </summary>
        private static string GetTypeName(shyexu type)
        {
            const string DateName = "Date";

            const string FunctionName = "Function";

            const string NullName = "Null";

            const string NumberName = "Number";

            const string UnknownName = "Unknown";

            if (shyfei.ghgukg.Equals(type))
            {
                return DateName;
            }

            if (shyfes.nfqswd.Equals(type))
            {
                return NumberName;
            }

            if (shyffo.bdhobr.Equals(type))
            {
                return FunctionName;
            }

            if (shyffo.bdhobo.Equals(type))
            {
                return NumberName;
            }

            if (shyffo.bdhobp.Equals(type))
            {
                return NumberName;
            }

            if (shyffo.bdhobq.Equals(type))
            {
                return NumberName;
            }

            if (shyffo.bdhobs.Equals(type))
            {
                return NumberName;
            }

            if (shyffo.bdhobt.Equals(type))
            {
                return NumberName;
            }

            if (shyfdf.nmoyeq.Equals(type))
            {
                return NumberName;
            }

            if (shyfdf.nmoyep.Equals(type))
            {
                return NumberName;
            }

            if (shyfdf.nmoyer.Equals(type))
            {
                return UnknownName;
            }

            if (shyfid.ckdtxa.Equals(type))
            {
                return NullName;
            }

            // Any type not in the list keeps its own name, so the list only needs the types whose
            // shown name must differ.
            return type.wcyvao;
        }

        /// <summary>
        /// Only a parent that is neither null nor Undefined can change the result, and only for
        /// prototypes whose type is shyfei.ghgujh or shyezm.hwgqpd; every other case returns the
        /// prototype's own type name.
        /// </summary>
        internal static string GetPrototypeName(shyezo protoType)
        {
            var parent = protoType.hmtdyj;
            if (parent != null && !Undefined.Equals(parent))
            {
                if (protoType.hmtdyh.Equals(shyfei.ghgujh))
                {
                    // The parent is taken as a shyfen, and the name comes from the type of its
                    // sjoxtn prototype followed by a fixed suffix.
                    return GetTypeName(shyfen.rayuis(parent).sjoxtn.hmtdyh) + shyhme.dpdmfv("", 60823);
                }

                if (protoType.hmtdyh.Equals(shyezm.hwgqpd))
                {
                    // The parent is read through shyewe.glhovk and the element at index dpdmfl(3)
                    // must be a shyexu; the cast throws InvalidCastException otherwise, and "()"
                    // is appended to its name.
                    return GetTypeName((shyexu)shyewe.glhovk(parent)[shyhmb.dpdmfl(3)]) + "()";
                }
            }

            return protoType.hmtdyh.wcyvao;
        }

        /// <summary>
        /// Wraps the prototype with a second shyezo of type shyfei.ghgujf whose parent is that
        /// prototype, plus the given code and a second shyexr built from dpdmfl(2).
        /// </summary>
        private static shyfen CreatePrototype(shyezo protoType, int code)
        {
            return new shyfen(
                protoType, new shyezo(shyfei.ghgujf, protoType), new shyexr(code), new shyexr(shyhmb.dpdmfl(2)));
        }

        internal static shyexu ResolveType(string name)
        {
            // ToPrototype applies the same normalization, so both methods match table keys the
            // same way.
            name = shydez.pthsgj(name);
            if (TypesByName.Contains(name))
            {
                return (shyexu)TypesByName[name];
            }

            // An unknown name yields a new shyexu on each call rather than a shared table value,
            // so whether two such results compare equal depends on shyexu.Equals.
            return new shyexu(name);
        }

        internal static shyezo ToPrototype(shyexu type, string name)
        {
            // This test runs before the name lookup, so for a known type the name is never
            // normalized or used.
            if (KnownTypes.wajaao(type))
            {
                return new shyezo(type);
            }

            name = shydez.pthsgj(name);
            if (PrototypesByName.Contains(name))
            {
                // A name found in the table gives the stored shyfen, cast to shyevv, as the parent
                // of the new prototype.
                return new shyezo(type, (shyevv)PrototypesByName[name]);
            }

            // The fallback parent is the same value as Undefined, so GetPrototypeName later
            // returns this prototype's own type name.
            return new shyezo(type, shyexs.leecwj);
        }

        internal static IEnumerable EnumerateTypeNames()
        {
            // Wraps the table's Keys, one per name and not one per distinct type, since several
            // names share a type.
            return new shydgx(TypesByName.Keys);
        }
    }
}
