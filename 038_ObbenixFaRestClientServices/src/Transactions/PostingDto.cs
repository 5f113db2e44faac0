/*
 * A single transaction posting line: account, debit flag, amount, VAT and text.
 */
global using System;

namespace Obbenix.Fa.Rest.Client.Services.Transactions;

public record PostingDto(Guid Id, string AccountCode, bool Debit, decimal Amount, string VatCode, decimal VatAmount, string Text);
