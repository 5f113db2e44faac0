/*
 * Implements IFunctions: each method reads only the context's Value and returns whatever the
 * matching primary or secondary factory builds from it.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class Functions : IFunctions
    {
        public PrimaryFunction CreatePrimary(FunctionContext context)
        {
            return PrimaryFunctionFactory.Create(context.Value);
        }

        public SecondaryFunction CreateSecondary(FunctionContext context)
        {
            return SecondaryFunctionFactory.Create(context.Value);
        }
    }
}
