/*
 * Keeps an editable copy of a parent view model's LocalizedString, using the object held by the
 * DeepL service, in step with the parent's own object. Bind finds the parent property by
 * reflection from a member expression, remembers that object, fills a backup from it, and
 * subscribes to its four language values. Each parent change is mirrored into the edited copy and
 * the backup, and the title shows the English text. On OK the edited text is copied back to the
 * parent's object. On Close the edited copy is reset from the backup.
 */
using DeepL;
using System.Linq.Expressions;
using System.Reactive;
using System.Reflection;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.DeepL;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using TextResult = DeepL.Model.TextResult;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Options;

public class FilterButtonViewModel : ViewModel
{
    public DeepLService DeepLService { get; }
    private LocalizedString _backupString;
    private LocalizedString _bindedString;
    /// <summary>
    /// The edited copy is the DeepL service's object, so text the service changes shows up here
    /// directly.
    /// </summary>
    public LocalizedString LocalizedString => DeepLService.LocalizedString;
    
    [Reactive] public bool Expanded { get; set; }
    
    [Reactive] public bool IsActive { get; set; }
    
    public string Title { get; set; } = "FilterButtonViewModel";

    public ReactiveCommand<Unit, Unit> InitCommand { get; }
    public ReactiveCommand<Unit, Unit> OkCommand { get; }
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }

    public void Show()
    {
        this.SendMessage(new SideSettingsMessage(this, SettingsPresentationMode.Flyout));
    }
    
    /// <summary>
    /// Expects a plain member access such as vm =&gt; vm.Name; any other body fails the cast. The
    /// property is looked up by name on the runtime type, and a missing property or null value
    /// throws.
    /// </summary>
    public void Bind<TViewModel>(TViewModel viewModel, Expression<Func<TViewModel, LocalizedString>> vmProperty) where TViewModel : ViewModelBase
    {
        var memberExpr = (MemberExpression)vmProperty.Body;
        var propertyName = memberExpr.Member.Name;
        var propertyInfo = viewModel.GetType().GetProperty(propertyName)
                           ?? throw new Exception($"Property {propertyName} not found in parentViewModel");

        _bindedString = (LocalizedString?)propertyInfo?.GetValue(viewModel) ?? throw new Exception("Get value exception");
        // The backup starts equal to the parent's value, so Close can undo edits that were never
        // confirmed with OK.
        _backupString.CopyFrom(_bindedString);

        this.SetParent(viewModel);
        
        // Each call to Bind adds another set of these subscriptions to the same commands.
        OkCommand.Subscribe(_ =>
        {
            _bindedString.CopyFrom(LocalizedString);
        });
        CloseCommand.Subscribe(_ => LocalizedString.CopyFrom(_backupString));
        
        if (_bindedString != null)
        {
            // WhenAnyValue emits the current value at once, so binding fills the copy right away.
            // Refreshing the backup on every parent change keeps Close from reverting text the
            // parent itself changed. The title shows English for all four languages.
            _bindedString!.WhenAnyValue(x => x.En)!.Subscribe(x =>
            {
                LocalizedString.En = x!;
                _backupString.CopyFrom(LocalizedString);
                Title = $"EN: {LocalizedString.En}";
            });

            _bindedString!.WhenAnyValue(x => x.De)!.Subscribe(x =>
            {
                LocalizedString.De = x!;
                _backupString.CopyFrom(LocalizedString);
                Title = $"EN: {LocalizedString.En}";
            });
        
            _bindedString!.WhenAnyValue(x => x.Fr)!.Subscribe(x =>
            {
                LocalizedString.Fr = x!;
                _backupString.CopyFrom(LocalizedString);
                Title = $"EN: {LocalizedString.En}";
            });
        
            _bindedString!.WhenAnyValue(x => x.It)!.Subscribe(x =>
            {
                LocalizedString.It = x!;
                _backupString.CopyFrom(LocalizedString);
                Title = $"EN: {LocalizedString.En}";
            });
        }
    }

    private void HandleOk()
    {
        this.SendMessage(new CloseMessage(ViewModelId));
    }
    
    private void HandleClose()
    {
        this.SendMessage(new CloseMessage(ViewModelId));
    }
}
