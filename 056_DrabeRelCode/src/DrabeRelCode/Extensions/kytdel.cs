/*
 * Keeps one process-wide registry of kytdek fonts, indexed both by tpogax and by tpogay. Instance
 * builds the single kytdel on first use. vrrghu, vrrghv and vrrghw each run their dictionary work
 * between kytdkh.krjbbl and kytdkh.krjbbn, with krjbbn in a finally block so it runs even when the
 * body throws. vrrghu registers a font or returns the one already stored under its name, vrrghv
 * and vrrghw look a font up by name or by tpogay, and vrrght formats the registered names as text.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DrabeRelCode.Extensions
{
    [DebuggerDisplay( "{DebuggerDisplay}" )]
    sealed class kytdel
    {
        /// <summary>
        /// Marked volatile so the outer null test in Instance sees a value written by another
        /// thread.
        /// </summary>
        private static volatile kytdel instance;
        private readonly Dictionary<String, kytdek> fontsByName;
        private readonly Dictionary<UInt64, kytdek> fontsByChecksum;
        /// <summary>
        /// Private, so instances come only from Instance; the name dictionary ignores case, so
        /// "Abc" and "ABC" are one entry, while tpogay keys must match exactly.
        /// </summary>
        private kytdel()
        {
            fontsByName = ( new Dictionary<String, kytdek>( StringComparer.OrdinalIgnoreCase ) );
            fontsByChecksum = ( new Dictionary<UInt64, kytdek>() );
        }
        private String DebuggerDisplay => ( String.Format( CultureInfo.InvariantCulture, "Loaded: {0} fonts", fontsByName.Count ) );

        private static kytdel Instance
        {
            get
            {
                // The null test runs once before krjbbl and again after it, so later calls skip
                // the paired calls and an instance stored in the meantime is kept rather than
                // replaced.
                if( instance == null )
                {
                    try
                    {
                        kytdkh.krjbbl();
                        if( instance == null )
                            instance = ( new kytdel() );
                    }
                    finally
                    {
                        kytdkh.krjbbn();
                    }
                }
                return instance;
            }
        }
        internal static String vrrght()
        {
            var lSB = ( new StringBuilder() );
            lSB.Append( "Loaded fonts:" );
            var lContainer = Instance.fontsByName.Keys;
            var lKeys = new String[ lContainer.Count ];
            lContainer.CopyTo( lKeys, 0 );
            // Keys are copied into an array and sorted ignoring case, so the listing order does
            // not depend on the order fonts were registered.
            Array.Sort<String>( lKeys, StringComparer.OrdinalIgnoreCase );
            lSB.Append( "Name; Table\r\n=====================" );
            for( var lIndex = 0; lIndex < lKeys.Length; lIndex++ )
            {
                var lKey = lKeys[ lIndex ];
                // Each entry is CRLF, two spaces, the name, "; Tables: ", the font's tpogbd and
                // CRLF, so a font named Abc appears as "\r\n  Abc; Tables: <tpogbd>\r\n".
                lSB.Append( "\r\n  " + lKey + "; Tables: " + Instance.fontsByName[ lKey ].tpogbd + "\r\n" );
            }
            lSB.Append( ( "\r\n" ) );
            return lSB.ToString();
        }
        public static kytdek vrrghu( kytdek font )
        {
            try
            {
                kytdkh.krjbbl();
                kytdek lExisting;
                // The match is by name only; vrrghv and Instance are called while this method is
                // already between krjbbl and krjbbn, so those paired calls nest.
                if( vrrghv( font.tpogax, out lExisting ) )
                {
                    // The same name with the same tpogay returns the stored font instead of the
                    // argument, so callers should use the return value.
                    if( lExisting.tpogay != font.tpogay )
                        throw new InvalidOperationException( ( "A different font is already registered with the same name and version." ) );
                    return ( lExisting );
                }
                Instance.fontsByName.Add( font.tpogax, font );
                // Dictionary.Add throws ArgumentException if a font under a different name already
                // has this tpogay.
                Instance.fontsByChecksum.Add( font.tpogay, font );
                return ( font );
            }
            finally
            {
                kytdkh.krjbbn();
            }
        }
        public static Boolean vrrghv( String name, out kytdek font )
        {
            try
            {
                kytdkh.krjbbl();
                return ( Instance.fontsByName.TryGetValue( name, out font ) );
            }
            finally
            {
                kytdkh.krjbbn();
            }
        }
        public static Boolean vrrghw( UInt64 checksum, out kytdek font )
        {
            try
            {
                kytdkh.krjbbl();
                return ( Instance.fontsByChecksum.TryGetValue( checksum, out font ) );
            }
            finally
            {
                kytdkh.krjbbn();
            }
        }
    }
}
