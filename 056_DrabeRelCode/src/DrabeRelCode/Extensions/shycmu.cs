/*
 * Parses JSON-style text into a tree of shycmp nodes in a single left-to-right pass. syinlp walks
 * the characters, keeps the node it is filling in current and the enclosing nodes on a stack, and
 * collects unquoted tokens in a shared buffer. ReadQuoted unescapes quoted strings into that same
 * buffer, and ParseValue turns finished buffer text into a string, number or bool. Braces create
 * shycms objects, brackets create shycmr arrays, and a colon turns the preceding quoted key into a
 * shycmq pair. Malformed input raises shycmt with the position reached, and ptuxgb records the
 * deepest stack seen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycmu
    {
        /// <summary>
        /// Backs ptuxgb and holds the largest stack count seen; syinlp only raises it and never
        /// resets it, so on a reused instance it keeps the maximum across calls.
        /// </summary>
        private int maxDepth;

        public int ptuxgb
        {
            get
            {
                return this.maxDepth;
            }
            set
            {
                this.maxDepth = value;
            }
        }

        public shycmu()
        {
        }

        /// <summary>
        /// Returns the outermost container once the whole string is consumed, or null for empty or
        /// whitespace-only input or a bare unquoted token outside any container. Traced on {"a":1},
        /// with homqvj and jothdu false on object O: the brace pushes O, the quoted a fills the
        /// buffer, the colon adds pair ("a", null) to O and makes it current, 1 goes to the buffer,
        /// and the closing brace stores int 1 in the pair and pops O, which is returned.
        /// </summary>
        public shycmp syinlp(string anh)
        {
            shycmp current = null;
            // Tells ParseValue whether the buffer came from a quoted string; a quote sets it and
            // any plain character clears it, but whitespace leaves it alone.
            bool quoted = false;
            StringBuilder buffer = new StringBuilder();
            Stack<shycmp> stack = new Stack<shycmp>();
            int index = 0;
            while (index < anh.Length)
            {
                char ch = anh[index];
                // Whitespace outside quotes is dropped, so unquoted tokens cannot hold spaces: tr
                // ue reads as true.
                if (char.IsWhiteSpace(ch))
                {
                    index++;
                    continue;
                }
                switch (ch)
                {
                    case '{':
                        {
                            shycms obj = new shycms();
                            // The object itself goes on the stack so that its closing brace can
                            // pop it back as current.
                            stack.Push(obj);
                            if (current != null)
                            {
                                // A nested object is attached to the enclosing node, such as the
                                // pair waiting for a value, unless that node's mkhemu is set.
                                if (current.mkhemu)
                                {
                                    throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0܀ऀ猂⼄㰆㔈灊祌潎整ਐ", 62486), shyhmb.dpdmfl(1132)), index);
                                }
                                current.Add(obj);
                            }
                            buffer.Length = 0;
                            current = obj;
                            // ptuxgb only rises; for {"a":{"b":1}} it reaches 2.
                            if (stack.Count > ptuxgb)
                            {
                                ptuxgb = stack.Count;
                            }
                            break;
                        }
                    case '[':
                        {
                            shycmr array = new shycmr();
                            // Unlike an object, a nested array is not pushed; the enclosing node
                            // is pushed instead so the closing bracket restores it. Only a
                            // top-level array pushes itself, which gives the final pop something
                            // to return.
                            if (current != null)
                            {
                                current.Add(array);
                                stack.Push(current);
                            }
                            else if (stack.Count == 0)
                            {
                                stack.Push(array);
                            }
                            else
                            {
                                throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂棄蔆㤈渊簌◎伐簒椔圖㠘Ĝወ㠞渠墢紤⠦਩Ы搭⨯窱噳ℵⴷ簹攻爽ⰿ㄁抃䰅砇淉崋㠍ᜏ簑Բ", 58359), shyhmb.dpdmfl(1090)), index);
                            }
                            buffer.Length = 0;
                            current = array;
                            if (stack.Count > ptuxgb)
                            {
                                ptuxgb = stack.Count;
                            }
                            break;
                        }
                    case '}':
                        {
                            if (stack.Count == 0)
                            {
                                throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂棄蔆㤈渊⠌屎ऐ繒答䘖夘樚簜昞筠⌢簤▦簨圪嬬之樰䤲愴簶礸取吾筀ր稂継䐄爆階洈漊਌朎縐筒笔㐖", 60022), shyhmb.dpdmfl(1133)), index);
                            }
                            // A pending token before the closing brace is the value of the last
                            // pair; a pair closed with neither a token nor a value is an error.
                            shycmq pair = current as shycmq;
                            if (buffer.Length != 0)
                            {
                                if (pair == null)
                                {
                                    throw new shycmt(string.Format(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂括㌆愈怊同", 61051), shyhmb.dpdmfl(1134)), buffer), index);
                                }
                                pair.jothdt = ParseValue(buffer, quoted);
                            }
                            else if (pair != null && pair.jothdt == null)
                            {
                                throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂棄蔆㤈渊簌◎伐簒⬎伐簔✖⨘⌚缜簞₠ᜢ䀤簦䨨ㄪ氬➮", 62524), shyhmb.dpdmfl(1135)), index);
                            }
                            // The pop must yield an object, so a closing brace that meets an array
                            // or pair on the stack fails.
                            current = stack.Pop() as shycms;
                            if (current == null)
                            {
                                throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0܀ऀ猂⼄㰆㔈灊祌潎整ਐ", 62486), shyhmb.dpdmfl(1132)), index);
                            }
                            buffer.Length = 0;
                            break;
                        }
                    case ']':
                        {
                            if (stack.Count == 0)
                            {
                                throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂棄蔆㤈渊⠌屎ऐ繒答䘖夘樚簜昞筠⌢簤▦簨圪嬬之樰䤲愴簶礸取吾筀ր稂継䐄爆階洈漊਌朎縐筒笔㐖", 60022), shyhmb.dpdmfl(1133)));
                            }
                            // Only an array takes a trailing token here; for any other node the
                            // buffer is dropped by the reset below.
                            if (current is shycmr)
                            {
                                if (buffer.Length != 0)
                                {
                                    current.Add(ParseValue(buffer, quoted));
                                }
                            }
                            // Returns control to whatever was pushed when the array opened: the
                            // enclosing node, or the array itself at top level.
                            current = stack.Pop();
                            buffer.Length = 0;
                            break;
                        }
                    case ':':
                        {
                            // A key must be a non-empty quoted string, and a colon is only valid
                            // while an object is current.
                            if (buffer.Length == 0)
                            {
                                throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂棄蔆㤈渊簌◎伐簒椔圖㠘Ĝወ㠞渠墢紤⠦਩Ы搭⨯窱噳ℵⴷ簹攻爽ⰿ㄁抃䰅砇淉崋㠍ᜏ簑Բ", 58359), shyhmb.dpdmfl(1090)), index);
                            }
                            if (!quoted)
                            {
                                throw new shycmt(string.Format(shycxr.jhdhry(shyhme.dpdmfv("\0ŀऀ縂嬄₆虈怊横㜌差⸎ᨐ\u0a52㌔簖督爰ὢ尤䀦稨崪第ਮ⨰åㄲᔴ簶䰸䨺簼", 60299), shyhmb.dpdmfl(1136)), buffer), index);
                            }
                            string text = buffer.ToString();
                            buffer.Length = 0;
                            shycmq shycmq2 = new shycmq(text, null);
                            shycms obj = current as shycms;
                            if (obj == null)
                            {
                                throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂棄蔆㤈渊簌◎伐簒椔圖㠘Ĝወ㠞渠墢紤⠦਩⬪搬⨮笰戲䀵㜷氹威", 59492), shyhmb.dpdmfl(1137)), index);
                            }
                            obj.Add(shycmq2);
                            // The new pair becomes current, so the next token or container is
                            // attached to it as its value.
                            current = shycmq2;
                            break;
                        }
                    case '"':
                        {
                            quoted = true;
                            // ReadQuoted returns the index of the closing quote, and the loop's
                            // index++ then steps past it.
                            index = ReadQuoted(buffer, index, anh);
                            if (current != null)
                            {
                                // When current has homqvj or jothdu set, the string is stored at
                                // once; unless homqvj is set, control then goes back to the node
                                // on top of the stack, for example from a pair to its object.
                                if (current.homqvj || current.jothdu)
                                {
                                    current.Add(ParseValue(buffer, quoted));
                                    buffer.Length = 0;
                                }
                                if (!current.homqvj)
                                {
                                    current = stack.Peek();
                                }
                            }
                            break;
                        }
                    case ',':
                        {
                            bool flag = false;
                            // A comma flushes any pending unquoted token into current and then, as
                            // for strings, leaves current unless its homqvj is set.
                            if (buffer.Length > 0)
                            {
                                if (current == null || current.mkhemu)
                                {
                                    throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂椄怆<戺怼椾≀愂約堆眈朊㰌朎♐簒䨔椖漘ᤚ", 63600), shyhmb.dpdmfl(1138)), index);
                                }
                                current.Add(ParseValue(buffer, quoted));
                                buffer.Length = 0;
                            }
                            if (!current.homqvj)
                            {
                                flag = true;
                            }
                            if (flag)
                            {
                                if (stack.Count == 0)
                                {
                                    throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂榄襆⤈倊Ԍ⨎簐欒ᨔ簖漘Ś᜜儞䀠簢", 62936), shyhmb.dpdmfl(1139)), index);
                                }
                                current = stack.Peek();
                            }
                            break;
                        }
                    default:
                        buffer.Append(anh[index]);
                        quoted = false;
                        break;
                }
                index++;
            }
            // Every opened container must have been closed; entries left on the stack mean the
            // input ended early.
            if (stack.Count != 0)
            {
                throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ欂括㌆愈怊同漎成盒", 57459), shyhmb.dpdmfl(1140)), index);
            }
            return current;
        }

        /// <summary>
        /// Quoted text stays a string; otherwise the first match wins in the order int, long,
        /// double, bool, using the current culture, with the raw text as fallback. So 42 gives int,
        /// 3000000000 (above 2147483647) gives long, 1.5 gives double, true gives bool, and
        /// unquoted null stays the string null.
        /// </summary>
        private static object ParseValue(StringBuilder buffer, bool quoted)
        {
            string text = buffer.ToString();
            if (quoted)
            {
                return text;
            }
            int intValue;
            if (int.TryParse(text, out intValue))
            {
                return intValue;
            }
            long longValue;
            if (long.TryParse(text, out longValue))
            {
                return longValue;
            }
            double doubleValue;
            if (double.TryParse(text, out doubleValue))
            {
                return doubleValue;
            }
            bool boolValue;
            if (bool.TryParse(text, out boolValue))
            {
                return boolValue;
            }
            return text;
        }

        private static int ReadQuoted(StringBuilder buffer, int start, string json)
        {
            int index = start + 1;
            while (index < json.Length)
            {
                char ch = json[index];
                if (ch == '\\')
                {
                    ch = json[++index];
                    switch (ch)
                    {
                        case '"':
                        case '\\':
                        case '/':
                            buffer.Append(ch);
                            break;
                        case 'b':
                            buffer.Append('\b');
                            break;
                        case 'f':
                            buffer.Append('\f');
                            break;
                        case 'n':
                            buffer.Append('\n');
                            break;
                        case 'r':
                            buffer.Append('\r');
                            break;
                        case 't':
                            buffer.Append('\t');
                            break;
                        case 'u':
                            {
                                string hex = json.Substring(index + 1, 4);
                                buffer.Append((char)int.Parse(hex, NumberStyles.HexNumber));
                                // Skips the four hex digits; the index++ after the switch then
                                // moves past the last one.
                                index += 4;
                                break;
                            }
                        default:
                            buffer.Append('\\');
                            buffer.Append(ch);
                            break;
                    }
                    index++;
                }
                else if (ch == '"')
                {
                    return index;
                }
                else
                {
                    buffer.Append(ch);
                    index++;
                }
            }
            // Reached only when the text ends before a closing quote, so the reported index equals
            // the string length.
            throw new shycmt(shycxr.jhdhry(shyhme.dpdmfv("\0Ԁऀ愂渄斆漈渊縌眎栐簒厔漖簘礚猜簞", 61484), shyhmb.dpdmfl(291)), index);
        }
    }
}
