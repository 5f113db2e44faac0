/*
 * Composite format strings for ExceptionBuilder.Build, where {0} receives the parameter name and
 * {1} the first extra name. IdMismatch therefore needs both values, which Throw.IfNotEqual
 * supplies.
 */
namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

public static class ExceptionMessages
{
    public const string ValueIsNull = "Value \"{0}\" is null";
    public const string ValueIsNullOrEmpty = "Value \"{0}\" is null or empty";
    public const string EntityNotFound = "\"{0}\" not found";
    public const string IdMismatch = "Route Id \"{0}'\" is not equal to entity Id \"{1}\"";
    public const string DomainCreationFailed = "Can not create object \"{0}\": Value is not valid for: \"{1}\"";
}
