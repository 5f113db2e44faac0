/*
 * Callback whose handler supplies a date range through two out parameters.
 */
using System;

namespace PelriDor
{
    public delegate void FillDatesNeededEventHandler(out DateTime dateFrom, out DateTime dateUntil);
}
