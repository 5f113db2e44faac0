/*
 * Wraps missing-resource and prediction failures, with an optional message and inner cause.
 */
using System;

namespace TorvoNo.Exceptions;
public class TorvoNoException : Exception
{
    internal TorvoNoException()
    {
    }

    internal TorvoNoException(string message) : base(message)
    {
    }

    internal TorvoNoException(string message, Exception inner) : base(message, inner)
    {
    }
}
