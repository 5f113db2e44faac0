/*
 * Starts the dispatch chain: a seed read through dobuln.cqlxap(803) goes to DispatchStage1, and
 * text and context pass on unchanged.
 */
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class DispatchEntry
    {
        public static void Dispatch(string text, dobtvg context)
        {
            ulong seed = (ulong)dobuln.cqlxap(803);
            DispatchStage1.Dispatch(seed, text, context);
        }
    }
}
