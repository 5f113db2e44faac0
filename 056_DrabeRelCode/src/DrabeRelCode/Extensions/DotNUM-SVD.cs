/*
 * Computes a singular value decomposition A = U·diag(w)·Vᵀ of an m×n matrix with m ≥ n, overwrites
 * the input with U, and also provides two small pattern comparison measures. Decompose runs three
 * phases in order, and they share the scratch array rv1, the norm bound aa and the running scalars
 * g, s and l. First, Householder reflections reduce the matrix to bidiagonal form, with the
 * diagonal in singularValues and the superdiagonal in rv1. Second, the stored reflections are
 * accumulated into rightVectors and the matrix. Third, shifted QR sweeps drive rv1 to zero,
 * leaving unsorted, nonnegative singular values. Sign and Hypotenuse are numeric helpers for these
 * phases.
 */
using System;
using System.Linq;

using System.Numerics;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Utility class for performing SVD on doubly nested arrays of type 'double', i.e. matrices.
    /// </summary>
    internal sealed class SingularValueDecomposition
    {
        /// <summary>
        /// Computes the SVD of the matrix in place; the matrix is replaced by the left hand vectors.
        /// </summary>
        public static void Decompose(double[,] matrix, out double[] singularValues, out double[,] rightVectors)
        {
            // l1 is declared at method level because the split test sets it and the cancellation
            // step that follows then rotates column l1 of the matrix.
            int i, k, l1=0;
            int m = matrix.GetLength(0);
            int n = matrix.GetLength(1);
            // The bidiagonal reduction needs at least as many rows as columns: a 5×3 matrix gives
            // 3 singular values and a 3×3 rightVectors, while a 3×5 matrix is rejected.
            if (m < n)
            {
                throw (new ArgumentException(""));
            }

            /* allocate space for other parameters */
            singularValues = new double[n];
            rightVectors = new double[n, n];

            /* perform SVD */
            {
                int l = 0;
                // aa becomes the largest |diagonal| + |superdiagonal| sum and serves as the
                // reference in the negligibility tests |x| + aa == aa of the QR phase.
                double aa = 0, g = 0, r = 0, s = 0, scale;
                // rv1[i] holds the superdiagonal that couples singularValues[i-1] and
                // singularValues[i]. rv1[0] stays 0 because scale and g are both 0 on the first
                // pass.
                double[] rv1 = new double[n];
                double tmp;

                g = scale = aa = tmp = 0.0;

                for (i = 0; i < n; i++)
                {
                    l = i + 1;
                    // rv1[i] receives the superdiagonal g made by the previous pass's row
                    // reflection, multiplied back by that pass's scale.
                    rv1[i] = scale * g;
                    g = s = scale = 0.0;

                    if (i < m)
                    {
                        // Dividing column i (from row i down) by the sum of its absolute values
                        // keeps the square sum s from overflowing or underflowing; the scale is
                        // multiplied back afterwards.
                        for (k = i; k < m; k++)
                        {
                            scale += System.Math.Abs(matrix[k, i]);
                        }

                        // A column that is zero from row i down needs no reflection, and
                        // singularValues[i] then becomes 0.
                        if (scale != 0)
                        {
                            for (k = i; k < m; k++)
                            {
                                matrix[k, i] = matrix[k, i] / scale;
                                s += matrix[k, i] * matrix[k, i];
                            }

                            r = System.Math.Sqrt(s);
                            // g takes the sign opposite to matrix[i,i], so matrix[i,i] - g adds
                            // magnitudes instead of cancelling them. For column (3,4): scale 7, s
                            // = 25/49, g = -5/7 and tmp = -40/49; after rescaling, the stored
                            // vector is (8,4) and singularValues[i] is -5.
                            g = -Sign(r, matrix[i, i]);
                            tmp = matrix[i, i] * g - s;
                            matrix[i, i] -= g;

                            // Every column to the right is projected onto the Householder vector
                            // now held in column i and corrected by r = s/tmp, which applies the
                            // reflection to the rest of the matrix.
                            if (i != n - 1)
                            {
                                for (int j = l; j < n; j++)
                                {
                                    s = 0.0;
                                    for (k = i; k < m; k++)
                                    {
                                        s += (matrix[k, i] * matrix[k, j]);
                                    }
                                    r = s / tmp;
                                    for (k = i; k < m; k++)
                                    {
                                        matrix[k, j] += (r * matrix[k, i]);
                                    }
                                }
                            }

                            // Column i keeps the rescaled Householder vector so that the left
                            // accumulation phase can rebuild U from it.
                            for (k = i; k < m; k++)
                            {
                                matrix[k, i] *= scale;
                            }
                        }
                    }

                    singularValues[i] = scale * g;
                    g = s = scale = 0.0;

                    // The row reflection zeroes row i beyond column i+1. It is skipped for the
                    // last column, where nothing lies to the right of the diagonal.
                    if (i < m && i != n - 1)
                    {
                        for (k = l; k < n; k++)
                        {
                            scale += System.Math.Abs(matrix[i, k]);
                        }

                        if (scale != 0)
                        {
                            for (k = l; k < n; k++)
                            {
                                matrix[i, k] = matrix[i, k] / scale;
                                s += matrix[i, k] * matrix[i, k];
                            }

                            r = System.Math.Sqrt(s);
                            g = -Sign(r, matrix[i, l]);
                            tmp = matrix[i, l] * g - s;
                            matrix[i, l] -= g;
                            // rv1 serves here as scratch for the scaled reflection vector. Each
                            // entry rv1[j] is finally set at the top of pass j, so this scratch
                            // use does not survive.
                            for (k = l; k < n; k++)
                            {
                                rv1[k] = matrix[i, k] / tmp;
                            }

                            // The row reflection is applied to every later row j, with s as the
                            // dot product of row j and the vector stored in row i.
                            if (i != m - 1)
                            {
                                for (int j = l; j < m; j++)
                                {
                                    s = 0.0;
                                    for (k = l; k < n; k++)
                                    {
                                        s += (matrix[j, k] * matrix[i, k]);
                                    }
                                    for (k = l; k < n; k++)
                                    {
                                        matrix[j, k] += (s * rv1[k]);
                                    }
                                }
                            }

                            for (k = l; k < n; k++)
                            {
                                matrix[i, k] *= scale;
                            }
                        }
                    }

                    aa = System.Math.Max(aa, System.Math.Abs(singularValues[i]) + System.Math.Abs(rv1[i]));

                } /* end for i */

                /* accumulate the right hand transformation */
                for (i = n - 1; i >= 0; i--)
                {
                    // The loop runs from the last column backwards, so each reflection stored in
                    // row i acts on the trailing block of rightVectors that is already built. For
                    // i = n-1 only the diagonal 1 is set; after that, g and l carry rv1[i+1] and
                    // i+1 from the previous pass.
                    if (i < n - 1)
                    {
                        // A zero g means no row reflection was made for this row, so only the
                        // identity row and column are written.
                        if (g != 0)
                        {
                            for (int j = l; j < (n); j++)
                            {
                                rightVectors[j, i] = (matrix[i, j] / matrix[i, l]) / g; /* double division to avoid underflow */
                            }

                            for (int j = l; j < (n); j++)
                            {
                                s = 0.0;

                                for (k = l; k < n; k++)
                                {
                                    s += matrix[i, k] * rightVectors[k, j];
                                }

                                for (k = l; k < n; k++)
                                {
                                    rightVectors[k, j] += (s * rightVectors[k, i]);
                                }
                            }
                        }
                        // Clearing row and column i beyond the diagonal, before rightVectors[i,i]
                        // is set to 1, leaves an identity border around the trailing block.
                        for (int j = l; j < n; j++)
                        {
                            rightVectors[i, j] = rightVectors[j, i] = 0.0;
                        }
                    }
                    rightVectors[i, i] = 1.0;
                    g = rv1[i];
                    l = i;
                }

                /* accumulate the left hand transformation */
                for (i = n - 1; i >= 0; i--)
                {
                    // Column i holds a Householder vector and is turned in place into column i of
                    // U. Working from the last column backwards means later columns are complete
                    // when earlier ones are built.
                    l = i + 1;
                    g = singularValues[i];
                    if (i < n - 1)
                    {
                        for (int j = l; j < (n); j++)
                        {
                            matrix[i, j] = 0;
                        }
                    }

                    // When the diagonal is zero, the column is cleared and ends as the i-th unit
                    // vector after the increment below.
                    if (g != 0)
                    {
                        g = 1 / g;
                        if (i != n - 1)
                        {
                            for (int j = l; j < n; j++)
                            {
                                s = 0.0;
                                for (k = l; k < m; k++)
                                {
                                    s += matrix[k, i] * matrix[k, j];
                                }
                                // Dividing first by matrix[i,i] and then multiplying by
                                // 1/singularValues[i] mirrors the two-step division used for
                                // rightVectors.
                                r = (s / matrix[i, i]) * g;

                                for (k = i; k < m; k++)
                                {
                                    matrix[k, j] += r * matrix[k, i];
                                }
                            }
                        }
                        for (k = i; k < m; k++)
                        {
                            matrix[k, i] *= g;
                        }
                    }
                    else
                    {
                        for (k = i; k < m; k++)
                        {
                            matrix[k, i] = 0;
                        }
                    }
                    // Adding 1 on the diagonal completes the column of U; in the zero-diagonal
                    // case it leaves exactly the unit vector e_i.
                    ++matrix[i, i];
                }

                /* diagonalize the bidiagonal form */
                for (k = n - 1; k >= 0; k--)
                {           /* loop over singular values */
                    // Each singular value gets up to 30 implicit-shift QR sweeps; k moves up only
                    // once rv1[k] is negligible.
                    for (int its = 1; its <= 30; its++)
                    {         /* loop over allowed iterations */
                        double c, f, h, x, y, z;
                        bool flag = true;

                        // The loop searches upward from k for the first negligible superdiagonal
                        // rv1[l] (flag becomes false) or negligible diagonal singularValues[l-1]
                        // (flag stays true). Because rv1[0] is always 0, it stops at l = 0 at the
                        // latest, before singularValues[-1] would be read.
                        for (l = k; l >= 0; l--)
                        {    /* test for splitting */
                            l1 = l - 1;
                            if (System.Math.Abs(rv1[l]) + aa == aa)
                            {
                                flag = false;
                                break;
                            }
                            if (System.Math.Abs(singularValues[l1]) + aa == aa)
                            {
                                break;
                            }
                        }

                        // With a negligible diagonal at l-1, Givens rotations move rv1[l..k] out
                        // of the bidiagonal, rotating columns l1 and i of the left vectors.
                        if (flag)
                        { /* cancellation of rv1[l], if l>1 */
                            c = 0.0;
                            s = 1.0;
                            for (i = l; i <= k; i++)
                            {
                                f = s * rv1[i];
                                if (System.Math.Abs(f) + aa != aa)
                                {
                                    g = singularValues[i];
                                    h = Hypotenuse(f, g);
                                    singularValues[i] = h;
                                    h = 1.0 / h;
                                    c = g * h;
                                    s = -f * h;
                                    for (int j = 0; j < m; j++)
                                    {
                                        y = matrix[j, l1];
                                        z = matrix[j, i];
                                        matrix[j, l1] = y * c + z * s;
                                        matrix[j, i] = z * c - y * s;
                                    }
                                } /* end if */
                            } /* end for i */
                        } /* end if */

                        z = singularValues[k];
                        // l == k means rv1[k] is negligible, so singularValues[k] is final. A
                        // negative value is flipped, and column k of rightVectors is negated so
                        // the product U·W·Vᵀ is unchanged.
                        if (l == k)
                        { /* convergence */
                            if (z < 0)
                            { /* singular value is made nonnegative */
                                singularValues[k] = -z;
                                for (int j = 0; j < n; j++)
                                {
                                    rightVectors[j, k] = -rightVectors[j, k];
                                }
                            }
                            break;
                        }

                        // If 30 sweeps pass without a split, the routine stops with an exception
                        // instead of returning unconverged values.
                        if (its == 30)
                        {
                            throw new ApplicationException("");
                        }

                        /* shift from bottom 2 by 2 minor */
                        x = singularValues[l];
                        l1 = k - 1;
                        y = singularValues[l1];
                        g = rv1[l1];
                        h = rv1[k];
                        // f, together with the next two lines, sets the first rotation of the
                        // sweep from the bottom 2×2 block, using y = singularValues[k-1], z =
                        // singularValues[k], g = rv1[k-1], h = rv1[k] and x = singularValues[l].
                        f = ((y - z) * (y + z) + (g - h) * (g + h)) / (2.0 * h * y);
                        g = Hypotenuse(f, 1.0);
                        f = ((x - z) * (x + z) + h * (y / (f + Sign(g, f)) - h)) / x;

                        /* transformation */
                        c = s = 1.0;

                        // This loop chases the bulge from l down to k. A right rotation (c,s) on
                        // columns j and i updates rv1 and rightVectors, then a left rotation
                        // updates singularValues and the same columns of the matrix.
                        for (int j = l; j <= l1; j++)
                        {
                            i = j + 1;
                            g = rv1[i];
                            y = singularValues[i];
                            h = s * g;
                            g = c * g;
                            z = Hypotenuse(f, h);
                            rv1[j] = z;
                            c = f / z;
                            s = h / z;
                            f = x * c + g * s;
                            g = g * c - x * s;
                            h = y * s;
                            y = y * c;

                            for (int jj = 0; jj < n; jj++)
                            {
                                x = rightVectors[jj, j];
                                z = rightVectors[jj, i];
                                rightVectors[jj, j] = x * c + z * s;
                                rightVectors[jj, i] = z * c - x * s;
                            }

                            z = Hypotenuse(f, h);
                            singularValues[j] = z;

                            // If z is 0, the left rotation reuses the c and s of the right
                            // rotation.
                            if (z != 0)
                            {
                                z = 1.0 / z;
                                c = f * z;
                                s = h * z;
                            }

                            f = (c * g) + (s * y);
                            x = (c * y) - (s * g);
                            for (int jj = 0; jj < m; jj++)
                            {
                                y = matrix[jj, j];
                                z = matrix[jj, i];
                                matrix[jj, j] = y * c + z * s;
                                matrix[jj, i] = z * c - y * s;
                            }
                        } /* end for j */

                        // rv1[l] lies at the split and is zeroed; rv1[k] and singularValues[k]
                        // take the values left at the end of the chase.
                        rv1[l] = 0.0;
                        rv1[k] = f;
                        singularValues[k] = x;
                    }
                }
            }
        }


        /// <summary>
        /// Returns |magnitude| with the sign of sign, treating zero as positive: Sign(5, -2) = -5
        /// and Sign(-5, 0) = 5.
        /// </summary>
        private static double Sign(double magnitude, double sign)
        {
            return sign >= 0 ? System.Math.Abs(magnitude) : -System.Math.Abs(magnitude);
        }

        /// <summary>
        /// Computes sqrt(a² + b²) by factoring out the larger magnitude so the squares cannot
        /// overflow. For (3,4): 4·sqrt(1 + 0.5625) = 5. For (0,0) it returns 0 without dividing.
        /// </summary>
        private static double Hypotenuse(double first, double second)
        {
            double c;

            double aa = System.Math.Abs(first);
            double g;

            double bb = System.Math.Abs(second);

            if (aa > bb)
            {
                g = bb / aa;
                c = aa * System.Math.Sqrt(1.0 + g * g);
            }
            else if (bb > 0.0)
            {
                g = aa / bb;
                c = bb * System.Math.Sqrt(1.0 + g * g);
            }
            else
            {
                c = 0.0;
            }
            return c;
        }
    }

    /// <summary>
    /// Pattern distance that counts the positions in which two patterns differ
    /// </summary>
    internal sealed class MismatchCountDistance : IDistanceMeasure
    {
        /// <summary>
        /// Custom Pattern Matching: counts the differing elements (0 = exact match)
        /// </summary>
        public double ComputeDistance(double[] first, double[] second)
        {
            // Positions are counted with an exact != comparison: [1,2,3] against [1,5,3] gives 1,
            // two empty arrays give 0, and NaN counts as a mismatch even against NaN.
            double gg = 0;

            // Arrays of unequal length are rejected rather than compared over the shorter length.
            if (first.Length != second.Length)
            {
                throw (new ArgumentException());
            }

            for (int i = 0; i < first.Length; i += 1)
            {
                if (first[i] != second[i]) ++gg;
            }

            return gg;
        }
    }

    /// <summary>
    /// Similarity measure: returns the normalized value 1 / (1 + distance)
    /// </summary>
    internal sealed class SvdSimilarity : ISimilarityMeasure
    {
        /// <summary>
        /// Returns the similarity of the two patterns, normalized from their distance
        /// </summary>
        public double ComputeSimilarity(double[] first, double[] second)
        {
            // The similarity is 1/(1+d), where d is the distance from a new PatternDistance; d = 0
            // gives 1 and d = 3 gives 0.25.
            PatternDistance lk;

            double res = 0;

            // compute distance
            lk = new PatternDistance();

            // compute normalized similarity
            res = 1.0 / (1.0 + lk.ComputeDistance(first, second));

            return res;
        }
    }
}
