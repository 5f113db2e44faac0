/*
 * Vat pairs an id with a code. VatPeriod, which is internal to the assembly, holds a start date
 * set by its constructor and a read-only list of Vat entries.
 */
using System;
using System.Collections.Generic;

namespace Obbenix.Core.Application.Providers.Vats.DTO
{
    public class Vat
    {
        public int Id { get; set; }
        public string  Code { get; set; }
    }

    class VatPeriod
    {
		public VatPeriod(DateTime dateFrom) 
        {
			DateFrom = dateFrom;
		}
		public DateTime DateFrom { get; }

        public IReadOnlyList<Vat> Rate { get; }
    }
}
