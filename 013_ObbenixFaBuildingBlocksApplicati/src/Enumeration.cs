/*
 * Provides a base for class-style enumerations whose members are public static properties on the
 * concrete type, found by reflection on each lookup. FromId and FromName run the Try lookups and
 * then pass the result to a business-rule check through EnumerationKeyIsInvalidRule, which is
 * broken when nothing matched.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.BuildingBlocks.Application;

public abstract class Enumeration<T> : ValueObject where T : Enumeration<T>
{
    public string Name { get; }

    public int Id { get; }

    public override string ToString() => Name;

    protected Enumeration(int id, string name)
    {
        Id = id;
        Name = name;
    }

    /// <summary>
    /// DeclaredOnly limits the scan to properties declared on T itself, so statics inherited from a
    /// base type are skipped, and every call repeats the reflection.
    /// </summary>
    public static IEnumerable<T> GetAll()
    {
        // 既知の制限事項: 具象型の静的プロパティが公開的に存在することを前提とした実装
        return typeof(T)
            .GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
            .Select(f => f.GetValue(null))
            .Cast<T>();
    }

    /// <summary>
    /// IDによるEnumerationの取得
    /// </summary>
    /// <returns> IDに該当するEnumerationが存在する場合、その値を返す。</returns>
    public static T FromId(int id)
    {
        var matchinItem = TryFromId(id);
        BusinesRuleExtension.Check(new EnumerationKeyIsInvalidRule<T>(id, matchinItem));
        return matchinItem;
    }

    /// <summary>
    /// IDによるEnumerationの取得(例外を発生しない)
    /// </summary>
    /// <returns> IDに該当するEnumerationが存在する場合、その値を返す。</returns>
    public static T TryFromId(int id)
    {
        // SingleOrDefault gives null when no member has the id and throws if two members share it.
        return GetAll().SingleOrDefault(e => e.Id == id);
    }

    /// <summary>
    /// Nameによるオブジェクト取得
    /// </summary>
    public static T TryFromName(string name)
    {
        return GetAll().SingleOrDefault(e => e.Name == name);
    }

    /// <summary>
    /// Nameによるオブジェクト取得
    /// </summary>
    public static T FromName(string name)
    {
        var matchingItem = TryFromName(name);
        BusinesRuleExtension.Check(new EnumerationKeyIsInvalidRule<T>(name, matchingItem));
        return matchingItem;
    }
}

/// <summary>
/// Broken when the lookup result is null; the message names T by its full type name and the key,
/// e.g. "There is no ... for key 7".
/// </summary>
public class EnumerationKeyIsInvalidRule<T> : IBusinessRule where T : Enumeration<T>
{
    private object _key;
    private T? _value;

    public EnumerationKeyIsInvalidRule(object key, T? value)
    {
        _key = key;
        _value = value;
    }

    public string Message => $"There is no {typeof(T)} for key {_key}";

    public bool IsBroken()
    {
        return _value == null;
    }
}
