/*
 * Collects validation errors keyed by property or type name, each with an array of messages, under
 * one fixed summary message.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation.Results;

namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class ValidationException : ObbenixBaseException
{
    public ValidationException() : base("One or more validation failures have occurred.")
    {
    }

    public ValidationException(string type,string message) : this()
    {
        // Adds one entry with a single message; Errors already exists because its initializer runs
        // before this body.
        Errors.Add(type, new []{message});
    }
    public IDictionary<string, string[]> Errors { get; } = new Dictionary<string, string[]>();

    public ValidationException(IEnumerable<ValidationFailure> failures)
        :this()
    {
        // Messages are grouped by PropertyName, so keys are unique and Add never meets a
        // duplicate. For example, Name "required", Name "too long" and Age "negative" give Name
        // with two messages and Age with one.
        var failureGroups = failures
            .GroupBy(e => e.PropertyName, e => e.ErrorMessage);
            foreach (var failureGroup in failureGroups)
            {
                var propertyName = failureGroup.Key;
                var propertyFailures = failureGroup.ToArray();

                Errors.Add(propertyName, propertyFailures);
            }

    }
}
