namespace Obbenix.Reporting.Application.Domain.Exceptions.Api;

/// <summary>
/// Body of an error answer (400, 401, 404) of the API.
/// </summary>
public record ErrorResponse(string Message);

/// <summary>
/// Body of an error answer that carries a typed error value.
/// </summary>
public record ErrorResponse<T>(T Error);
