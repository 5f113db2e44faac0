/*
 * Describes a bank account: id, name, account number, IBAN and alternative IBAN, the linked ledger
 * Account, and whether the account is kept in the key currency. The constructor sets every value,
 * and the setters are private.
 */
using Obbenix.Core.Domain.Shared.ValueObjects;

namespace Obbenix.Core.Application.Providers.BankAccounts.DTO;

public class BankAccount
{
    public BankAccount(
        int id,
        string name,
        string accountNum,
        string Iban,
        string AltIban, 
        Account account,
        bool isKeyCurrency)
    { 
        Id = id;
        Name = name;
        AccountNum = accountNum;
        IBAN = Iban;
        // The parameter has the same name as the property, so this. is needed to assign the
        // property instead of assigning the parameter to itself.
        this.AltIban = AltIban;
        Account = account;
        IsKeyCurrency = isKeyCurrency;
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public string AccountNum { get; private set; }
    public string IBAN { get; private set; }
    public string AltIban { get; private set; }
    public Account Account { get; private set; }

    public bool IsKeyCurrency { get; private set; }
}
