/*
 * Builds a tree of wcrktv message values in which each entry joins a parent entry's text with the
 * result of wcrmyh.sqfrgm called on the entry's own name and a number. ErrorPrefix is the root.
 * ErrorText1 to ErrorText3 and ErrorGroupA, B and C extend it, and the numbered A, B and D entries
 * extend their group. ErrorGroupD hangs below ErrorGroupCNested rather than below the prefix. All
 * values are static readonly fields set once, in declaration order, when the type is first
 * initialized, so each parent must be declared above its children.
 */
using System.Resources;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///     An index of all const assigned values available for this plugin.
    /// </summary>
    internal sealed class ErrorMessages
    {
        /// <summary>
        /// Root of every chain below, and the only entry built from sqfrgm alone with no parent
        /// text in front.
        /// </summary>
        public static readonly wcrktv ErrorPrefix = new wcrktv(    wcrmyh.sqfrgm(nameof(ErrorPrefix), 61204));

        /// <summary>
        /// Static initializers run top to bottom, so ErrorPrefix is already set here; moving this
        /// field above ErrorPrefix would make the concatenation read that field's default value
        /// instead.
        /// </summary>
        public static readonly wcrktv ErrorText1 = new wcrktv(    ErrorPrefix                             + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorText1), 62281));

        public static readonly wcrktv ErrorText2 = new wcrktv(    ErrorPrefix                             + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorText2), 63247));

        public static readonly wcrktv ErrorText3 = new wcrktv(    ErrorPrefix                                  + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorText3), 63516));

        /// <summary>
        /// Parent of ErrorGroupA1 to ErrorGroupA3, so its text follows the ErrorPrefix text at the
        /// start of theirs.
        /// </summary>
        public static readonly wcrktv ErrorGroupA = new wcrktv(    ErrorPrefix                         + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupA), 58730));

        /// <summary>
        /// The number 62466 is also passed for ErrorGroupB2 and ErrorGroupD2; each is a separate
        /// call, so changing it here leaves those two untouched.
        /// </summary>
        public static readonly wcrktv ErrorGroupA1 = new wcrktv(    ErrorGroupA                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupA1), 62466));
        public static readonly wcrktv ErrorGroupA2 = new wcrktv(    ErrorGroupA                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupA2), 58984));

        public static readonly wcrktv ErrorGroupA3 = new wcrktv(    ErrorGroupA                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupA3), 59316));

        /// <summary>
        /// Parent of ErrorGroupB1 and ErrorGroupB2 only.
        /// </summary>
        public static readonly wcrktv ErrorGroupB = new wcrktv(    ErrorPrefix                                   + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupB), 58777));

        public static readonly wcrktv ErrorGroupB1 = new wcrktv(    ErrorGroupB                                   + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupB1), 57820));
        public static readonly wcrktv ErrorGroupB2 = new wcrktv(    ErrorGroupB                                   + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupB2), 62466));

        public static readonly wcrktv ErrorGroupC = new wcrktv(    ErrorPrefix                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupC), 61584));
        /// <summary>
        /// Unlike every other entry, the key is the name with "Too" appended, so sqfrgm receives
        /// "ErrorGroupCNestedToo"; renaming the field changes this key with it.
        /// </summary>
        public static readonly wcrktv ErrorGroupCNested = new wcrktv(    ErrorGroupC                              + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupCNested) + "Too", 57820));

        /// <summary>
        /// Extends ErrorGroupCNested, so each D entry carries the ErrorPrefix, ErrorGroupC,
        /// ErrorGroupCNested and ErrorGroupD texts, in that order, before its own part.
        /// </summary>
        public static readonly wcrktv ErrorGroupD = new wcrktv(    ErrorGroupCNested                                           + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD), 57820));

        /// <summary>
        /// 57820 is passed here and also for ErrorGroupD, ErrorGroupCNested and ErrorGroupB1; only
        /// the name argument and the parent tell their inputs apart.
        /// </summary>
        public static readonly wcrktv ErrorGroupD1 = new wcrktv(    ErrorGroupD                                                       + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD1), 57820));

        public static readonly wcrktv ErrorGroupD2 = new wcrktv(    ErrorGroupD
                                                                            + wcrmyh.sqfrgm(nameof(ErrorGroupD2), 62466));
        public static readonly wcrktv ErrorGroupD3 = new wcrktv(    ErrorGroupD
                                                                            + wcrmyh.sqfrgm(nameof(ErrorGroupD3), 58984));

        public static readonly wcrktv ErrorGroupD4 = new wcrktv(    ErrorGroupD                                     + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD4), 59316));
        public static readonly wcrktv ErrorGroupD5 = new wcrktv(    ErrorGroupD                                     + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD5), 58690));
        public static readonly wcrktv ErrorGroupD6 = new wcrktv(    ErrorGroupD                                     + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD6), 59922));
        public static readonly wcrktv ErrorGroupD7 = new wcrktv(    ErrorGroupD                                     + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD7), 62943));
        public static readonly wcrktv ErrorGroupD8 = new wcrktv(    ErrorGroupD                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD8), 62709));
        public static readonly wcrktv ErrorGroupD9 = new wcrktv(    ErrorGroupD                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD9), 61585));

        /// <summary>
        /// ErrorGroupD1 to ErrorGroupD14 all share ErrorGroupD as parent; a new D entry must be
        /// declared after ErrorGroupD and pass its own nameof.
        /// </summary>
        public static readonly wcrktv ErrorGroupD10 = new wcrktv(    ErrorGroupD                                     + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD10), 61354));
        public static readonly wcrktv ErrorGroupD11 = new wcrktv(    ErrorGroupD                                     + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD11), 60761));

        public static readonly wcrktv ErrorGroupD12 = new wcrktv(    ErrorGroupD                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD12), 61208));
        public static readonly wcrktv ErrorGroupD13 = new wcrktv(    ErrorGroupD                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD13), 57719));
        public static readonly wcrktv ErrorGroupD14 = new wcrktv(    ErrorGroupD                                    + 
                                                                            wcrmyh.sqfrgm(nameof(ErrorGroupD14), 60887));

        /// <summary>
        /// With sealed, this private constructor keeps the class from being instantiated or
        /// extended, so callers reach only the static fields.
        /// </summary>
        private ErrorMessages()
        {
        }
    }
}
