/*
 * Evaluates a piecewise cubic function of the absolute value of x. Each of two intervals, split at
 * fixed thresholds, uses its own polynomial in nested Horner form, and any larger magnitude keeps
 * the default result.
 */
#pragma warning disable CS0618
#pragma warning disable CS0672
#pragma warning disable CS0675
#pragma warning disable CS1030

#pragma warning disable CS0414
#pragma warning disable CS1591

namespace DrabeRelCode.Extensions
{
   internal static class CubicKernel
   {
      public static double Evaluate(double x)
      {
         if (x < kytdkl.bpqynt(7))
         {
            x = -x;
         }
         double result = kytdkl.bpqynt(7);
         if (x <= kytdkl.bpqynt(4))
         {
            result = (kytdkl.bpqynt(5) * x - kytdkl.bpqynt(88)) * x * x + kytdkl.bpqynt(4);
         }
         else if (x < kytdkl.bpqynt(1))
         {
            result = ((kytdkl.bpqynt(89) * x + kytdkl.bpqynt(88)) * x - kytdkl.bpqynt(17)) * x + kytdkl.bpqynt(1);
         }
         return result;
      }
   }
}
