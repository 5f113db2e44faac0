using System.Collections.Generic;
using System.Reactive.Linq;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Main;
using Obbenix.Fa.Client.Views.Common.Navigation;

namespace Obbenix.Fa.Client.Views;

/// <summary>
/// The main window: the application modes and their sub-modes on the left, the opened sub-modes
/// as documents (tabs) of the navigation service's document manager on the right. Choosing a
/// sub-mode runs the view model's InitSubModeCommand, which navigates to its view model.
/// </summary>
public class MainView : XtraForm, IViewFor<MainViewModel>
{
    private readonly TreeView _modes;
    private readonly Panel _documents;
    private readonly DocumentManager _documentManager;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MainViewModel ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as MainViewModel;
    }

    public MainView()
    {
        Text = "Obbenix Fa";
        Size = new Size(1280, 800);
        StartPosition = FormStartPosition.CenterScreen;

        _documents = new Panel { Dock = DockStyle.Fill };
        _modes = new TreeView { Dock = DockStyle.Left, Width = 240, HideSelection = false, Name = "modes" };
        Controls.Add(_documents);
        Controls.Add(_modes);

        _documentManager = new DocumentManager { View = new TabbedView(), ContainerControl = _documents };

        if (this.IsInDesignMode())
            return;

        // The navigation service opens each sub-mode's view as a document of this manager.
        ClientModule.GetRequiredService<DocumentNavigationService>().AssignDocumentManager(_documentManager);

        _modes.NodeMouseDoubleClick += (s, e) => OpenSubMode(e.Node);
        _modes.KeyDown += (s, e) =>
        {
            if (e.KeyCode == Keys.Enter) OpenSubMode(_modes.SelectedNode);
        };

        this.WhenActivated(disposables =>
        {
            this.WhenAnyValue(x => x.ViewModel.AppModes)
                .Where(x => x != null)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(ShowModes)
                .DisposeWith(disposables);
        });
    }

    /// <summary>The modes with sub-modes, each holding them as its children.</summary>
    private void ShowModes(IReadOnlyList<AppModeType> appModes)
    {
        _modes.BeginUpdate();
        _modes.Nodes.Clear();
        foreach (var mode in appModes)
        {
            var node = _modes.Nodes.Add(mode.Name);
            node.Tag = mode;
            foreach (var subMode in mode.SubModes)
            {
                node.Nodes.Add(new TreeNode(subMode.Name) { Tag = subMode });
            }
        }
        _modes.ExpandAll();
        _modes.EndUpdate();
    }

    private void OpenSubMode(TreeNode? node)
    {
        if (node?.Tag is AppSubModeType subMode && ViewModel != null)
        {
            ViewModel.InitSubModeCommand.Execute(subMode).Subscribe(_ => { }, ex => ViewModelBase.DefaultHandleException(ex, true));
        }
    }
}
