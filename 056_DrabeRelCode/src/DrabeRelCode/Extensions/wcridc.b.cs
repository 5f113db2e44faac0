/*
 * Computes the Pearson correlation of two equal-length samples in one pass, from running sums of
 * values, squares and products.
 */
namespace DrabeRelCode.Extensions {
    using System;
    
    
    internal sealed class wcridc : wcridb {
        
        public double rmihnc(double[] x, double[] y) {
            double sumX = 0;
            double sumY = 0;
            double sumXX = 0;
            double sumYY = 0;
            double sumXY = 0;
            int count = x.Length;
            if (count != y.Length) {
                throw new ArgumentException("");
            }
            for (int i = 0; i < count; i++) {
                double valueX = x[i];
                double valueY = y[i];
                sumX += valueX;
                sumY += valueY;
                sumXX += valueX * valueX;
                sumYY += valueY * valueY;
                sumXY += valueX * valueY;
            }
            // Both terms are scaled by count, which cancels in the ratio; for example, x={1,2,3}
            // and y={2,4,6} give 4/sqrt(2*8)=1.
            double covariance = sumXY - sumX * sumY / count;
            double deviation = Math.Sqrt((sumXX - sumX * sumX / count) * (sumYY - sumY * sumY / count));
            // If either sample is constant, the deviation is zero, so 0 is returned instead of
            // dividing by it.
            if (deviation != 0) {
                return covariance / deviation;
            }
            return 0;
        }
    }
}
