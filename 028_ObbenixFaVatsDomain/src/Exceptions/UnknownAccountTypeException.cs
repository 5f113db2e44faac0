/*
 * Internal VatModuleException raised by AccountType.Of for codes outside 1 to 4.
 */
namespace Obbenix.Fa.Vats.Domain.Exceptions;

class UnknownAccountTypeException(string message) : VatModuleException(message);
