/*
 * PdfButtonField gives button fields a lookup of an appearance state name and adds the field's
 * name to a list, prefixed with the parent name when one is given. PdfCheckBoxField builds its
 * Checked property on this. When qvvtap is false, Checked reads and writes the state in the
 * field's own dictionary and uses GetOnStateName to pick the state for checking. When qvvtap is
 * true, it works on the widget dictionaries in qvvtan.llqwyr.jnwpfi, and only when that array has
 * wcrmye.sqfrgc(9) entries. CheckBoxKeys adds an Options key and caches its metadata on first use.
 */
using System.Collections.Generic;
using System.Timers;
using System.Xml.Serialization;
namespace DrabeRelCode.Extensions
{
    internal abstract class PdfButtonField : wcrmgu
    { 
        protected PdfButtonField(wcrmam source) : base(source)
        { 
        } 
  
        protected PdfButtonField(wcrmal dictionary) : base(dictionary)
        { 
        } 
  
        /// <summary>
        /// The method looks up the appearance dictionary, then its states dictionary, and returns
        /// the first state key that differs from the wcrmyh.sqfrgm("", 61589) string. It returns
        /// null when either dictionary is missing or no key qualifies, and which key comes first
        /// depends on the key order of states.jnhlpr.
        /// </summary>
        protected string GetOnStateName()
        { 
            wcrmal appearance = jnhlpr[wcrmyh.sqfrgm("", 59645)] as wcrmal; 
              
            if (appearance == null) return null; 

            var states = appearance.jnhlpr[wcrmyh.sqfrgm("", 62368)] as wcrmal; 
                  
            if (states != null) 
            { 
                foreach (var state in states.jnhlpr.Keys) 
                { 
                    if (state != wcrmyh.sqfrgm("", 61589)) return state; 
                } 
            } 
  
            return null; 
        } 
  
        /// <summary>
        /// An empty name is replaced by a fixed fallback before the length test, and names no
        /// longer than wcrmye.sqfrgc(3) characters are not added. With a parent name the entry is
        /// the parent, a separator string and the name; otherwise it is the name alone.
        /// </summary>
        internal override void bxqefd(ref List<string> names, string parentName) 
        { 
            string name = jnhlpr.yjlsme(wcrmyh.sqfrgm("", 62786)); 
  
            if (name == string.Empty) name = wcrmyh.sqfrgm("", 59956);     
              
            if (name.Length > wcrmye.sqfrgc(3)) 
            { 
                if (!string.IsNullOrEmpty(parentName)) 
                { 
                    names.Add(parentName + wcrmyh.sqfrgm("", 61815) + name); 
                } 
                else 
                { 
                    names.Add(name); 
                } 
            } 
        } 
  
        public class ButtonKeys : wcrmgu.gymqoc 
        { 
        } 
    } 
  
    internal sealed class PdfCheckBoxField : PdfButtonField 
    { 
        internal PdfCheckBoxField(wcrmam source) : base(source) 
        { 
            csaqpv = source; 
        } 
  
        /// <summary>
        /// Field initializers for firstText and secondText run before this body, so this
        /// constructor replaces them with its own strings, while the wcrmam constructor keeps the
        /// initializer values.
        /// </summary>
        internal PdfCheckBoxField(wcrmal dictionary) : base(dictionary) 
        { 
            firstText = wcrmyh.sqfrgm("", 62882);
            secondText = wcrmyh.sqfrgm("", 58961);
        } 
  
        internal override wcrmad ysqkjs
        { 
            get
            { 
                return CheckBoxKeys.Meta; 
            } 
        } 
        private string firstText = wcrmyh.sqfrgm("", 58928);
        public string FirstText
        { 
            get
            { 
                return firstText; 
            } 
            set
            { 
                firstText = value; 
            } 
        } 
        private string secondText = wcrmyh.sqfrgm("", 58233);
        public string SecondText
        { 
            get
            { 
                return secondText; 
            } 
            set
            { 
                secondText = value; 
            } 
        } 
        public bool Checked 
        { 
            get 
            { 
                // With qvvtap set, the state comes from the kiykuq dictionary of the wcrmga at
                // position wcrmye.sqfrgc(3) of jnwpfi. Any array length other than
                // wcrmye.sqfrgc(9) gives the fixed fallback result wcrmye.sqfrgc(3) != 0.
                if (qvvtap)
                {
                    if (qvvtan.llqwyr.jnwpfi.Length != wcrmye.sqfrgc(9))
                        return wcrmye.sqfrgc(3) != 0;

                    var widgetState = ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(3)]).kiykuq).jnhlpr.yjlsme(wcrmyh.sqfrgm("", 61497)); 
                    // An empty widget state, or one equal to the wcrmyh.sqfrgm("", 58743) string,
                    // falls through to the fallback. Any other value counts as checked unless it
                    // equals the wcrmyh.sqfrgm("", 63590) string.
                    if (widgetState.Length != 0 && widgetState != wcrmyh.sqfrgm("", 58743)) return widgetState != wcrmyh.sqfrgm("", 63590); 
                    return wcrmye.sqfrgc(3) != 0;
                }
                // Without qvvtap the field's own state decides: an empty state gives the same
                // fallback, and anything other than the wcrmyh.sqfrgm("", 58743) string counts as
                // checked.
                var state = jnhlpr.yjlsme(wcrmyh.sqfrgm("", 61497)); 
                if (state.Length == 0) 
                { 
                    return wcrmye.sqfrgc(3) != 0;
                } 
                return state != wcrmyh.sqfrgm("", 58743); 
            } 
            set
            { 
                // Without qvvtap, checking writes the name from GetOnStateName and unchecking
                // writes the wcrmyh.sqfrgm("", 61214) string. The value is written under both keys
                // so the two stay in step.
                if (!qvvtap)
                {
                    var newState = value ? GetOnStateName() : wcrmyh.sqfrgm("", 61214); 

                    jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 59478), newState); 
                    jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 60354), newState); 
                    return;
                }

                // Updates through the widgets need exactly wcrmye.sqfrgc(9) widgets, and with any
                // other count the setter changes nothing.
                if (qvvtan.llqwyr.jnwpfi.Length != wcrmye.sqfrgc(9))
                    return;

                // Checking gives the widget at position wcrmye.sqfrgc(3) its first appearance
                // state other than the wcrmyh.sqfrgm("", 61214) string. It gives the widget at
                // wcrmye.sqfrgc(2) that string itself when its states contain it.
                if (value)
                {
                    var stateName = string.Empty; 
                    var appearance = ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(3)]).kiykuq).jnhlpr[wcrmyh.sqfrgm("", 63021)] as wcrmal; 
                    if (appearance != null)
                    {
                        var states = appearance.jnhlpr[wcrmyh.sqfrgm("", 61226)] as wcrmal; 
                        if (states != null)
                        {
                            foreach (var state in states.jnhlpr.Keys) 
                            {
                                if (state != wcrmyh.sqfrgm("", 61214))
                                {
                                    stateName = state; 
                                    break;
                                }
                            }
                        }
                    }

                    // When this widget has no appearance or states dictionary, or no qualifying
                    // key, it is left as it was.
                    if (stateName.Length != 0)
                    {
                        ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(3)]).kiykuq).jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 60354), stateName);
                        ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(3)]).kiykuq).jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 59478), stateName); 
                    }

                    appearance = ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(2)]).kiykuq).jnhlpr[wcrmyh.sqfrgm("", 63021)] as wcrmal; 
                    if (appearance != null)
                    {
                        var states = appearance.jnhlpr[wcrmyh.sqfrgm("", 61226)] as wcrmal; 
                        if (states != null)
                        {
                            foreach (var state in states.jnhlpr.Keys) 
                            {
                                if (state == wcrmyh.sqfrgm("", 61214))
                                {
                                    stateName = state; 
                                    break;
                                }
                            }
                        }
                    }

                    if (stateName.Length != 0)
                    {
                        ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(2)]).kiykuq).jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 60354), stateName);
                        ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(2)]).kiykuq).jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 59478), stateName); 
                    }
                    return; 
                } 

                // Unchecking mirrors the checking branch with the widget roles swapped. Position
                // wcrmye.sqfrgc(2) gets a state other than the wcrmyh.sqfrgm("", 61214) string,
                // and position wcrmye.sqfrgc(3) gets that string.
                var otherState = string.Empty; 
                var otherAppearance = ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(2)]).kiykuq).jnhlpr[wcrmyh.sqfrgm("", 63021)] as wcrmal; 
                if (otherAppearance != null)
                {
                    var states = otherAppearance.jnhlpr[wcrmyh.sqfrgm("", 61226)] as wcrmal; 
                    if (states != null)
                    {
                        foreach (var state in states.jnhlpr.Keys) 
                        {
                            if (state != wcrmyh.sqfrgm("", 61214))
                            {
                                otherState = state; 
                                break;
                            }
                        }
                    }
                }
                if (otherState.Length != 0)
                {
                    ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(2)]).kiykuq).jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 60354), otherState);
                    ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(2)]).kiykuq).jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 59478), otherState);
                }

                otherAppearance = ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(3)]).kiykuq).jnhlpr[wcrmyh.sqfrgm("", 63021)] as wcrmal; 
                if (otherAppearance != null)
                {
                    var states = otherAppearance.jnhlpr[wcrmyh.sqfrgm("", 61226)] as wcrmal; 
                    if (states != null)
                    {
                        foreach (var state in states.jnhlpr.Keys) 
                        {
                            if (state == wcrmyh.sqfrgm("", 61214))
                            {
                                otherState = state; 
                                break;
                            }
                        }
                    }
                }

                if (otherState.Length == 0) 
                    return; 

                ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(3)]).kiykuq).jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 60354), otherState); 
                ((wcrmal)((wcrmga)qvvtan.llqwyr.jnwpfi[wcrmye.sqfrgc(3)]).kiykuq).jnhlpr.yjlsmm(wcrmyh.sqfrgm("", 59478), otherState); 
            } 
        } 
        /// <summary>
        /// CheckBoxKeys extends ButtonKeys, which declares no keys of its own, with an Options key.
        /// Its metadata is built from this type by wcrmab.toaedo on the first read and stored in
        /// the static meta field.
        /// </summary>
        public class CheckBoxKeys : PdfButtonField.ButtonKeys 
        { 
            [wcrlzo(wcrlzn.hkaijg | wcrlzn.hkaijj | wcrlzn.hkaijn | wcrlzn.hkaikf)]
            public const string Options = "/Opt"; 
            private static wcrmad meta; 
            internal static wcrmad Meta 
            { 
                get 
                { 
                    var result = meta; 
                    if (result == null) 
                    { 
                        result = wcrmab.toaedo(typeof(CheckBoxKeys)); 
                        meta = result; 
                    } 
                    return result; 
                } 
            } 
        } 
    } 
}
