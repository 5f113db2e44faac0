// The formula engine of the financial reports: a formula in the usual (infix) order is turned into
// Polish (postfix) order and evaluated on a stack; the names it calls come from its methods provider.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// Evaluates arithmetic formulas: decimal numbers (with a point), + - * /, signs, parentheses,
    /// texts in quotes (as arguments) and calls of the provider's methods, written name(arg, ...) or,
    /// without arguments, name. * and / bind before + and -, and operators of one level work from
    /// left to right: "1 + 2 * 3 - 4 / 2" gives 5. Errors are never thrown: the text comes back in
    /// the error argument, which is string.Empty when the formula is correct.
    /// </summary>
    public class TzScriptManagerPolish : IScriptManager
    {
        /// <summary>
        /// Text is kept for arguments only; a text cannot be calculated with.
        /// </summary>
        private enum TokenKind { Number, Text, Call, Operator }

        /// <summary>One element of a formula in Polish order; Negate is the operator '~'.</summary>
        private sealed class Token
        {
            public TokenKind Kind;
            public decimal Number;
            public string Text;
            public int ArgumentCount;
            public char Operator;

            public override string ToString()
            {
                switch (Kind)
                {
                    case TokenKind.Number: return Number.ToString(CultureInfo.InvariantCulture);
                    case TokenKind.Text: return "'" + Text + "'";
                    case TokenKind.Call: return Text + "(" + ArgumentCount + ")";
                    default: return Operator.ToString();
                }
            }
        }

        /// <summary>
        /// Unary minus is written as '~' so the evaluator can tell it from the two-operand '-'. The
        /// formula itself cannot contain '~', which the parser refuses.
        /// </summary>
        private const char Negate = '~';

        /// <summary>
        /// Without a provider every name is unknown, and any call fails at parsing.
        /// </summary>
        public IMethodsProvider MethodsProvider { get; set; }

        /// <summary>
        /// Checks the formula and gives it in Polish order, the elements separated by blanks (a call
        /// shows its argument count: "'1000' balance(1) 2 /"); null when it is wrong.
        /// </summary>
        public object Convert(string formula, ref string error)
        {
            List<Token> tokens = Parse(formula, out error);
            return tokens == null ? null : string.Join(" ", tokens.Select(t => t.ToString()).ToArray());
        }

        /// <summary>The value of the formula as a decimal; null when it is wrong or cannot be computed.</summary>
        public object Execute(string formula, ref string error)
        {
            List<Token> tokens = Parse(formula, out error);
            if (tokens == null)
                return null;
            object result = Evaluate(tokens, out error);
            // Evaluation errors give null, the same as parse errors.
            return error.Length == 0 ? result : null;
        }

        /// <summary>
        /// A wrong formula gives 0 here, so only the error text tells it from a formula whose value
        /// is 0.
        /// </summary>
        decimal IScriptManager.Execute(string formula, out string error)
        {
            error = string.Empty;
            object result = Execute(formula, ref error);
            return result == null ? 0m : (decimal)result;
        }

        string IScriptManager.Convert(string formula, out string error)
        {
            error = string.Empty;
            return (string)Convert(formula, ref error);
        }

        #region parsing
        /// <summary>Reads the formula by recursive descent and writes its elements in Polish order.</summary>
        private sealed class Parser
        {
            private readonly string text;
            private readonly Dictionary<string, IMethod> methods;
            private int position;
            public readonly List<Token> Output = new List<Token>();
            public string Error = string.Empty;

            public Parser(string text, Dictionary<string, IMethod> methods)
            {
                this.text = text;
                this.methods = methods;
            }

            /// <summary>
            /// Reading Current skips blanks and moves position, so the positions in messages point
            /// past any blanks.
            /// </summary>
            private char Current
            {
                get
                {
                    while (position < text.Length && char.IsWhiteSpace(text[position]))
                        position++;
                    return position < text.Length ? text[position] : '\0';
                }
            }

            /// <summary>
            /// Only the first message is kept, so the innermost failure is the one reported.
            /// </summary>
            private bool Fail(string message)
            {
                if (Error.Length == 0)
                    Error = message;
                return false;
            }

            public bool ParseFormula()
            {
                if (Current == '\0')
                    return Fail("The formula is empty");
                if (!ParseExpression())
                    return false;
                if (Current != '\0')
                    return Fail(string.Format("Unexpected '{0}' at position {1}", Current, position + 1));
                return true;
            }

            private bool ParseExpression()
            {
                if (!ParseTerm())
                    return false;
                // Each operator is written after its right operand, which makes a chain work from
                // the left. "8 - 3 - 2" becomes "8 3 - 2 -", which gives 3.
                while (Current == '+' || Current == '-')
                {
                    char op = text[position++];
                    if (!ParseTerm())
                        return false;
                    Output.Add(new Token { Kind = TokenKind.Operator, Operator = op });
                }
                return true;
            }

            private bool ParseTerm()
            {
                if (!ParseUnary())
                    return false;
                while (Current == '*' || Current == '/')
                {
                    char op = text[position++];
                    if (!ParseUnary())
                        return false;
                    Output.Add(new Token { Kind = TokenKind.Operator, Operator = op });
                }
                return true;
            }

            private bool ParseUnary()
            {
                // Signs bind tighter than * and /. "-2 * 3" becomes "2 ~ 3 *". A plus sign writes
                // nothing, and "--2" becomes "2 ~ ~".
                if (Current == '+' || Current == '-')
                {
                    char sign = text[position++];
                    if (!ParseUnary())
                        return false;
                    if (sign == '-')
                        Output.Add(new Token { Kind = TokenKind.Operator, Operator = Negate });
                    return true;
                }
                return ParsePrimary();
            }

            private bool ParsePrimary()
            {
                char c = Current;
                // Parentheses write no element; they only change the order of the output.
                if (c == '(')
                {
                    position++;
                    if (!ParseExpression())
                        return false;
                    if (Current != ')')
                        return Fail(string.Format("')' expected at position {0}", position + 1));
                    position++;
                    return true;
                }
                if (char.IsDigit(c) || c == '.')
                    return ParseNumber();
                if (c == '\'' || c == '"')
                    return ParseText(c);
                if (char.IsLetter(c) || c == '_')
                    return ParseCall();
                if (c == '\0')
                    return Fail("The formula ends where a value is expected");
                return Fail(string.Format("Unexpected '{0}' at position {1}", c, position + 1));
            }

            private bool ParseNumber()
            {
                int start = position;
                // Digits and points are read greedily. "1.2.3" is read whole and then refused.
                // There are no exponents or group separators.
                while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'))
                    position++;
                string literal = text.Substring(start, position - start);
                decimal number;
                if (!decimal.TryParse(literal, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                    return Fail(string.Format("'{0}' is not a number", literal));
                Output.Add(new Token { Kind = TokenKind.Number, Number = number });
                return true;
            }

            private bool ParseText(char quote)
            {
                // There is no escape. The text ends at the next quote of the same kind, so the
                // other kind may appear inside. start is also the 1-based position of the opening
                // quote.
                int start = ++position;
                while (position < text.Length && text[position] != quote)
                    position++;
                if (position >= text.Length)
                    return Fail(string.Format("The text at position {0} is not closed", start));
                Output.Add(new Token { Kind = TokenKind.Text, Text = text.Substring(start, position - start) });
                position++;
                return true;
            }

            private bool ParseCall()
            {
                int start = position;
                while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_'))
                    position++;
                string name = text.Substring(start, position - start);
                IMethod method;
                // Names are looked up without regard to case. The provider's own spelling is
                // written out, and the evaluator looks that spelling up again.
                if (!methods.TryGetValue(name, out method))
                    return Fail(string.Format("Unknown name '{0}'", name));

                int arguments = 0;
                // "f" and "f()" both mean no arguments. The count is not checked against the
                // method here.
                if (Current == '(')
                {
                    position++;
                    if (Current == ')')
                        position++;
                    else
                    {
                        while (true)
                        {
                            if (!ParseExpression())
                                return false;
                            arguments++;
                            // Arguments may be separated by ',' or ';'.
                            if (Current == ',' || Current == ';')
                            {
                                position++;
                                continue;
                            }
                            if (Current != ')')
                                return Fail(string.Format("')' expected at position {0}", position + 1));
                            position++;
                            break;
                        }
                    }
                }
                Output.Add(new Token { Kind = TokenKind.Call, Text = method.Name, ArgumentCount = arguments });
                return true;
            }
        }

        /// <summary>
        /// This is called for parsing and again for evaluation, so the provider is asked twice per
        /// Execute.
        /// </summary>
        private Dictionary<string, IMethod> GetMethods()
        {
            Dictionary<string, IMethod> methods = new Dictionary<string, IMethod>(StringComparer.OrdinalIgnoreCase);
            if (MethodsProvider != null)
            {
                // The first method of a name wins when the provider offers one twice.
                foreach (IMethod method in MethodsProvider.GetMethods())
                    if (!methods.ContainsKey(method.Name))
                        methods.Add(method.Name, method);
            }
            return methods;
        }

        private List<Token> Parse(string formula, out string error)
        {
            // A null formula is treated as empty and fails with "The formula is empty".
            Parser parser = new Parser(formula ?? string.Empty, GetMethods());
            bool parsed = parser.ParseFormula();
            error = parser.Error;
            return parsed ? parser.Output : null;
        }
        #endregion

        #region evaluation
        private object Evaluate(List<Token> tokens, out string error)
        {
            error = string.Empty;
            Dictionary<string, IMethod> methods = GetMethods();
            Stack<object> stack = new Stack<object>();
            // The parser writes correct Polish order, so every operator and call finds its
            // operands on the stack and one value remains at the end.
            foreach (Token token in tokens)
            {
                switch (token.Kind)
                {
                    case TokenKind.Number:
                        stack.Push(token.Number);
                        break;
                    case TokenKind.Text:
                        stack.Push(token.Text);
                        break;
                    case TokenKind.Call:
                        object[] arguments = new object[token.ArgumentCount];
                        // Arguments are popped last first, which restores the written order. For
                        // f(1, 2) the stack holds 1 then 2, and arguments becomes [1, 2].
                        for (int i = token.ArgumentCount - 1; i >= 0; i--)
                            arguments[i] = stack.Pop();
                        object value;
                        try
                        {
                            // Anything the method throws comes back as the error text with the
                            // method's name in front.
                            value = methods[token.Text].Execute(arguments);
                        }
                        catch (Exception ex)
                        {
                            error = string.Format("{0}: {1}", token.Text, ex.Message);
                            return null;
                        }
                        if (!TryGetNumber(value, out decimal number))
                        {
                            error = string.Format("{0} gives no number", token.Text);
                            return null;
                        }
                        stack.Push(number);
                        break;
                    default:
                        if (!ApplyOperator(token.Operator, stack, out error))
                            return null;
                        break;
                }
            }
            object result = stack.Pop();
            // A formula that is only a text, such as "'abc'", parses but has no value.
            if (!(result is decimal))
            {
                error = string.Format("The text '{0}' is no value", result);
                return null;
            }
            return result;
        }

        private static bool TryGetNumber(object value, out decimal number)
        {
            number = 0m;
            // A string is refused even when it holds digits. A bool converts to 1 or 0.
            if (value == null || value is DBNull || value is string)
                return false;
            try
            {
                number = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool ApplyOperator(char op, Stack<object> stack, out string error)
        {
            error = string.Empty;
            object right = stack.Pop();
            // Negate has only one operand. The 0 only lets it pass the check below.
            object left = op == Negate ? 0m : stack.Pop();
            if (!(left is decimal) || !(right is decimal))
            {
                // The message names the operand that is a text.
                error = string.Format("The text '{0}' cannot be calculated with", left is decimal ? right : left);
                return false;
            }
            decimal a = (decimal)left, b = (decimal)right;
            try
            {
                switch (op)
                {
                    case '+': stack.Push(a + b); break;
                    case '-': stack.Push(a - b); break;
                    case '*': stack.Push(a * b); break;
                    case Negate: stack.Push(-b); break;
                    // Only '/' reaches this branch, because the parser writes no other operator.
                    default:
                        if (b == 0m)
                        {
                            error = "Division by zero";
                            return false;
                        }
                        stack.Push(a / b);
                        break;
                }
            }
            catch (OverflowException)
            {
                error = "The result is too large";
                return false;
            }
            return true;
        }
        #endregion
    }
}
