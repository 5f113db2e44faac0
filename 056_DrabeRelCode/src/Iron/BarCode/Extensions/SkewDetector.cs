/*
 * Estimates the dominant edge direction of an image and turns it into a skew angle. The image is
 * converted to grayscale in place, so the caller's image is changed. A 3x3 gradient with 3-10-3
 * weights runs over each interior pixel, and every pixel whose gradient magnitude exceeds the
 * threshold adds one vote to a 15-degree direction bin from 0 to 165. The fullest bin becomes the
 * dominant angle, and the result is 180 minus that angle, with 180 folded to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Iron.BarCode.Extensions
{
    internal static class SkewDetector
    {
        internal static int DetectSkewAngle(Image<Rgba32> image, double threshold = 50)
        {
            // Sobel convultion kernel Gx
            int[,] Gx = new int[,]
            {
                { -3, 0, 3 },
                { -10, 0, 10 },
                { -3, 0, 3 }
            };

            // Sobel convultion kernel Gy
            int[,] Gy = new int[,]
            {
                { -3, -10, -3 },
                { 0, 0, 0 },
                { 3, 10, 3 }
            };

            // Dictionary to count intensity of each direction
            var dict = new Dictionary<int, int>()
            {
                {0,0},
                {15,0},
                {30,0},
                {45,0},
                {60,0},
                {75,0},
                {90,0},
                {105,0},
                {120,0},
                {135,0},
                {150,0},
                {165,0}
            };
            // After grayscale the red channel serves as the intensity read below.
            image.Mutate(x => x.Grayscale());

            // Calculate Gradient
            for (int y = 1; y < image.Height - 1; y++)
            {
                // Border pixels are skipped so the 3x3 window never leaves the image; an image
                // narrower or shorter than three pixels casts no votes and yields 0.
                for (int x = 1; x < image.Width - 1; x++)
                {
                    int gradX = 0;
                    int gradY = 0;
                    for (int k = -1; k <= 1; k++)
                    {
                        for (int l = -1; l <= 1; l++)
                        {
                            // The kernels are indexed [row, column], so k selects the row offset
                            // (y) and l the column offset (x).
                            int intensity = image[x + l, y + k].R;
                            gradX += intensity * Gx[k + 1, l + 1]; // Apply Sobel algorithm on gradX
                            gradY += intensity * Gy[k + 1, l + 1]; // Apply Sobel algorithm on gradY
                        }
                    }
                    // Apply Pythagorean algorithm to calcuate gradient at angle theta and check if it is above threshold
                    if (Math.Sqrt(Math.Pow(gradX, 2) + Math.Pow(gradY, 2)) > threshold)
                    {
                        // Apply atan2 algorithm to calcualte the angle to convert it into an angle
                        double theta = Math.Atan2(gradY, gradX) * 180 / Math.PI;
                        // Atan2 gives -180 to 180 degrees; adding 180 to negatives folds opposite
                        // gradient directions onto the same edge line, e.g. gradX 0 and gradY -50
                        // give -90, which becomes 90.
                        if (theta < 0)
                        {
                            theta += 180;
                        }
                        if (theta > 180)
                        {
                            theta -= 180;
                        }
                        // Rounds to the nearest 15-degree bin: 170 gives 11.33 and bin 165, while
                        // 175 gives 11.67 and bin 180.
                        int approxTheta = (int)Math.Round(theta / 15) * 15;
                        // 180 is the same line as 0 and has no bin of its own, so it is counted
                        // under 0.
                        if (approxTheta == 180)
                        {
                            approxTheta = 0;
                        }
                        dict[approxTheta]++;
                    }
                }
            }

            // Get the angle with maximum intensity
            int angle = dict.First().Key;
            int maxValue = dict.First().Value;
            // Only a strictly larger count replaces the current best, so on a tie the bin met
            // first keeps the win.
            foreach (var item in dict)
            {
                if (item.Value > maxValue)
                {
                    angle = item.Key;
                    maxValue = item.Value;
                }
            }

            // The dominant angle is mapped to 180 minus itself, e.g. a dominant bin of 30 gives a
            // skew of 150, and a dominant bin of 0 gives 180, which becomes 0.
            int skew = 180 - angle;
            if (skew == 180)
            {
                skew = 0;
            }
            return skew;
        }
    }
}
