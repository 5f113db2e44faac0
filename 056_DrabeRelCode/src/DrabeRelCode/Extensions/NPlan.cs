using System;
using DrabeRelCode;
using System.Collections;

namespace DrabeRelCode.Extensions
{
    internal static class NPlan
    { /// <summary>
      /// Provides a parser that can evaluate simple postfix formulas. It supports real constants as
      /// well as the standard mathematical operators +, -, *, / and functions sin, cos, log, exp,
      /// sqrt.
      /// </summary>
      /// <param name="p_expression">The formula, with its tokens separated by spaces.</param>
      /// <param name="constants">The values referenced by constant tokens in the formula.</param>
      /// <returns>The value of the formula.</returns>
      /// <exception cref="ArgumentException">The formula holds an unknown operator or does not evaluate to a single value.</exception>
        public static double Parse(string p_expression, double[] constants)
        {
            //Trim the whitespace
            string expression = p_expression.Trim();

            //Create a stack for holding operands
            Stack stack = new Stack();

            //Split the expression string into tokens that can be evaluated
            string[] tokens = expression.Split(new char[] { ' ' });

            //Iterate each token
            for (int i = 0; i < tokens.Length; ++i)
            {
                //Get the token
                string token = tokens[i];

                //Is this a number (i.e. real constant)
                if (Char.IsDigit(token[0]) == true)
                {
                    //Parse this constant and push it to the stack
                    stack.Push(double.Parse(token));
                }
                //Is this a constant
                else if (token[0] == '%')
                {
                    //Get the constant number
                    double result = constants[int.Parse(token.Substring(1))];

                    //Push this constant value to the stack
                    stack.Push(result);
                }
                //Not a number value then it must be an operator
                else
                {
                    double op2 = (double)stack.Pop();
                    double op1;
                    switch (token)
                    {
                        case "+":
                            op1 = (double)stack.Pop();
                            //Add the operands
                            stack.Push(op1 + op2);
                            break;

                        case "-":
                            // Get the operand from the stack
                            op1 = (double)stack.Pop();

                            //Subtract the operands
                            stack.Push(op1 - op2);
                            break;

                        case "*":
                            op1 = (double)stack.Pop();

                            // Multiply the operands
                            stack.Push(op1 * op2);
                            break;

                        case "/":
                            op1 = (double)stack.Pop();

                            // Divide the operands
                            stack.Push(op1 / op2);
                            break;

                        case "sin":
                            // Sin the operand
                            stack.Push(Math.Sin(op2));
                            break;

                        case "cos":
                            // Cos the operand
                            stack.Push(Math.Cos(op2));
                            break;

                        case "log":
                            // Natural Log of the operand
                            stack.Push(Math.Log(op2));
                            break;

                        case "exp":
                            // Get the exponential of the operand
                            stack.Push(Math.Exp(op2));
                            break;

                        case "sqrt":
                            // Get the Square Root of the operand
                            stack.Push(Math.Sqrt((double)op2));
                            break;

                        default:
                            throw new ArgumentException("Invalid operator: " + token);
                    }
                }
            }

            //There should only be one item on the stack, otherwise, it didn't evaluate properly
            if (stack.Count != 1)
            {
                throw new ArgumentException("Invalid formula or constants passed in.");
            }

            //Return the result
            return (double)stack.Pop();
        }
    }
}
