/*
 * Evaluates a column formula with NCalc, where bracketed names such as [Sales] refer to entries in
 * the balances map. Each name is matched case-insensitively to a balance key, replaced by a
 * generated parameter and bound to that balance's value. Tax and Discount are added as custom
 * functions. Division by zero yields an empty amount, and other failures surface as
 * CockpitColumnException.
 */
using System.Text.RegularExpressions;
using NCalc;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Services.Formula
{
    public partial class NCalcEvaluator : IFormulaEvaluator
    {
        public Amount Evaluate(string expression, IDictionary<string, Amount> balances)
        {
            try
            {
                var hashMap = new Dictionary<string, string>();
                var replaced = ConvertToHashedExpression(expression, balances, hashMap);

                var formula = new Expression(replaced);

                foreach (var mapping in hashMap)
                {
                    formula.Parameters[mapping.Key] = balances[mapping.Value].Value;
                }

                RegisterCustomFunctions(formula);

                // A literal zero divisor, for example "[A]/0", returns an empty amount at once.
                // "/0.5" and "/05" do not match, and "/ 0" with a space is left to the evaluation.
                if (Regex.IsMatch(replaced, @"/0(?![.\d])")) return Amount.Empty;
                return Amount.Of(Convert.ToDecimal(formula.Evaluate()));
            }
            catch (DivideByZeroException)
            {
                return Amount.Empty;
            }
            catch (CockpitColumnException)
            {
                // Undefined-variable errors from the replacement step pass through unwrapped.
                // Other exceptions, including the argument-count checks of the custom functions,
                // are wrapped with their message.
                throw;
            }
            catch (Exception ex)
            {
                throw new CockpitColumnException($"Expression Error: {ex.Message}");
            }
        }

        private static string ConvertToHashedExpression(
            string expression,
            IDictionary<string, Amount> balances,
            Dictionary<string, string> hashMap)
        {
            var counter = 1;
            return ParamRegex().Replace(
                expression,
                match =>
                {
                    var variableName = match.Groups[1].Value;
                    var key = balances.Keys.FirstOrDefault(
                        k => string.Equals(k, variableName, StringComparison.OrdinalIgnoreCase))
                        ?? throw new CockpitColumnException($"Undefined variable: {variableName}");

                    // Each occurrence gets its own parameter, even when a name repeats: "[a]+[A]"
                    // becomes "pparramm1+pparramm2", and both are bound to the same key.
                    var paramName = $"pparramm{counter++}";
                    hashMap[paramName] = key;
                    return paramName;
                });
        }

        private static void RegisterCustomFunctions(Expression e)
        {
            e.EvaluateFunction += (name, args) =>
            {
                if (name.Equals("Tax", StringComparison.OrdinalIgnoreCase))
                {
                    if (args.Parameters.Length != 2)
                        throw new ArgumentException("Tax function requires exactly 2 arguments");

                    // The second argument goes through Convert.ToInt32, which rounds. So Tax(200,
                    // 8) gives 200 * 8 / 100 = 16, and a rate of 7.5 is used as 8.
                    args.Result = (decimal)(Convert.ToDouble(args.Parameters[0].Evaluate()) *
                                            Convert.ToInt32(args.Parameters[1].Evaluate()) / 100);
                }

                if (name.Equals("Discount", StringComparison.OrdinalIgnoreCase))
                {
                    if (args.Parameters.Length != 2)
                        throw new ArgumentException("Discount function requires exactly 2 arguments");

                    var value = Convert.ToDouble(args.Parameters[0].Evaluate());
                    var percent = Convert.ToDouble(args.Parameters[1].Evaluate());
                    // Discount(200, 10) gives 200 - 200 * 10 / 100 = 180, computed in double
                    // before the cast to decimal.
                    args.Result = (decimal)(value - (value * percent / 100));
                }
            };
        }

        /// <summary>
        /// The match is non-greedy, so "[A]+[B]" gives two matches, A and B, rather than one match
        /// spanning both.
        /// </summary>
        [GeneratedRegex(@"\[(.*?)\]")]
        private static partial Regex ParamRegex();
    }
}
