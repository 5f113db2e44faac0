/*
 * Holds the fixed settings for one detection model: input size and channels, class count, strides,
 * anchors, output shape, the three thresholds, labels, parameters and model type.
 */
using System.Collections.Generic;
using IronSoftware.DetectionScorer;

namespace Iron.BarCode.Extensions
{
    internal record DetectionModelSettings
(int InputWidth, int InputHeight, int ChannelCount, int ClassCount, int[] Strides, int[][][] Anchors, int[] OutputShape, float ConfidenceThreshold, float NmsThreshold, float ScoreThreshold, string[] Labels, List<suwwyn> Parameters, DetectionModelType ModelType);
}
