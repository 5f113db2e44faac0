/*
 * Contracts for named methods that take any arguments and return an object, plus a disposable
 * provider that lists them alongside shared variables.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik
{
    public interface IMethod
    {
        List<object> Variables { get; }
        string Name { get; }
        object Execute(params object[] parameters);
    }

    public interface IMethodsProvider : IDisposable
    {
        IMethod[] GetMethods();
        List<object> Variables { get; }
    }
}
