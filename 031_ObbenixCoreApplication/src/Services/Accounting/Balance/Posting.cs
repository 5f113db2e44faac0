/*
 * A plain data holder for a posting's Date, Amount, AmountFc and IsDebit flag, all settable.
 */
using System;

namespace Obbenix.Core.Application.Services.Accounting.Balance
{
  public class Posting
  {
    public DateTime Date { get; set; }

    public decimal Amount { get; set; }

    public decimal AmountFc { get; set; }

    public bool IsDebit { get; set; }
  }
}
