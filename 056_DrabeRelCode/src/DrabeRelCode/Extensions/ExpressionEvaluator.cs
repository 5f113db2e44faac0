/*
 * Evaluates a postfix expression held in a string. The trimmed text is split on a single separator
 * character. Each token pushes a number, pushes an entry from the variables array, or applies an
 * operator to values popped from a non-generic stack of boxed doubles. The value left once every
 * token is consumed is returned.
 */
using System;
using System.Collections;
using DrabeRelCode;

#nullable disable
namespace DrabeRelCode.Extensions;

internal static class ExpressionEvaluator
{
  public static double Evaluate(string expression, double[] variables)
  {
    string trimmed = expression.Trim();
    char[] separator = new char[shyhmb.dpdmfl(2)];
    separator[shyhmb.dpdmfl(3)] = (char) shyhmb.dpdmfl(75);
    string[] tokens = trimmed.Split(separator);
    Stack stack = new Stack();
    for (int index = shyhmb.dpdmfl(3); index < tokens.Length; index += shyhmb.dpdmfl(2))
    {
      string token = tokens[index];
      // Literal tokens go through double.Parse, which follows the current culture and throws
      // FormatException on malformed text.
      if (char.IsDigit(token[shyhmb.dpdmfl(3)]))
      {
        stack.Push((object) double.Parse(token));
      }
      else if ((int) token[shyhmb.dpdmfl(3)] == shyhmb.dpdmfl(1565))
      {
        // The tail of a variable token is parsed as the index into variables. A non-integer throws
        // FormatException, and an index outside the array throws IndexOutOfRangeException.
        stack.Push((object) variables[int.Parse(token.Substring(shyhmb.dpdmfl(2)))]);
      }
      else
      {
        // The right operand is popped first, so for subtraction and division the value pushed
        // earlier is on the left. The unary functions use only this value, and double arithmetic
        // yields infinity or NaN rather than throwing.
        double operand = (double) stack.Pop();
        double result;
        if (token == shyhme.dpdmfv("", 62746))
          result = (double) stack.Pop() + operand;
        else if (token == shyhme.dpdmfv("", 59805))
          result = (double) stack.Pop() - operand;
        else if (token == shyhme.dpdmfv("", 59726))
          result = (double) stack.Pop() * operand;
        else if (token == shyhme.dpdmfv("", 60603))
          result = (double) stack.Pop() / operand;
        else if (token == shyhme.dpdmfv("", 61142))
          result = Math.Sin(operand);
        else if (token == shyhme.dpdmfv("", 57658))
          result = Math.Cos(operand);
        else if (token == shyhme.dpdmfv("", 61749))
          result = Math.Log(operand);
        else if (token == shyhme.dpdmfv("", 59088))
          result = Math.Exp(operand);
        else if (token == shyhme.dpdmfv("", 60749))
          result = Math.Sqrt(operand);
        else
          throw new ArgumentException(shyhme.dpdmfv("", 58781) + token);
        stack.Push((object) result);
      }
    }
    // A final stack size other than the expected count means the tokens did not form a complete
    // expression.
    if (stack.Count != shyhmb.dpdmfl(2))
      throw new ArgumentException(shyhme.dpdmfv("", 62350));
    return (double) stack.Pop();
  }
}
