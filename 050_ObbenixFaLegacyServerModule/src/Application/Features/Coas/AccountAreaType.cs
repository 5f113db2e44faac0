namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

/// <summary>
/// The kind of an account area as the queries return it: balanceOrNominal 1 is a balance area (0),
/// any other value a nominal one (1).
/// </summary>
public enum AccountAreaType
{
    Balance = 0,
    Nominal = 1
}
