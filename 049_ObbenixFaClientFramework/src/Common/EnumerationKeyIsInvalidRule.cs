/*
 * Rule that counts as broken when a lookup by key found no item; its message names the type and
 * the key.
 */
namespace Obbenix.Fa.Client.Framework.Common;

public class EnumerationKeyIsInvalidRule<T> : IBusinessRule
    where T : Enumeration<T>
{
    private object _key;
    private T?     _value;

    public EnumerationKeyIsInvalidRule(object key, T? value) => (_key, _value) = (key, value);

    public string Message => $"There is no {typeof(T)} for key {_key}";

    public bool IsBroken() => _value == null;
}
