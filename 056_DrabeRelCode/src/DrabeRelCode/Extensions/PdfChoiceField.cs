/*
 * PdfChoiceField gives choice fields two shared lookups over the options array that jnhlpr.yjlslo
 * returns, working on that array's llqwyr list. IndexOfOption goes from text to a position and
 * returns the first visited entry whose text matches. GetOptionText goes from a position to text.
 * Both read a wcrmbo entry through ToString and a wcrmae entry through its element at
 * wcrmye.sqfrgc(3). ysqkjs exposes key metadata that is built once from ChoiceKeys.
 */
using System;
using System.Timers;
using System.Xml.Serialization;
namespace DrabeRelCode.Extensions
{
    internal abstract class PdfChoiceField : wcrmgu
    { 
        protected PdfChoiceField(wcrmam source) : base(source)
        { 
        } 
  
        protected PdfChoiceField(wcrmal dictionary) : base(dictionary)
        { 
        } 
  
        /// <summary>
        /// The scan starts at wcrmye.sqfrgc(3) and moves in steps of wcrmye.sqfrgc(2), so entries
        /// between steps are never compared. It returns -1 when there is no options array or no
        /// match, and when several entries match, the first one wins.
        /// </summary>
        protected int IndexOfOption(string text) 
        { 
            var options = jnhlpr.yjlslo(wcrmyh.sqfrgm("", 63422)); 

            if (options == null) return -1; 

            for (int i = wcrmye.sqfrgc(3), count = options.llqwyr.Count; i < count; i += wcrmye.sqfrgc(2)) 
            { 
                var option = options.llqwyr[i]; 

                if (option is wcrmbo) 
                { 
                    if (option.ToString() == text) return i; 
                    continue; 
                } 

                if (!(option is wcrmae pair)) continue; 

                if (pair.llqwyr.Count == 0) continue; 

                if (pair.llqwyr[wcrmye.sqfrgc(3)].ToString() == text) return i; 
            } 

            return -1; 
        } 
  
        protected string GetOptionText(int index) 
        { 
            var options = jnhlpr.yjlslo(wcrmyh.sqfrgm("", 59794)); 

            if (options == null) return string.Empty; 

            var count = options.llqwyr.Count; 

            // An index below wcrmye.sqfrgc(3) throws. An index past the end, a missing array, an
            // empty wcrmae or an entry of any other type gives string.Empty instead of an error.
            if (index < wcrmye.sqfrgc(3)) 
                throw new ArgumentOutOfRangeException(wcrmyh.sqfrgm("", 58018)); 

            if (index >= count) return string.Empty; 

            var option = options.llqwyr[index]; 

            if (option is wcrmbo) 
            { 
                return option.ToString(); 
            } 

            if (!(option is wcrmae pair)) 
                return string.Empty; 

            return pair.llqwyr.Count == 0 ? string.Empty : pair.llqwyr[wcrmye.sqfrgc(3)].ToString(); 
        } 
  
        internal override wcrmad ysqkjs
        { 
            get
            { 
                return ChoiceKeys.Meta; 
            } 
        } 
        public class ChoiceKeys : wcrmgu.gymqoc 
        { 
            [wcrlzo(wcrlzn.hkaijn | wcrlzn.hkaikf)]
            public const string Indices = "/I"; 
            [wcrlzo(wcrlzn.hkaijn | wcrlzn.hkaikf)]
            public const string Options = "/Opt"; 
            [wcrlzo(wcrlzn.hkaijj | wcrlzn.hkaikf)]
            public const string TopIndex = "/TI"; 
            private static wcrmad meta; 
            internal static wcrmad Meta 
            { 
                get 
                { 
                    // The metadata is built on the first read and kept in the static field, and
                    // later reads reuse the stored value.
                    var result = meta; 
                    if (result == null) 
                    { 
                        result = wcrmab.toaedo(typeof(ChoiceKeys)); 
                        meta = result; 
                    } 
                    return result; 
                } 
            } 
        } 
    }
}
