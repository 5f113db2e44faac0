/*
 * Shows navigation view-models as tabs of a DocumentManager view, which must be assigned once
 * before ShowViewModel. When activateTabWhenExists is set, a second show of the same view-model
 * type reuses that type's tab by swapping its view-model; otherwise every show adds a new tab.
 * Each new view and its view-model go into a per-type CompositeDisposable, which is itself held in
 * _disposables. Closing a tab asks the view-model through OnClosing, which may cancel; otherwise
 * the handler is unhooked, the tab closes, OnClose runs and the type's disposables are released. A
 * CloseMessage on the message bus closes the tab whose tagged view-model has the sender's id.
 */
namespace Obbenix.Fa.Client.Views.Common.Navigation;

public class DocumentNavigationService : NavigationServiceBase, IDisposable
{
    #region Members

    private DocumentManager _documentManager;
    /// <summary>
    /// Holds one document per view-model type; when tabs are not reused, a later show of the same
    /// type overwrites the entry.
    /// </summary>
    private IDictionary<Type, BaseDocument> _documentsDict = new Dictionary<Type, BaseDocument>();
    private readonly CompositeDisposable _disposables;
    /// <summary>
    /// Per-type bag holding the current view and view-model, released when that type's tab closes.
    /// </summary>
    private IDictionary<Type, CompositeDisposable> _documentDisposables = new Dictionary<Type, CompositeDisposable>();
    /// <summary>
    /// One DocumentClosing handler per document, so showing into an existing tab replaces its
    /// handler instead of stacking another.
    /// </summary>
    private IDictionary<BaseDocument, DocumentCancelEventHandler> _closingHandlers = new Dictionary<BaseDocument, DocumentCancelEventHandler>();
    private bool _activateTabWhenExists;

    #endregion

    #region Ctor

    public DocumentNavigationService(bool activateTabWhenExists)
    {
        _disposables = [];
        _activateTabWhenExists = activateTabWhenExists;

        // Messages
        MessageBus.Current
                  .Listen<CloseMessage>()
                  .Subscribe(HandleMessage)
                  .DisposeWith(_disposables);
    }

    #endregion

    #region Public methods

    /// <summary>
    /// One-time assignment; a second call throws even when it passes the same instance.
    /// </summary>
    public void AssignDocumentManager(DocumentManager documentManager)
    {
        if (_documentManager != null)
        {
            throw new Exception("An instance of DocumentManager already assigned");
        }

        _documentManager = documentManager;
    }

    #endregion

    #region NavigationServiceBase implementations

    protected override void ResetViewModel()
    {
        _documentsDict.Clear();
        _documentDisposables.Clear();
        _documentManager?.View.Documents.Clear();
        // Clear disposes every tracked view and view-model, and also the CloseMessage
        // subscription, so that subscription is made again.
        _disposables.Clear();

        MessageBus.Current
                  .Listen<CloseMessage>()
                  .Subscribe(HandleMessage)
                  .DisposeWith(_disposables);
    }

    protected override void ShowViewModel(NavigatableViewModel viewModel)
    {
        if (_documentManager?.View == null)
        {
            throw new Exception("DocumentManager with TabedView view must be assigned");
        }

        var viewModelType = viewModel.GetType();
        // Leaves document null when the type has not been shown yet.
        _documentsDict.TryGetValue(viewModelType, out BaseDocument document);

        // Document 'exists'
        if (_activateTabWhenExists && document != null)
        {
            // A document with no control is treated as gone: its entry is dropped and a fresh tab
            // is created below.
            if (document.Control == null)
            {
                document = null;
                _documentsDict.Remove(viewModelType);
            }
            else
            {
                // The new view-model replaces the old one in the same view; the old one leaves the
                // bag before it is disposed so that closing the tab later does not reach it again.
                var prevViewModel = ((document.Control as IViewFor).ViewModel);
                (document.Control as IViewFor).ViewModel = viewModel;
                document.Caption = viewModel.Caption;
                if (prevViewModel is IDisposable d)
                {
                    _documentDisposables[viewModelType].Remove(d);
                    d.Dispose();
                }
                viewModel.DisposeWith(_documentDisposables[viewModelType]);
            }
        }

        // Both the control and the document carry the view-model in Tag; HandleMessage finds tabs
        // by the document's Tag.
        if (!_activateTabWhenExists || (document == null))
        {
            var control = CreateViewByModel(viewModel, viewModelType);
            document = _documentManager.View.AddDocument(control, viewModel.Caption);
            control.Tag = viewModel;
            document.Tag = viewModel;
            _documentsDict[viewModelType] = document;
        }

        // Setup Document Closing events
        DocumentCancelEventHandler handler = null;

        // Declared before assignment so the lambda can refer to itself when it unsubscribes.
        handler = (s, e) =>
        {
            // DocumentClosing fires for every tab in the view, so each handler acts only on the
            // document it captured.
            if (e.Document == document)
            {
                // The close steps travel with the args into OnClosing, where the view-model can
                // set Cancel before they run.
                var de = new DocumentClosingEventArgs(() =>
                                                      {
                                                          _documentManager.View.DocumentClosing -= handler;
                                                          _closingHandlers.Remove(document);
                                                          // The handler is removed first so it does not run
                                                          // OnClosing again if this Close raises
                                                          // DocumentClosing.
                                                          _documentManager.View.Controller.Close(e.Document);
                                                          viewModel.OnClose();
                                                          document.Tag = null;

                                                          // Dispose Document-Disposables for View-Model closed
                                                          if (_documentDisposables.TryGetValue(viewModelType, out var disp))
                                                          {
                                                              // The type's dictionary entry goes with its bag, so
                                                              // the next show of that type builds a new tab.
                                                              _documentDisposables.Remove(viewModelType);
                                                              _documentsDict.Remove(viewModelType);
                                                              disp.Dispose();
                                                          }
                                                      });
                viewModel.OnClosing(de);

                // A cancel from the view-model is passed on to the tab control, which keeps the
                // tab open.
                if (de.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    de.Close.Invoke();
                }
            }
        };
        // After a view-model swap only the handler holding the newest view-model stays attached.
        if (_closingHandlers.TryGetValue(document, out var prevHandler))
        {
            _documentManager.View.DocumentClosing -= prevHandler;
        }
        _closingHandlers[document] = handler;
        _documentManager.View.DocumentClosing += handler;

        // Activate document
        _documentManager.View.ActivateDocument(document.Control);
    }

    #endregion

    #region Implements IDisposable

    /// <summary>
    /// Disposes the CloseMessage subscription and every per-type bag added to _disposables.
    /// </summary>
    public void Dispose()
    {
        // Release subscriptions
        _disposables.Dispose();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Replaces the type's bag in _documentDisposables; when tabs are not reused, an earlier bag
    /// for the type stays reachable only through _disposables.
    /// </summary>
    private Control CreateViewByModel(NavigatableViewModel viewModel,
                                      Type viewModelType)
    {
        // Create a new set of disposables on view-model base for each new view
        CompositeDisposable compositeDisposable = [];
        var view = ClientModule.CreateViewByModel(viewModel)
                               .DisposeWith(compositeDisposable);

        viewModel.DisposeWith(compositeDisposable);
        compositeDisposable.DisposeWith(_disposables);

        // Store Document-Disposable
        _documentDisposables[viewModelType] = compositeDisposable;

        return view;
    }

    /// <summary>
    /// Does nothing when no manager or view is assigned or when no tab's view-model has the
    /// sender's id; only the first match closes.
    /// </summary>
    private void HandleMessage(IBaseMessage msg)
    {
        var doc = _documentManager?.View?.Documents.FindFirst(doc =>
        {
            return doc.Tag is ViewModel vm && vm.ViewModelId == msg.SenderId;
        });

        if (doc != null)
        {
            _documentManager.View.Controller.Close(doc);
        }
    }

    #endregion
}
