/*
 * Turns exceptions thrown by MVC actions into HTTP results with ProblemDetails bodies. The
 * constructor builds a table from exception type to handler. OnException first checks model state
 * and, only if it is valid, looks the thrown exception up in that table, falling back to a 500
 * result. Each handler picks a status code and fills a ProblemDetails or ValidationProblemDetails
 * from the exception. The filter always marks the exception handled, so the framework sends the
 * built result instead of rethrowing.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Collections.Generic;
using System;
using ValidationException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.ValidationException;
using BusinessRuleValidationException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.BusinessRuleValidationException;
using NotFoundException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.NotFoundException;
using ConflictException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.ConflictException;
using ForbiddenPermissionException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.ForbiddenPermissionException;
using TitledBusinessException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.TitledBusinessException;
using ForbiddenAccessException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.ForbiddenException;
using LocalizedException = Obbenix.Fa.BuildingBlocks.Application.Exceptions.LocalizedException;

namespace Obbenix.Modules.Api.Filters;

/// <summary>
/// API exception filter.
/// </summary>
public class ApiExceptionFilterAttribute : ExceptionFilterAttribute
{
    /// <summary>
    /// Maps an exact runtime exception type to the handler that builds its response. It is filled
    /// once in the constructor and only read afterwards, and several types share
    /// HandleBusinessException.
    /// </summary>
    private readonly IDictionary<Type, Func<Exception, IActionResult>> _exceptionHandlers;

    /// <summary>
    /// Constructor for API exception filter.
    /// </summary>
    public ApiExceptionFilterAttribute()
    {
        // Register known exception types and handlers.
        _exceptionHandlers = new Dictionary<Type, Func<Exception, IActionResult>>
            {
                { typeof(ValidationException), HandleValidationException },
                { typeof(BusinessRuleValidationException), HandleBusinessException },
                { typeof(LocalizedException), HandleBusinessException },
                { typeof(TitledBusinessException), HandleTitledBusinessException },
                { typeof(NotFoundException), HandleNotFoundException },
                { typeof(ConflictException), HandleConflictException },
                { typeof(ForbiddenPermissionException), HandleForbiddenAccessException },
                { typeof(ForbiddenAccessException), HandleForbiddenException },
                { typeof(UnauthorizedAccessException), HandleUnauthorizedAccessException },
                { typeof(ApplicationException), HandleBusinessException }
            };
    }

    /// <summary>
    /// Handle exceptions on API calls.
    /// </summary>
    /// <param name="context"></param>
    public override void OnException(ExceptionContext context)
    {
        // An invalid model state wins over the exception: any exception then yields a 400 listing
        // the model state errors, and the exception's own type and message are not used.
        IActionResult result = (context.ModelState.IsValid ? HandleException(context.Exception) : HandleInvalidModelStateException(context.ModelState));

        // Setting ExceptionHandled together with Result stops the exception from propagating and
        // makes MVC execute this result instead.
        context.ExceptionHandled = true;
        context.Result = result;
        base.OnException(context);
    }

    private IActionResult HandleException(Exception exception)
    {
        // The lookup uses the exact type, not inheritance. A subclass of a registered type, for
        // example one derived from ApplicationException, is not found here and ends in the 500
        // handler.
        if (_exceptionHandlers.TryGetValue(exception.GetType(), out Func<Exception, IActionResult>? handler))
        {
            return handler(exception);
        }

        return HandleUnknownException(exception);
    }

    /// <summary>
    /// Reached only through the table entry for ValidationException, so the exact-type lookup
    /// guarantees the cast succeeds. The exception's Errors become the errors map of a 400
    /// response.
    /// </summary>
    private IActionResult HandleValidationException(Exception inputException)
    {
        var exception = inputException as ValidationException;

        var problemDetails = new ValidationProblemDetails(exception!.Errors)
        {
            Type = "https://tools.ietf.org/html/rfc7231#section-6.5.1"
        };

        return new BadRequestObjectResult(problemDetails);
    }

    private IActionResult HandleInvalidModelStateException(ModelStateDictionary modelState)
    {
        var details = new ValidationProblemDetails(modelState)
        {
            Type = "https://tools.ietf.org/html/rfc7231#section-6.5.1"
        };

        return new BadRequestObjectResult(details);
    }

    private IActionResult HandleNotFoundException(Exception inputException)
    {
        var exception = inputException as NotFoundException;

        var details = new ProblemDetails()
        {
            Type = "https://tools.ietf.org/html/rfc7231#section-6.5.4",
            Title = "The specified resource was not found.",
            Detail = exception!.Message
        };

        return new NotFoundObjectResult(details);
    }

    /// <summary>
    /// Sends a fixed 401 body; the exception message is not included.
    /// </summary>
    private IActionResult HandleUnauthorizedAccessException(Exception context)
    {
        var response = new ProblemDetails
        {
            Status = StatusCodes.Status401Unauthorized,
            Title = "Unauthorized",
            Type = "https://tools.ietf.org/html/rfc7235#section-3.1",
        };

        return new ObjectResult(response) { StatusCode = StatusCodes.Status401Unauthorized };
    }

    private IActionResult HandleConflictException(Exception context)
    {
        var response = new ProblemDetails
        {
            Status = StatusCodes.Status409Conflict,
            Title = "Conflict",
            Detail = context.Message,
            Type = "https://tools.ietf.org/html/rfc7235",
        };

        return new ObjectResult(response) { StatusCode = StatusCodes.Status409Conflict };
    }

    private IActionResult HandleForbiddenAccessException(Exception context)
    {
        var response = new ProblemDetails
        {
            Status = StatusCodes.Status403Forbidden,
            Title = "Forbidden",
            Type = "https://tools.ietf.org/html/rfc7231#section-6.5.3",
            Detail = context.Message
        };

        return new ObjectResult(response) { StatusCode = StatusCodes.Status403Forbidden };
    }

    /// <summary>
    /// Returns no body. ForbidResult hands the response to the authentication handlers' forbid
    /// step, which sets the status.
    /// </summary>
    private IActionResult HandleForbiddenException(Exception context)
    {
        return new ForbidResult();
    }

    /// <summary>
    /// Fallback for any type not in the table: a 500 whose Title carries the exception message, or
    /// an empty string if the message is null.
    /// </summary>
    private IActionResult HandleUnknownException(Exception exception)
    {
        var response = new ProblemDetails
        {
            Status = StatusCodes.Status500InternalServerError,
            Title = exception.Message ?? "",
            Type = "https://tools.ietf.org/html/rfc7231#section-6.6.1",
        };

        return new ObjectResult(response) { StatusCode = StatusCodes.Status500InternalServerError };
    }

    /// <summary>
    /// The message appears twice in the 400 body, as Detail and as an extra message property, while
    /// the Title comes from the exception itself.
    /// </summary>
    private IActionResult HandleTitledBusinessException(Exception context)
    {
        var exception = context as TitledBusinessException;
        var problemDetails = new ProblemDetails()
        {
            Title = exception!.Title,
            Detail = exception.Message,
            Type = "https://tools.ietf.org/html/rfc7231#section-6.5.1"
        };
        problemDetails.Extensions["message"] = exception.Message;

        return new BadRequestObjectResult(problemDetails);
    }

    /// <summary>
    /// Shared by BusinessRuleValidationException, LocalizedException and ApplicationException: a
    /// 400 whose Title is the message and which sets no Detail.
    /// </summary>
    private IActionResult HandleBusinessException(Exception context)
    {
        var problemDetails = new ProblemDetails()
        {

            Title = (context.Message) ?? "",
            Type = "https://tools.ietf.org/html/rfc7231#section-6.5.1"
        };

        return new BadRequestObjectResult(problemDetails);
    }
}
