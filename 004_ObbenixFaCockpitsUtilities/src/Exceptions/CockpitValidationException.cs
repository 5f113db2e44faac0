/*
 * Exception that carries an HTTP status code instead of a gRPC one, so it does not derive from
 * CockpitException. Every constructor sets Code, and Code stays writable afterwards.
 */
using System.Net;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public class CockpitValidationException : Exception
{
    public HttpStatusCode Code { get; set; }

    public CockpitValidationException(HttpStatusCode code) { Code = code; }

    public CockpitValidationException(HttpStatusCode code, string message)
        : base(message) { Code = code; }
    
    public CockpitValidationException(HttpStatusCode code, string message, Exception innerException)
        : base(message, innerException) { Code = code; }
}
