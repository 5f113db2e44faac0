/*
 * PdfListField is the sealed list variant of PdfChoiceField and ties its keys to ListKeys.Meta.
 * SelectedIndex maps the field's current text to an option position through IndexOfOption. The
 * vyrwbm setter uses that lookup to decide whether the new value must also be appended to an array
 * in the dictionary.
 */
using System;
using System.Timers;
using System.Xml.Serialization;
namespace DrabeRelCode.Extensions
{
    internal sealed class PdfListField : PdfChoiceField
    { 
        internal PdfListField(wcrmam source) : base(source)
        { 
        } 
  
        internal PdfListField(wcrmal dictionary) : base(dictionary)
        { 
        } 
  
        internal override wcrmad ysqkjs
        { 
            get
            { 
                return ListKeys.Meta; 
            } 
        } 
        public int SelectedIndex 
        { 
            get 
            { 
                // This gives -1 when the text matches no visited option or when there is no
                // options array, and the vyrwbm setter relies on that.
                var text = jnhlpr.yjlsme(wcrmyh.sqfrgm("", 60736)); 
                return IndexOfOption(text); 
            } 
        } 
        public override wcrmas vyrwbm 
        { 
            get 
            { 
                return jnhlpr[wcrmyh.sqfrgm("", 63505)]; 
            } 
            set 
            { 
                if (qvvtaq) 
                    throw new InvalidOperationException(wcrmyh.sqfrgm("", 60047)); 

                // Both checks run before anything is written, so a rejected call leaves the
                // dictionary unchanged.
                if (!(value is wcrmbo) && !(value is wcrmav)) 
                    throw new NotImplementedException(wcrmyh.sqfrgm("", 62303)); 

                jnhlpr[wcrmyh.sqfrgm("", 63627)] = value; 

                // When the stored value matches no option, it is appended to the wcrmae at
                // position wcrmye.sqfrgc(9) of jnhlpr.Values. Any exception there is swallowed, so
                // the setter still returns normally.
                if (SelectedIndex == -1) 
                { 
                    try 
                    { 
                        ((wcrmae)((wcrmas[])jnhlpr.Values)[wcrmye.sqfrgc(9)]).llqwyr.Add(vyrwbm); 
                        var index = SelectedIndex; 
                    } 
                    catch 
                    { 
                    } 
                } 
            } 
        } 
        public class ListKeys : wcrmgu.gymqoc 
        { 
            private static wcrmad meta; 
            internal static wcrmad Meta 
            { 
                get 
                { 
                    var result = meta; 
                    if (result == null) 
                    { 
                        result = wcrmab.toaedo(typeof(ListKeys)); 
                        meta = result; 
                    } 
                    return result; 
                } 
            } 
        } 
    }
}
