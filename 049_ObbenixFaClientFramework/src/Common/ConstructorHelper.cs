/*
 * Builds a compiled delegate that calls a chosen public constructor of a type, taking its
 * arguments as one object array.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Obbenix.Fa.Client.Framework.Common;

public static class ConstructorHelper
{
    public delegate object ConstructorDelegate(params object[] args);

    public static ConstructorDelegate CreateConstructor(Type type, params Type[] parameters)
    {
        // When no public constructor matches these types, constructor is null and Expression.New
        // throws while building the body.
        ConstructorInfo constructor = type.GetConstructor(parameters); // find the constructor with the types specified

        ParameterExpression paramExpr = Expression.Parameter(typeof(object[]));
        // Each array slot is cast to the parameter type at its position, so args must follow
        // constructor order; for (int, string), args[0] becomes int and args[1] string.
        UnaryExpression[]   paramList = parameters
            .Select((paramType, index) => Expression.Convert(Expression.ArrayAccess(paramExpr, Expression.Constant(index)), paramType)).ToArray();
        Expression[]        exprArray = paramList;

        Expression body = Expression.New(constructor, exprArray);
        //This is what we will actually invoke to create the instance

        Expression<ConstructorDelegate> lambda = Expression.Lambda<ConstructorDelegate>(body, paramExpr);

        return lambda.Compile();
    }
}
