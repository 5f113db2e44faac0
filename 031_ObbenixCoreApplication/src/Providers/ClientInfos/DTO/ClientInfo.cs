/*
 * Holds the client's key currency and VAT requirement; ParseCamtReportQuery compares this currency
 * with the bank account's.
 */
using Obbenix.Core.Domain.Shared.ValueObjects;

namespace Obbenix.Core.Application.Providers.ClientInfos.DTO;

public class ClientInfo
{
    public Currency Currency { get; set; }
    public bool IsVatRequired { get; set; }
}
