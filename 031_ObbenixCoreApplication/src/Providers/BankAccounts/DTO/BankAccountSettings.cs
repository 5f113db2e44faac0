/*
 * Pairs a bank account name with its automation settings, which are held as a string.
 */
namespace Obbenix.Core.Application.Providers.BankAccounts.DTO
{
    public class BankAccountSettings
    {
        public string Name { get; set; }
        public string AutomationSettings { get;  set; }
    }
}
