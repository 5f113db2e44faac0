using System.Collections.Generic;
using Obbenix.Fa.Vats.Domain.Write.Entities;
using Obbenix.Fa.Vats.Domain.Write.Models;

namespace Obbenix.Fa.Vats.Domain.Write.Services;

/// <summary>
/// Turns a batch of input postings into the VAT postings to create and delete. The stored postings
/// of the batch's invoices are loaded first, so new invoice lines and payments pair with those
/// already known.
/// </summary>
public static class InputPostingProcessor
{
    public static VatPostingsResult Process(IEnumerable<VatPosting> existingPostings, IEnumerable<InputPosting> inputPostings)
    {
        var invoiceVat = InvoiceVat.Load(existingPostings);
        var result = new VatPostingsResult([], []);

        // Applied in the given order, so a deletion and an unchanged re-addition of one posting
        // cancel out.
        foreach (var inputPosting in inputPostings)
        {
            result.AddDelta(invoiceVat.ApplyInputPosting(inputPosting));
        }

        return result;
    }
}
