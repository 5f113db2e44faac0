/*
 * Turns a distance between two arrays into a similarity by subtracting it from a fixed value.
 */
using System;
namespace DrabeRelCode.Extensions
{
internal sealed class wcridt : wcricn
{
public Double psfobv(Double[] first, Double[] second)
{
Double similarity;
wcridq distanceMeasure = new wcridq();
// A larger distance gives a lower similarity; a zero distance returns wcrmye.sqfrgf(2) unchanged.
similarity = wcrmye.sqfrgf(2) - distanceMeasure.rmihnc(first, second);
return similarity;
}
}
}
