/*
 * Business rule that is broken when an enumeration lookup returned null. The key is kept only to
 * build the message.
 */
namespace Obbenix.Fa.Cockpits.Domain.Common;

using Obbenix.Fa.BuildingBlocks.Application.Domain;

public class EnumerationKeyIsInvalidRule<T> : IBusinessRule where T : Enumeration<T>
{
    public EnumerationKeyIsInvalidRule(object key, T value)
    {
        _key = key;
        _value = value;
    }

    private object _key;
    private T _value;

    public string Message => $"There is no {typeof(T)} for key {_key}";

    public bool IsBroken() => _value == null;
}
