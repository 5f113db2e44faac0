/*
 * Holds the default cash, cost and revenue account codes as plain settable strings.
 */
namespace Obbenix.Core.Application.Providers.Defaults.DTO;

public class DefaultsInfo
{
    public string CashAccountCode { get; set; }
    public string CostAccountCode { get; set; }
    public string RevenueAccountCode { get; set; }
}
