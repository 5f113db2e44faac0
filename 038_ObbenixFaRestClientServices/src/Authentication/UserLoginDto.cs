/*
 * Pairs a user name with a password in one credential record.
 */
namespace Obbenix.Fa.Rest.Client.Services.Authentication;

public record UserLoginDto(string UserName, string Password);
