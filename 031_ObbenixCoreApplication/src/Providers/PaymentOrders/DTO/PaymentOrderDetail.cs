/*
 * Carries the identifier of a payment run as a settable Guid, with an empty parameterless
 * constructor.
 */
using System;

namespace Obbenix.Core.Application.Providers.PaymentOrders.DTO;

public class PaymentOrderDetail
{
    #region Const
    public PaymentOrderDetail() 
    { 
    }
    #endregion

    #region Prop

    public Guid PaymentRunId { get; set; }

    #endregion
}
