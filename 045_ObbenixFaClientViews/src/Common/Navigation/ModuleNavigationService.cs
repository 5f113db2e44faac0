/*
 * Shows navigation view-models as pages of a NavigationFrame, which must be assigned once before
 * ShowViewModel or ResetViewModel, which throw otherwise. Each view-model instance gets one view,
 * created on first show and registered with its view-model in _disposables; later shows reselect
 * the page tagged with that instance. When a view-model raises OnDisposed, its cached view and
 * tagged page are removed and disposed. ResetViewModel removes every page, disposes all views and
 * view-models and purges a cache of GDI font handles.
 */
namespace Obbenix.Fa.Client.Views.Common.Navigation;

public class ModuleNavigationService : NavigationServiceBase
{
    #region Members

    private NavigationFrame _navigationFrame;
    /// <summary>
    /// Keyed by view-model instance, so two instances of one type get separate views and pages.
    /// </summary>
    private IDictionary<NavigatableViewModel, Control> _viewDicts = new Dictionary<NavigatableViewModel, Control>();
    private readonly CompositeDisposable _disposables;

    #endregion

    #region Ctor

    public ModuleNavigationService() =>
        _disposables = [];

    #endregion

    #region Public methods

    /// <summary>
    /// One-time assignment; a second call throws.
    /// </summary>
    public void AssignFrameControl(NavigationFrame frame)
    {
        if (_navigationFrame != null)
        {
            throw new Exception("An frame control instance already assigned");
        }

        _navigationFrame = frame;
    }

    #endregion

    #region NavigationServiceBase implementations

    protected override void ShowViewModel(NavigatableViewModel viewModel)
    {
        if (_navigationFrame == null)
        {
            throw new ApplicationException("Frame Control is not assigned");
        }

        // The OnDisposed subscription is made only here, once per view-model instance.
        if (!_viewDicts.TryGetValue(viewModel, out var view))
        {
            view = ClientModule.CreateViewByModel(viewModel)
                               .DisposeWith(_disposables);
            viewModel.DisposeWith(_disposables);
            _viewDicts[viewModel] = view;
            viewModel.OnDisposed += OnViewModelDisposed;
        }

        // Sized to the frame's client area and docked to fill so it tracks later resizes.
        view.Size = _navigationFrame.ClientSize;
        view.Dock = DockStyle.Fill;
        // A page already tagged with this view-model is reselected; otherwise AddPage creates one.
        // The Tag lets OnViewModelDisposed find the page.
        var existingPage = _navigationFrame.Pages.OfType<NavigationPage>()
                                           .FirstOrDefault(p => p.Tag == viewModel);
        if (existingPage != null)
        {
            _navigationFrame.SelectedPage = existingPage;
            return;
        }

        // If AddPage returns something other than a NavigationPage, it is neither tagged nor
        // selected.
        if (_navigationFrame.AddPage(view) is NavigationPage page)
        {
            page.Tag = viewModel;
            _navigationFrame.SelectedPage = page;
        }
    }

    // When the view-model is disposed
    // Remove the view from the frame and dispose it
    private void OnViewModelDisposed(object sender, EventArgs e)
    {
        if (sender is not NavigatableViewModel viewModel)
        {
            return;
        }

        // Unsubscribing first makes this handler run once for each registration.
        viewModel.OnDisposed -= OnViewModelDisposed;

        // Dispose the view
        if (_viewDicts.TryGetValue(viewModel, out var view))
        {
            _viewDicts.Remove(viewModel);
            view.Dispose();
        }

        // Remove the page from the frame
        if (_navigationFrame != null)
        {
            var removedPage = _navigationFrame.Pages.OfType<NavigationPage>()
                                              .FirstOrDefault(p => p.Tag == viewModel);

            if (removedPage != null)
            {
                _navigationFrame.Pages.Remove(removedPage);
                removedPage.Dispose();
            }
        }
    }

    protected override void ResetViewModel()
    {
        if (_navigationFrame == null)
        {
            throw new ApplicationException("Frame Control is not assigned");
        }

        // ToArray snapshots the pages so they can be removed from the collection while looping.
        foreach (var p in _navigationFrame.Pages.OfType<NavigationPage>()
                                          .ToArray())
        {
            _navigationFrame.Pages.Remove(p);
            p.Dispose();
        }

        // Clear disposes all views and view-models but leaves the collection usable for later
        // shows, unlike Dispose.
        _disposables.Clear();
        _viewDicts.Clear();
        // Runs after every page is disposed, dropping the cached font handles those pages held.
        DevExpress.Utils.Drawing.ResourceCache.GDIFontHandle.Purge();
    }

    public override void Dispose()
    {
        _disposables.Dispose();
    }

    #endregion
}
