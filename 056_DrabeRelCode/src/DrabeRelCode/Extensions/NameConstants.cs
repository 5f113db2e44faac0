/*
 * Exposes twenty-six shared, read-only wcrktv values, Name01 through Name26, each built exactly
 * once by passing the result of wcrmyh.sqfrgm to the wcrktv constructor. All of them are set
 * together in the static constructor, so the first access to any one of these fields initialises
 * the whole set, and callers read these shared instances rather than creating their own.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Being abstract with only static members, the class cannot be instantiated and is reached
    /// only through its fields.
    /// </summary>
    internal abstract class NameConstants
    {
        /// <summary>
        /// Each field is static readonly, so it can be assigned only in the static constructor
        /// below and cannot be replaced afterwards.
        /// </summary>
        public static readonly wcrktv Name01;

        public static readonly wcrktv Name02;

        public static readonly wcrktv Name03;

        public static readonly wcrktv Name04;

        public static readonly wcrktv Name05;

        public static readonly wcrktv Name06;

        public static readonly wcrktv Name07;

        public static readonly wcrktv Name08;

        public static readonly wcrktv Name09;

        public static readonly wcrktv Name10;

        public static readonly wcrktv Name11;

        public static readonly wcrktv Name12;

        public static readonly wcrktv Name13;

        public static readonly wcrktv Name14;

        public static readonly wcrktv Name15;

        public static readonly wcrktv Name16;

        public static readonly wcrktv Name17;

        public static readonly wcrktv Name18;

        public static readonly wcrktv Name19;

        public static readonly wcrktv Name20;

        public static readonly wcrktv Name21;

        public static readonly wcrktv Name22;

        public static readonly wcrktv Name23;

        public static readonly wcrktv Name24;

        public static readonly wcrktv Name25;

        public static readonly wcrktv Name26;

        /// <summary>
        /// The runtime runs this once per application domain, before the first field access, and
        /// blocks other threads until it finishes; if any call here throws, later uses of the type
        /// fail with TypeInitializationException.
        /// </summary>
        static NameConstants()
        {
            // Each field gets its own call with its own integer argument, and the fields are
            // assigned in the order they are declared.
            Name01 = new wcrktv( wcrmyh.sqfrgm( "", 58467 ) );
            Name02 = new wcrktv( wcrmyh.sqfrgm( "", 59466 ) );
            Name03 = new wcrktv( wcrmyh.sqfrgm( "", 62456 ) );
            Name04 = new wcrktv( wcrmyh.sqfrgm( "", 62732 ) );
            Name05 = new wcrktv( wcrmyh.sqfrgm( "", 63304 ) );
            Name06 = new wcrktv( wcrmyh.sqfrgm( "", 58506 ) );
            Name07 = new wcrktv( wcrmyh.sqfrgm( "", 62218 ) );
            Name08 = new wcrktv( wcrmyh.sqfrgm( "", 60516 ) );
            Name09 = new wcrktv( wcrmyh.sqfrgm( "", 59505 ) );
            Name10 = new wcrktv( wcrmyh.sqfrgm( "", 61318 ) );
            Name11 = new wcrktv( wcrmyh.sqfrgm( "", 58797 ) );
            Name12 = new wcrktv( wcrmyh.sqfrgm( "", 60730 ) );
            Name13 = new wcrktv( wcrmyh.sqfrgm( "", 60128 ) );
            Name14 = new wcrktv( wcrmyh.sqfrgm( "", 61712 ) );
            Name15 = new wcrktv( wcrmyh.sqfrgm( "", 57727 ) );
            Name16 = new wcrktv( wcrmyh.sqfrgm( "", 63001 ) );
            Name17 = new wcrktv( wcrmyh.sqfrgm( "", 60518 ) );
            Name18 = new wcrktv( wcrmyh.sqfrgm( "", 61464 ) );
            Name19 = new wcrktv( wcrmyh.sqfrgm( "", 59180 ) );
            Name20 = new wcrktv( wcrmyh.sqfrgm( "", 60036 ) );
            Name21 = new wcrktv( wcrmyh.sqfrgm( "", 61003 ) );
            Name22 = new wcrktv( wcrmyh.sqfrgm( "", 63499 ) );
            Name23 = new wcrktv( wcrmyh.sqfrgm( "", 61782 ) );
            Name24 = new wcrktv( wcrmyh.sqfrgm( "", 62023 ) );
            Name25 = new wcrktv( wcrmyh.sqfrgm( "", 63026 ) );
            Name26 = new wcrktv( wcrmyh.sqfrgm( "", 58848 ) );
        }
    }
}
