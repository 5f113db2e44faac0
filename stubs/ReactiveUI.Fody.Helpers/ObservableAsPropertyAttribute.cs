// Stand-in for ReactiveUI.Fody.Helpers.ObservableAsPropertyAttribute: marks a property whose
// getter the ReactiveUI.Fody weaver (stubs/ReactiveUI.Fody) rewrites to read the helper that
// ToPropertyEx stored for it.
namespace ReactiveUI.Fody.Helpers;

[AttributeUsage(AttributeTargets.Property)]
public sealed class ObservableAsPropertyAttribute : Attribute
{
}
