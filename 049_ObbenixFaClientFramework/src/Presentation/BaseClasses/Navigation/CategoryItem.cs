/*
 * A navigation category pairs a fixed Id with a display name that a function produces each time it
 * is read, so localized names follow the current culture. Items compare and sort by Id and name,
 * and two shared instances, All and Empty, act as special entries. All is kept first and Empty
 * last whenever a list of these items is sorted.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;

public class CategoryItem : IComparable<CategoryItem>, IComparable
{
    /// <summary>
    /// The single-string constructor wraps its name in a function that returns that string, so Name
    /// always comes from this field.
    /// </summary>
    private Func<string> _nameFunc;
    
    public string Id { get; }
    public string Name => _nameFunc();

    public CategoryItem(string id, string name)
    {
        Id = id;
        _nameFunc = () => name;
    }

    public CategoryItem(string id, Func<string> nameFunc)
    {
        Id = id;
        _nameFunc = nameFunc;
    }
    
    public bool Selected { get; set; }

    /// <summary>
    /// True when the name has more than 32 characters; a 33-character name gives true and a
    /// 32-character name gives false.
    /// </summary>
    public bool CanOverflow => Name.Length > 32;

    /// <summary>
    /// Equality and hash use Name as it is produced at call time, so they follow whatever the name
    /// function returns then.
    /// </summary>
    public override bool Equals(object? obj)
    {
        return obj is CategoryItem item && Id == item.Id && Name == item.Name;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Id, Name);
    }

    /// <summary>
    /// Order is null first, then All, then named items by case-insensitive current-culture name,
    /// then Empty. For example, ["Zeta", Empty, "alpha", All] sorts to All, alpha, Zeta, Empty. An
    /// item whose Id matches All or Empty counts as that entry even when it is a different
    /// instance.
    /// </summary>
    public int CompareTo(CategoryItem? other)
    {
        if (other is null)
        {
            return 1;
        }

        if (ReferenceEquals(this, other))
        {
            return 0;
        }

        var thisIsAll = ReferenceEquals(this, All) || this.Id == All.Id;
        var otherIsAll = ReferenceEquals(other, All) || other.Id == All.Id;
        if (thisIsAll && otherIsAll)
        {
            return 0;
        }

        if (thisIsAll)
        {
            return -1;
        }

        if (otherIsAll)
        {
            return 1;
        }

        var thisIsEmpty = ReferenceEquals(this, Empty) || this.Id == Empty.Id;
        var otherIsEmpty = ReferenceEquals(other, Empty) || other.Id == Empty.Id;
        if (thisIsEmpty && otherIsEmpty)
        {
            return 0;
        }

        if (thisIsEmpty)
        {
            return 1;
        }

        if (otherIsEmpty)
        {
            return -1;
        }

        return StringComparer.CurrentCultureIgnoreCase.Compare(this.Name, other.Name);
    }

    int IComparable.CompareTo(object? obj)
    {
        return CompareTo(obj as CategoryItem);
    }
    
    public static CategoryItem All { get; private set; }  = new CategoryItem("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", () => ReportingLocalization.Category_All);
    public static CategoryItem Empty { get; private set; }  = new CategoryItem("00000000000000000000000000000000", () => ReportingLocalization.Category_No_Category);
}
