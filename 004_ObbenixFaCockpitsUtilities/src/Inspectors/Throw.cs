/*
 * Guard helpers that throw when a condition fails. Some throw an exception the caller supplies,
 * and others build one through ExceptionBuilder from ExceptionMessages templates.
 */
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Exceptions.Builder;
using System.Collections.Generic;

namespace Obbenix.Fa.Cockpits.Utilities.Inspectors;

public static class Throw
{
    public static void Exception(Exception exception)
    {
        throw exception;
    }
    
    public static void IfNull<T>(T obj, string paramName) where T : class
    {
        if (obj != null) return;

        throw ExceptionBuilder.Build(ExceptionType.NullValueException, ExceptionMessages.ValueIsNull, paramName);
    }
    
    /// <summary>
    /// This compares against default(T), so for value types a default value such as 0 or false also
    /// throws.
    /// </summary>
    public static void IfNull<T>(T obj, CockpitException exception)
    {
        if (EqualityComparer<T>.Default.Equals(obj, default(T)))
        {
            throw exception;
        }
    }
    
    /// <summary>
    /// Throws when obj differs from default(T), for example 5 for an int or any non-null reference.
    /// </summary>
    public static void IfNotNullOrDefault<T>(T obj, CockpitException exception)
    {
        if (!EqualityComparer<T>.Default.Equals(obj, default(T)))
        {
            if (!object.Equals(obj, null))
            {
                throw exception;
            }
        }
    }
    
    /// <summary>
    /// The message uses the type name. For T named Cockpit it reads "\"Cockpit\" not found". A
    /// value-type default also counts as missing.
    /// </summary>
    public static void IfEntityNull<T>(T obj)
    {
        if (EqualityComparer<T>.Default.Equals(obj, default(T)))
        {
            throw ExceptionBuilder.Build(ExceptionType.EntityNotFoundException, ExceptionMessages.EntityNotFound, typeof(T).Name);
        }
    }
    
    /// <summary>
    /// obj fills {0} and obj2 fills {1}. For example, 3 and 4 give an ArgumentException reading
    /// "Route Id \"3'\" is not equal to entity Id \"4\"".
    /// </summary>
    public static void IfNotEqual<T>(T obj, T obj2) where T : IConvertible
    {
        if (!obj.Equals(obj2))
        {
            throw ExceptionBuilder.Build(ExceptionType.IdMismatchException, ExceptionMessages.IdMismatch, obj.ToString(), obj2.ToString());
        }
    }
    
    public static void IfFalse(bool obj, CockpitException exception)
    {
        if (!obj)
        {
            throw exception;
        }
    }
    
    public static void IfTrue(bool obj, CockpitException exception)
    {
        if (obj)
        {
            throw exception;
        }
    }
    
    public static void IfNullOrEmpty<T>(IEnumerable<T> collection, NullValueException exception)
    {
        // Throws when the collection is null or has no elements.
        if (collection == null || !collection.Any()) throw exception;
    }
    
    /// <summary>
    /// Whitespace-only strings fail as well as null and empty ones.
    /// </summary>
    public static void IfNullOrWhiteSpace(string str, string paramName)
    {
        if (!string.IsNullOrWhiteSpace(str)) return;

        throw ExceptionBuilder.Build(ExceptionType.NullValueException, ExceptionMessages.ValueIsNullOrEmpty, paramName);
    }
}
