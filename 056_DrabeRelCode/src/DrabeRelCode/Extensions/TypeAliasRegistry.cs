/*
 * Maps alias strings to type objects and builds type references with optional parameter sets,
 * using tables filled once in the static constructor. ResolveType normalizes an alias with
 * upnnar.fbjmvw and looks it up in typesByAlias. If the alias is not found, it returns a new
 * upnotm holding the normalized text. CreateReference then attaches parameters: types in
 * unparameterizedTypes get none, and for other types a normalized parameter alias selects an entry
 * of parametersByAlias or the shared default set. GetFullName turns a reference back into a name,
 * and builds names from the element type for upnpaa.nofeei and upnove.rnofre references.
 */
namespace DrabeRelCode.Extensions {
    
    
    /// <summary>
    /// Has only static state and static methods, so all callers share the same tables for the life
    /// of the process.
    /// </summary>
    internal sealed class TypeAliasRegistry {
        
        /// <summary>
        /// Parameter set that stands for no parameters: GetFullName returns the bare type name when
        /// a reference carries it, and CreateReference assigns the same upnotk.xqmtjc value when no
        /// parameter alias matches.
        /// </summary>
        private static readonly upnorr defaultParameters;
        
        /// <summary>
        /// Maps aliases to upnotm types and is read by ResolveType and GetAliases; several
        /// different aliases can map to the same target type.
        /// </summary>
        private static readonly System.Collections.IDictionary typesByAlias;
        
        /// <summary>
        /// Maps parameter aliases to upnorn parameter sets built by CreateParameters; only
        /// CreateReference reads it.
        /// </summary>
        private static readonly System.Collections.IDictionary parametersByAlias;
        
        /// <summary>
        /// Types for which CreateReference ignores the parameter alias and returns a reference
        /// without parameters.
        /// </summary>
        private static readonly upnncr unparameterizedTypes;
        
        /// <summary>
        /// The three collections are created before any Add because every registration below writes
        /// into them. The parameter sets are added last because each one wraps a upnovg reference
        /// built just before it.
        /// </summary>
        static TypeAliasRegistry() {
            defaultParameters = upnotk.xqmtjc;
            typesByAlias = upnnar.fbjmvs();
            parametersByAlias = upnnar.fbjmvs();
            unparameterizedTypes = new upnncq();
            // Each entry pairs an alias produced by upnrhr.qvqupl with a target type; ResolveType
            // finds an entry only when the normalized input equals one of these keys.
            typesByAlias.Add(upnrhr.qvqupl("êÌ­P ùøò;Ý\r\u0014", 61241), upnpaa.nofeea);
            typesByAlias.Add(upnrhr.qvqupl("S-90é7}\u0018¥ÈÎ5õ", 58990), upnpaa.nofeea);
            typesByAlias.Add(upnrhr.qvqupl("ï\u000bÆSó G¾¼@,", 58841), upnpaa.nofeec);
            typesByAlias.Add(upnrhr.qvqupl("õ\u000fÇD§\u008fÈª.Þ\u008c-", 61865), upnpaa.nofeec);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 62092), upnpaa.nofeed);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 61252), upnpaa.nofeed);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 60857), upnpaa.nofeed);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 60616), upnpaa.nofeed);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 63267), upnpaa.nofeem);
            typesByAlias.Add(upnrhr.qvqupl("ry`7\f\u007f+Ú{´ÔÒì", 58352), upnpaa.nofeem);
            typesByAlias.Add(upnrhr.qvqupl("ry`7\f\u007f+Ú{´ÔÒì", 61363), upnpaa.nofeem);
            typesByAlias.Add(upnrhr.qvqupl("ry`7\f\u007f+Ú{´ÔÒì", 60330), upnpaa.nofeem);
            typesByAlias.Add(upnrhr.qvqupl("ï\u0003Á¦¦¦Q\u001bÞi´Ì°.", 61575), upnpaa.nofeej);
            typesByAlias.Add(upnrhr.qvqupl("ï\u0003Á¦¦¦Q\u001bÞi´Ì°.", 59180), upnpaa.nofeej);
            typesByAlias.Add(upnrhr.qvqupl("ï\u0003Á¦¦¦Q\u001bÞi´Ì°.", 60950), upnpaa.nofeej);
            typesByAlias.Add(upnrhr.qvqupl("ï\u0003Á¦¦¦Q\u001bÞi´Ì°.", 58954), upnpaa.nofeej);
            typesByAlias.Add(upnrhr.qvqupl("ï\u0003Á¦¦¦Q\u001bÞi´Ì°.", 60698), upnpaa.nofeek);
            typesByAlias.Add(upnrhr.qvqupl("Ý\u0014ö.Ê\u0017À0/¶è+2", 62698), upnpaa.nofeek);
            typesByAlias.Add(upnrhr.qvqupl("Ý\u0014ö.Ê\u0017À0/¶è+2", 58923), upnpaa.nofeek);
            typesByAlias.Add(upnrhr.qvqupl("Ý\u0014ö.Ê\u0017À0/¶è+2", 61253), upnpaa.nofeek);
            typesByAlias.Add(upnrhr.qvqupl("ry`7\f\u007f+Ú{´ÔÒì", 63386), upnpaa.nofeel);
            typesByAlias.Add(upnrhr.qvqupl("êÌ­P ùøò;Ý\r\u0014", 61241), upnpaa.nofeel);
            typesByAlias.Add(upnrhr.qvqupl("êÌ­P ùøò;Ý\r\u0014", 59250), upnpaa.nofeel);
            typesByAlias.Add(upnrhr.qvqupl("êÌ­P ùøò;Ý\r\u0014", 61151), upnpaa.nofeel);
            typesByAlias.Add(upnrhr.qvqupl("ÿÀê M´ÿËÎÓì", 58338), upnpaa.nofeen);
            typesByAlias.Add(upnrhr.qvqupl("ÿÀê M´ÿËÎÓì", 58709), upnpaa.nofeen);
            typesByAlias.Add(upnrhr.qvqupl("ÿÀê M´ÿËÎÓì", 58348), upnpaa.nofeen);
            typesByAlias.Add(upnrhr.qvqupl("ÿÀê M´ÿËÎÓì", 59251), upnpaa.nofeen);
            typesByAlias.Add(upnrhr.qvqupl("ÿÀê M´ÿËÎÓì", 58684), upnpaa.nofeeo);
            typesByAlias.Add(upnrhr.qvqupl("Ö/ ä¶Ú¸¬ÿ¡ì@", 59090), upnpaa.nofeeo);
            typesByAlias.Add(upnrhr.qvqupl("Ö/ ä¶Ú¸¬ÿ¡ì@", 60844), upnpaa.nofeeo);
            typesByAlias.Add(upnrhr.qvqupl("Ö/ ä¶Ú¸¬ÿ¡ì@", 59578), upnpaa.nofeeo);
            // These aliases resolve to upnpbg types. Whether such a type also takes parameters is
            // decided only by unparameterizedTypes and parametersByAlias, not by this table.
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0005Ü:Ä±×sð\\²6", 59962), upnpbg.ijnnyj);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0005Ü:Ä±×sð\\²6", 61424), upnpbg.ijnnyk);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0005Ü:Ä±×sð\\²6", 61473), upnpbg.ijnnyl);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0005Ü:Ä±×sð\\²6", 60133), upnpbg.ijnnym);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0005Ü:Ä±×sð\\²6", 59239), upnpbg.ijnnyj);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\b¾\t[\"=¡^w", 58206), upnpbg.ijnnyk);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\b¾\t[\"=¡^w", 59529), upnpbg.ijnnyl);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\b¾\t[\"=¡^w", 58873), upnpbg.ijnnym);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\b¾\t[\"=¡^w", 60759), upnpaa.nofeei);
            // This alias call has the same arguments as the second parameter alias registered at
            // the end. So the same text can select this type in ResolveType and a parameter set in
            // CreateReference.
            typesByAlias.Add(upnrhr.qvqupl("\u0097×#6±\u0093éM¸Û.ð", 59847), upnpaa.nofeei);
            typesByAlias.Add(upnrhr.qvqupl("\u0097×#6±\u0093éM¸Û.ð", 60366), upnpaa.nofeei);
            typesByAlias.Add(upnrhr.qvqupl("\u0097×#6±\u0093éM¸Û.ð", 63531), upnpaa.nofeei);
            typesByAlias.Add(upnrhr.qvqupl("\u0097×#6±\u0093éM¸Û.ð", 60812), upnpaa.nofeei);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0019é7uÏú*¥\nÎü²â", 62680), upnoyx.duktwp);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0019é7uÏú*¥\nÎü²â", 58179), upnoyx.duktwp);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0019é7uÏú*¥\nÎü²â", 58238), upnoyx.duktwq);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0019é7uÏú*¥\nÎü²â", 61186), upnoyx.duktwq);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u000eù6p°Í ¼ç½\u0011\u0011", 61041), upnoyx.duktwr);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u000eù6p°Í ¼ç½\u0011\u0011", 59288), upnoyx.duktwr);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u000eù6p°Í ¼ç½\u0011\u0011", 57523), upnove.rnofso);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u000eù6p°Í ¼ç½\u0011\u0011", 60846), upnove.rnofso);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 61136), upnpbg.ijnnxx);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 59356), upnpbg.ijnnxy);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 62422), upnpbg.ijnnxz);
            typesByAlias.Add(upnrhr.qvqupl("*Å½2ìÿôö~Ñ\u0015×", 60038), upnpbg.ijnnya);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0012í\"9\u0086öZH3}\u001e\u001b", 58088), upnove.rnofra);
            typesByAlias.Add(upnrhr.qvqupl("\u001e\u0012í\"9\u0086öZH3}\u001e\u001b", 62496), upnove.rnofra);
            typesByAlias.Add(upnrhr.qvqupl("â\u0005êB»ñßY¸ß±'×", 63407), upnove.rnofrf);
            typesByAlias.Add(upnrhr.qvqupl("â\u0005êB»ñßY¸ß±'×", 60080), upnove.rnofrg);
            typesByAlias.Add(upnrhr.qvqupl("â\u0005êB»ñßY¸ß±'×", 58479), upnove.rnofrh);
            typesByAlias.Add(upnrhr.qvqupl("â\u0005êB»ñßY¸ß±'×", 59132), upnove.rnofri);
            typesByAlias.Add(upnrhr.qvqupl("î\u0006Ü\\¬u %ì¡Ê\u0018ð", 62902), upnpdv.qxyqzb);
            typesByAlias.Add(upnrhr.qvqupl("î\u0006Ü\\¬u %ì¡Ê\u0018ð", 57673), upnpdv.qxyqzb);
            typesByAlias.Add(upnrhr.qvqupl("ï\u001fÏWïéÀ\u008b½ ù\u0017", 61929), upnpdv.qxyqzc);
            typesByAlias.Add(upnrhr.qvqupl("ï\u001fÏWïéÀ\u008b½ ù\u0017", 62445), upnpdv.qxyqzc);
            typesByAlias.Add(upnrhr.qvqupl("ï\u001fÏWïéÀ\u008b½ ù\u0017", 60344), upnpdv.qxyqzc);
            // Every upnove and upnpdv target registered above is listed here, as are the four
            // upnpbg.ijnnxx to ijnnya targets. upnpak.fxsarb is also listed but has no alias in
            // typesByAlias.
            unparameterizedTypes.xqtakr(upnove.rnofra);
            unparameterizedTypes.xqtakr(upnove.rnofrf);
            unparameterizedTypes.xqtakr(upnove.rnofrg);
            unparameterizedTypes.xqtakr(upnove.rnofrh);
            unparameterizedTypes.xqtakr(upnove.rnofri);
            unparameterizedTypes.xqtakr(upnove.rnofso);
            unparameterizedTypes.xqtakr(upnpak.fxsarb);
            unparameterizedTypes.xqtakr(upnpbg.ijnnxx);
            unparameterizedTypes.xqtakr(upnpbg.ijnnxy);
            unparameterizedTypes.xqtakr(upnpbg.ijnnxz);
            unparameterizedTypes.xqtakr(upnpbg.ijnnya);
            unparameterizedTypes.xqtakr(upnpdv.qxyqzb);
            unparameterizedTypes.xqtakr(upnpdv.qxyqzc);
            // Each parameter set wraps a reference to an element type with the default parameters,
            // plus a size argument from upnrho.qvqupb; the five sets differ only in element type
            // and that argument.
            upnovg first = new upnovg(upnpak.fxsara, upnotk.xqmtjc);
            parametersByAlias.Add(upnrhr.qvqupl("\u0002É\u0011<Ï?ú!£R¦ÿ¿\r", 60759), CreateParameters(first, upnrho.qvqupb(41)));
            upnovg second = new upnovg(upnpbg.ijnnwj, upnotk.xqmtjc);
            parametersByAlias.Add(upnrhr.qvqupl("\u0097×#6±\u0093éM¸Û.ð", 59847), CreateParameters(second, upnrho.qvqupb(100)));
            upnovg third = new upnovg(upnpbg.ijnnwg, upnotk.xqmtjc);
            parametersByAlias.Add(upnrhr.qvqupl("ð\u0003\u000eØå\u0004§×\r½²\u001a", 60366), CreateParameters(third, upnrho.qvqupb(75)));
            upnovg fourth = new upnovg(upnpbg.ijnnwh, upnotk.xqmtjc);
            parametersByAlias.Add(upnrhr.qvqupl("\u0002É\u0011<Ï?ú!£R¦ÿ¿\r", 63531), CreateParameters(fourth, upnrho.qvqupb(34)));
            upnovg fifth = new upnovg(upnpbg.ijnnwi, upnotk.xqmtjc);
            parametersByAlias.Add(upnrhr.qvqupl("*Í*\u001c¾&ôióµôÀâ", 60812), CreateParameters(fifth, upnrho.qvqupb(50)));
        }
        
        /// <summary>
        /// Tests the type against a fixed list with Equals, in order, and the first match returns
        /// its fixed string; any other type falls back to its own ldhjpw. GetFullName uses it to
        /// name element types, so for example an element of upnpbg.ijnnwj yields the ijnnwj string
        /// here.
        /// </summary>
        private static string GetCanonicalName(upnotm type) {
            if (upnpaa.nofefh.Equals(type)) {
                return upnrhr.qvqupl("ùÅç8Ê\u0017À0/¶è+»¡", 60464);
            }
            if (upnpak.fxsara.Equals(type)) {
                return upnrhr.qvqupl("ÅW×KÿÇé9ÀÇ¥", 59038);
            }
            if (upnpbg.ijnnwj.Equals(type)) {
                return upnrhr.qvqupl("½gX3Í\u0010Ò\u0004#­Ï¯\n", 62125);
            }
            if (upnpbg.ijnnwg.Equals(type)) {
                return upnrhr.qvqupl("\u0091W_Hq*â\u001f±\u000f2ðò", 62509);
            }
            if (upnpbg.ijnnwh.Equals(type)) {
                return upnrhr.qvqupl("ùÅç;Ê\u0017À0/¶è+»¡", 61164);
            }
            if (upnpbg.ijnnwi.Equals(type)) {
                return upnrhr.qvqupl("§X^IÎ0£ 7}\u0018¥ÈÎ5õ", 61100);
            }
            if (upnpbg.ijnnwk.Equals(type)) {
                return upnrhr.qvqupl("Ü\\#Mù8Ï?ú!£R¦ÿ¿\r", 62050);
            }
            if (upnpbg.ijnnwl.Equals(type)) {
                return upnrhr.qvqupl("½.ª=Ï?ú!£R¦ÿ¿\r", 57921);
            }
            if (upnoyx.duktwm.Equals(type)) {
                return upnrhr.qvqupl("ÅW×JÿÇé9ÀÇ¥", 63296);
            }
            if (upnoyx.duktwl.Equals(type)) {
                return upnrhr.qvqupl("ÅW×TÿÇé9ÀÇ¥", 62735);
            }
            if (upnoyx.duktwn.Equals(type)) {
                return upnrhr.qvqupl("ØÁ<Ï?ú!£R¦ÿ¿\r", 59300);
            }
            if (upnpdv.qxyqyv.Equals(type)) {
                return upnrhr.qvqupl("ÿ÷òWêÇé9ÀÇ¥", 58257);
            }
            return type.ldhjpw;
        }
        
        /// <summary>
        /// Produces the display name of a reference. Only upnpaa.nofeei and upnove.rnofre
        /// references with non-default parameters get a name built from their element type; every
        /// other reference returns the plain ldhjpw of its type.
        /// </summary>
        internal static string GetFullName(upnovg reference) {
            upnorn parameters = reference.udfkrf;
            // A null parameter set and the default set both mean an unparameterized reference, so
            // the plain type name is enough.
            if (((parameters == null) 
                        || defaultParameters.Equals(parameters))) {
                return reference.udfkrd.ldhjpw;
            }
            if (reference.udfkrd.Equals(upnpaa.nofeei)) {
                // The name comes from the type of the svtcvm reference in the parameters converted
                // by upnpaf.qurilw. That name is passed through GetCanonicalName and followed by a
                // fixed suffix.
                return (GetCanonicalName(upnpaf.qurilw(parameters).svtcvm.udfkrd) + upnrhr.qvqupl("ù\u0003Á¦¦¦", 63656));
            }
            if (reference.udfkrd.Equals(upnove.rnofre)) {
                // Here the element type is read by index from the list returned by upnorw.dxkbsx;
                // an entry that is not a upnotm makes the cast throw.
                return (GetCanonicalName(((upnotm)(upnorw.dxkbsx(parameters)[upnrho.qvqupb(3)]))) + upnrhr.qvqupl("ù\u0003Á¦¦¦", 59660));
            }
            // Other parameterized types keep only their plain name and their parameters are not
            // shown.
            return reference.udfkrd.ldhjpw;
        }
        
        /// <summary>
        /// Combines the element reference, a upnpaa.nofeeg reference parameterized by that element,
        /// the size wrapped in upnotj, and a second upnotj built from upnrho.qvqupb.
        /// </summary>
        private static upnpaf CreateParameters(upnovg elementType, int size) {
            return new upnpaf(elementType, new upnovg(upnpaa.nofeeg, elementType), new upnotj(size), new upnotj(upnrho.qvqupb(2)));
        }
        
        /// <summary>
        /// Unknown aliases never fail; they yield a new upnotm holding the normalized text, so
        /// every input produces a type object.
        /// </summary>
        internal static upnotm ResolveType(string alias) {
            alias = upnnar.fbjmvw(alias);
            if (typesByAlias.Contains(alias)) {
                return ((upnotm)(typesByAlias[alias]));
            }
            return new upnotm(alias);
        }
        
        /// <summary>
        /// The parameter alias is normalized only after the unparameterized check, so for types in
        /// that set it is never looked at.
        /// </summary>
        internal static upnovg CreateReference(upnotm type, string parameterAlias) {
            if (unparameterizedTypes.xsavcb(type)) {
                return new upnovg(type);
            }
            parameterAlias = upnnar.fbjmvw(parameterAlias);
            if (parametersByAlias.Contains(parameterAlias)) {
                return new upnovg(type, ((upnorn)(parametersByAlias[parameterAlias])));
            }
            // When no parameter alias matches, the default set is used, which GetFullName treats
            // the same as no parameters.
            return new upnovg(type, upnotk.xqmtjc);
        }
        
        /// <summary>
        /// Returns only the keys of typesByAlias, wrapped in upnncp; parameter aliases are not
        /// included.
        /// </summary>
        internal static System.Collections.IEnumerable GetAliases() {
            return new upnncp(typesByAlias.Keys);
        }
    }
}
