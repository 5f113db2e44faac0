// Stand-in for ReactiveUI.Fody.Helpers.ReactiveAttribute: marks an auto-property of a reactive
// object whose setter the ReactiveUI.Fody weaver (stubs/ReactiveUI.Fody) rewrites to raise
// property-changed notifications.
namespace ReactiveUI.Fody.Helpers;

[AttributeUsage(AttributeTargets.Property)]
public sealed class ReactiveAttribute : Attribute
{
}
