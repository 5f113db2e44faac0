/*
 * A text criteria field that turns a single user search pattern into a LIKE condition on the
 * parent item's column, case-sensitive when constructed with isCS true. User wildcards * and ?
 * become SQL % and _, literal % and _ are escaped with a slash, and a slash before * or ? makes
 * that character literal. A pattern without any * is wrapped in * on both sides. Empty values and
 * value types other than single are handed to the base class.
 */
using System;

namespace IxtaVik
{
    public class TzTextCriteriaAttribute : TzCriteriaFieldAttribute
    {
        private bool m_isCS;

        public TzTextCriteriaAttribute(TzFilterDependentType dependType)
            : base(dependType)
        {
            m_isCS = false;
        }

        public TzTextCriteriaAttribute(TzFilterDependentType dependType, bool isCS)
            : base(dependType)
        {
            m_isCS = isCS;
        }

        /// <summary>
        /// Returns Enabled, except where the base call is made and its result is passed through.
        /// </summary>
        public override bool SetCriteriaField(TzCriteria criteria)
        {
            if (Enabled)
            {
                if (IsEmpty)
                {
                    return base.SetCriteriaField(criteria);
                }
                if (base.ValueType == TzCriteriaFieldAttribute.CriteriaValueType.single)
                {
                    TzSQLOperator sqlOperator = TzSQLOperator.LIKE_NO_ESCAPE;
                    if (m_isCS)
                    {
                        sqlOperator = TzSQLOperator.LIKE_NO_ESCAPE_CS;
                    }
                    criteria.Add(ParentItem.TableEnum, sqlOperator, ReformatToServerString(SingleValue.ToString()), true);
                }
                else
                {
                    return base.SetCriteriaField(criteria);
                }
            }
            return Enabled;
        }
        public override bool OnlySingle
        {
            get
            {
                return true;
            }
        }

        private string ReformatToServerString(string inputString)
        {
            string outString = string.Empty;
            bool prevSlash = false;

            // Add prefix and postfix initially
            if (inputString.IndexOf("*") == -1) {
                inputString = $"{"*"}{inputString}{"*"}";
            }

            // prevOperator holds the previous input character, and prevSlash marks an escape slash
            // that is pending and has not been written to the output.
            string prevOperator = null;
            int length = inputString.Length;
            for (int i = 0; i < length; i++)
            {
                char currChar = inputString[i];
                string currOperator = currChar.ToString();

                switch (currOperator)
                {
                    case "_":   // Literal underscore detected
                        // USER query "abc_def" --> SERVER "abc/_def"
                        outString += $@"/{currChar}";
                        break;

                    case "%":   // Literal percentage detected
                        // USER query "abc%def" --> SERVER "abc/%def"
                        outString += $@"/{currChar}";
                        break;

                    // A slash before ?, * or / is held back as an escape; any other slash is
                    // written doubled, the escaped form of a literal slash, so "a/b" ends up as
                    // "%a//b%".
                    case "/":
                        // This is the second slash of a "//" pair: the pair is written as "//", a
                        // literal slash, and the pending escape is cleared. "a//b" gives "%a//b%".
                        if (prevOperator?.Equals("/") is true && prevSlash)
                        {
                            outString += "/";
                            outString += "/";
                            prevSlash = false;
                            break;
                        }

                        int nextIndex1 = i + 1;
                        // A trailing slash with nothing after it is dropped from the output.
                        if (nextIndex1 >= length) break;

                        char nextChar1 = inputString[nextIndex1];
                        string nextOperator1 = nextChar1.ToString();
                        if ((nextOperator1 == "?") || (nextOperator1 == "*") || (nextOperator1 == "/"))
                        {
                            prevSlash = true;
                        }
                        else
                        {
                            outString += "/";
                            outString += "/";
                        }
                        break;

                    case "?":
                        if (prevSlash)
                        {
                            // USER query "abc/?" --> SERVER "abc?"
                            outString += currChar;
                            prevSlash = false;
                        }
                        else
                        {
                            // USER query "abc?"  --> SERVER "abc_"
                            outString += "_";
                        }
                        break;

                    case "*":
                        if (prevSlash)
                        {
                            // USER query "abc/*" --> SERVER "abc*"
                            outString += currChar;
                            prevSlash = false;
                        }
                        else
                        {
                            // USER query "abc*"  --> SERVER "abc%"
                            outString += "%";
                        }
                        break;

                    default:
                        outString += currChar;
                        break;
                }

                // Updated for every character, so the "//" test above sees only a slash
                // immediately before the current one.
                prevOperator = currChar.ToString();
            }

            return outString;
        }
    }
}
