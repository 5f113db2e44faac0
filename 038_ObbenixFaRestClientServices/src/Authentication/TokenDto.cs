/*
 * Holds a single access token string as one serialisable record.
 */
namespace Obbenix.Fa.Rest.Client.Services.Authentication;

public record TokenDto(string AccessToken);
