/*
 * Flags enum for expression types, holding only ET_ARITHMETIC, valued 1.
 */
using System;

namespace IxtaVik
{
    [Flags]
    public enum ExpressionTypePolish
    {
        ET_ARITHMETIC = 0x0001,
    }
}
