/*
 * A rate that applies from DateFrom onward; ParseCamtReportQuery uses the last one dated on or
 * before a transaction.
 */
using System;

namespace Obbenix.Core.Application.Providers.Currencies.DTO
{
    public class CurrencyRate
    {
        public DateTime DateFrom { get; set; }
        public decimal Rate { get; set; }
    }
}
