using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Views.Reporting.Printing.DataViews;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The title, required mark and validation of an editor: a required field's title ends with " *", and
/// only a required field's validation strip follows its view model.
/// </summary>
public class RequiredFieldSupport
{
    private const string RequiredMark = " *";

    private readonly Control _editor;
    private readonly LabelControl _title;
    private readonly ValidationControl _validation;
    private string? _titleText;
    private bool _required;

    public RequiredFieldSupport(Control editor, LabelControl title, ValidationControl validation)
    {
        _editor = editor;
        _title = title;
        _validation = validation;
    }

    public string? Title
    {
        get => _titleText;
        set
        {
            _titleText = value;
            UpdateTitle();
        }
    }

    public bool Required
    {
        get => _required;
        set
        {
            _required = value;
            UpdateTitle();
        }
    }

    /// <summary>
    /// Binds the validation strip to the view model when the field is required; an optional field shows
    /// no message.
    /// </summary>
    public void BindRequiredValidation(ValidationViewModel vm, CompositeDisposable disposables)
    {
        if (_required)
            _validation.Bind(vm, disposables, null);
    }

    /// <summary>
    /// The editor whose value the field holds.
    /// </summary>
    public Control Editor => _editor;

    private void UpdateTitle()
    {
        _title.Text = _required && !string.IsNullOrEmpty(_titleText) ? _titleText + RequiredMark : _titleText;
    }
}
