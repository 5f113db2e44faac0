/*
 * Another exception that carries a message only, adding no fields.
 */
namespace Obbenix.Core.Application.Exceptions;

public class MultipleBankAccountsException(string message)
	: Exception(message);
