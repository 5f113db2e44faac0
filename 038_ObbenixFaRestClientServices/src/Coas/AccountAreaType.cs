/*
 * Classifies an account area as Balance or Nominal, with None set to -1.
 */
namespace Obbenix.Fa.Rest.Client.Services.Coas;

public enum AccountAreaType
{
    None = -1,
    Balance = 0,
    Nominal = 1
}
