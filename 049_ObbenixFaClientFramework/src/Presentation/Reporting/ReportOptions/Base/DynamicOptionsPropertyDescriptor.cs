using System.ComponentModel;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

/// <summary>
/// One report option of a DynamicOptionsViewModel as a property, so that data binding and property
/// grids read and write the option through the view model's indexer.
/// </summary>
public class DynamicOptionsPropertyDescriptor : PropertyDescriptor
{
    private readonly Type _propertyType;

    public DynamicOptionsPropertyDescriptor(string name, Type propertyType) : base(name, null)
    {
        _propertyType = propertyType;
    }

    public override Type ComponentType => typeof(DynamicOptionsViewModel);

    public override bool IsReadOnly => false;

    public override Type PropertyType => _propertyType;

    public override bool CanResetValue(object component) => false;

    public override object GetValue(object component) => ((DynamicOptionsViewModel)component)[Name];

    public override void ResetValue(object component)
    {
    }

    public override void SetValue(object component, object value) => ((DynamicOptionsViewModel)component)[Name] = value;

    public override bool ShouldSerializeValue(object component) => false;
}
