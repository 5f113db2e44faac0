/*
 * Exception type that carries only a message and adds no data.
 */
namespace Obbenix.Core.Application.Exceptions;

public class BankAccountNotFoundException(string message)
	: Exception(message);
