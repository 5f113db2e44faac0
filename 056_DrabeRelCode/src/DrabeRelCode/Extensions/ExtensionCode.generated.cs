/*
 * Builds a 2D float grid by sampling a noise source at coordinates shifted by a random offset,
 * then scaling and clamping each sample; Reseed picks a new offset so later maps differ.
 * RankedCandidate holds scored entries and orders them by score, highest first.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class NoiseMapGenerator : wcrhxc
    {
        private int offset;
        private wcrids noise = new wcrids(wcrmye.sqfrgc(4), wcrmye.sqfrgf(14), wcrmye.sqfrgf(28), wcrmye.sqfrgf(2));
        private System.Random random = new System.Random();
        public NoiseMapGenerator()
        {
            Reseed();
        }
        public float[,] GenerateMap(int width, int height)
        {
            // Indexed [row, column]; any cell the loops skip keeps the default 0.
            float[,] map = new float[height, width];
            for (int y = wcrmye.sqfrgc(3); y < height; y += wcrmye.sqfrgc(2))
            {
                for (int x = wcrmye.sqfrgc(3); x < width; x = x + wcrmye.sqfrgc(2))
                {
                    // The sample is scaled and shifted, then clamped with Min and Max so it stays
                    // between the two bounds.
                    map[y, x] = System.Math.Max(wcrmye.sqfrge(10), System.Math.Min(wcrmye.sqfrge(13), (float)noise.wsjmgm(x + offset, y + offset) * wcrmye.sqfrge(3) + wcrmye.sqfrge(3)));
                }
            }
            return map;
        }
        public void Reseed()
        {
            // Random.Next excludes its bound; the same offset shifts both axes.
            offset = random.Next(wcrmye.sqfrgc(112));
        }
    }
}
namespace DrabeRelCode.Extensions
{
    internal sealed class RankedCandidate
        :
         System.IComparable
    {
        public readonly double Position;
        public readonly short Index;
        public readonly short Score;
        public readonly double Value;
        public RankedCandidate(double position, short index, short score, double value)
        {
            Position = position;
            Value = value;
            Score = score;
            Index = index;
        }

        /// <summary>
        /// Negation makes higher scores sort first; equal scores return 0.
        /// </summary>
        public int CompareTo(object value)
        {
            return -this.Score.CompareTo(((RankedCandidate)value).Score);
        }
    }
}
