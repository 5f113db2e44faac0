/*
 * Holds a fiscal year's id together with its start and end dates, all as settable properties.
 */
using System;

namespace Obbenix.Core.Application.Providers.FiscalYears.DTO
{
    public class FiscalYear
    {
        public int Id { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
    }
}
