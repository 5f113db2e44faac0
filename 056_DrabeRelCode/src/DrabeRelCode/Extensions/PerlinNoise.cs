/*
 * Produces one-dimensional layered noise: Compute adds several octaves of SmoothNoise, and each
 * octave uses its own sample frequency and amplitude. SmoothNoise blends two hashed integer
 * lattice values with Interpolate. The integer hash is deterministic, so the same x and settings
 * always give the same sum. The four-argument constructor sets every tuning value, and the
 * properties can change them between calls.
 */
using System;

namespace DrabeRelCode.Extensions {
    internal sealed class PerlinNoise {
        public double Frequency {
            get {
                return this.frequency;
            }
            set {
                this.frequency = value;
            }
        }

        public double Amplitude {
            get {
                return this.amplitude;
            }
            set {
                this.amplitude = value;
            }
        }

        public double Persistence {
            get {
                return this.persistence;
            }
            set {
                this.persistence = value;
            }
        }

        public int Octaves {
            get {
                return this.octaves;
            }
            set {
                // The setter clamps the octave count between two bounds, but the constructors
                // write the field directly, so their counts are not clamped.
                this.octaves = Math.Max(wcrmye.sqfrgc(2), Math.Min(wcrmye.sqfrgc(75), value));
            }
        }

        /// <summary>
        /// These defaults apply when the parameterless constructor is used, and also cover any
        /// fields the two-argument constructor leaves unset.
        /// </summary>
        private double frequency = wcrmye.sqfrgf(2);
        private double amplitude = wcrmye.sqfrgf(2);
        private double persistence = wcrmye.sqfrgf(29);
        private int octaves = wcrmye.sqfrgc(10);

        public PerlinNoise() {
        }
        public PerlinNoise(int octaves, double persistence) {
            this.octaves = octaves;
            this.persistence = persistence;
        }
        public PerlinNoise(int octaves, double persistence, double frequency, double amplitude) {
            this.octaves = octaves;
            this.persistence = persistence;
            this.frequency = frequency;
            this.amplitude = amplitude;
        }
        public double Compute(double x) {
            double currentFrequency = this.frequency;
            // If the octave count is at or below this starting counter, the loop never runs and
            // the initial sum is returned unchanged.
            int octave = wcrmye.sqfrgc(3);
            double sum = wcrmye.sqfrgf(11);
            double currentAmplitude = this.amplitude;
            while (octave < this.octaves) {
                sum += this.SmoothNoise(x * currentFrequency) * currentAmplitude;
                // Each octave multiplies the frequency by a fixed factor and the amplitude by
                // Persistence, so later octaves are scaled by successive powers of Persistence.
                currentFrequency *= wcrmye.sqfrgf(1);
                currentAmplitude *= this.persistence;
                octave += wcrmye.sqfrgc(2);
            }
            return sum;
        }
        private double IntegerNoise(int n) {
            // The shift-xor and polynomial steps run on int, so the products can overflow; in the
            // default unchecked context they wrap. The mask then keeps only part of the result
            // before it is scaled to a double.
            int num = (n << wcrmye.sqfrgc(51) ^ n);
            return wcrmye.sqfrgf(2) - (double)(num * (num * num * wcrmye.sqfrgc(137) + wcrmye.sqfrgc(138)) + wcrmye.sqfrgc(139) & wcrmye.sqfrgc(95)) / wcrmye.sqfrgf(75);
        }
        private double IntegerNoise2D(int x, int y) {
            // Folds the two coordinates into one int so that the same hash as in IntegerNoise can
            // be applied.
            int num = x + y * wcrmye.sqfrgc(140);
            num = (num << wcrmye.sqfrgc(51) ^ num);
            return wcrmye.sqfrgf(2) - (double)(num * (num * num * wcrmye.sqfrgc(137) + wcrmye.sqfrgc(138)) + wcrmye.sqfrgc(139) & wcrmye.sqfrgc(95)) / wcrmye.sqfrgf(75);
        }
        private double SmoothNoise(double x) {
            // The cast truncates toward zero: x = 2.75 gives 2 with fraction 0.75, but x = -1.25
            // gives -1 with fraction -0.25.
            int num = (int)x;
            double fraction = x - (double)num;
            return this.Interpolate(this.IntegerNoise(num), this.IntegerNoise(num + wcrmye.sqfrgc(2)), fraction);
        }
        private double SmoothNoise2D(double x, double y) {
            int num = (int)x;
            double fractionX = x - (double)num;
            int num2 = (int)y;
            double fractionY = y - (double)num2;
            // The four corner values are blended along x into top and bottom rows, and then those
            // rows are blended along y.
            double topLeft = this.IntegerNoise2D(num, num2);
            double topRight = this.IntegerNoise2D(num + wcrmye.sqfrgc(2), num2);
            double top = this.Interpolate(topLeft, topRight, fractionX);
            double bottomLeft = this.IntegerNoise2D(num, num2 + wcrmye.sqfrgc(2));
            double bottomRight = this.IntegerNoise2D(num + wcrmye.sqfrgc(2), num2 + wcrmye.sqfrgc(2));
            double bottom = this.Interpolate(bottomLeft, bottomRight, fractionX);
            return this.Interpolate(top, bottom, fractionY);
        }
        private double Interpolate(double a, double b, double t) {
            // The weight comes from the cosine of the scaled t. The two weights, (constant − num)
            // and num, always add up to that same constant.
            double num = (wcrmye.sqfrgf(2) - Math.Cos(t * wcrmye.sqfrgf(8))) * wcrmye.sqfrgf(14);
            return a * (wcrmye.sqfrgf(2) - num) + b * num;
        }
    }
}
