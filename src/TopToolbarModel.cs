/*
 * Carries out top-toolbar actions that do not depend on button state: undo and redo, the share
 * popup, quick compare, export to plugin and gallery zoom. It also relays export completion,
 * share-popup closing and compare-state changes to callback delegates. Init binds the shared undo
 * and redo commands to the synchronous history-service methods. The async methods instead use the
 * current document's own history service and cancellation token. Every history method returns
 * early when no image document is open and swallows cancellation.
 */
using System;
using Common.Core.Interfaces;
using Common.Core.Models.History;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.ExportEvents;
using Common.Infrastructure.Events.UIEvents;
using Common.Infrastructure.Mediators;
using Common.UI.Interfaces;
using Common.UI.Popups.PopupEvents;
using Luminar.Core.Documents;
using Luminar.DAM.Core.Managers;
using Luminar.Core.Storages;
using Prism.Events;
using Luminar.DAM.Core.Enums;

namespace Luminar.TopBar.Models
{
    public class TopToolbarModel
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;
        private ICommonCommandMediatorContainer _mediatorContainer;

        private readonly PreferredItemHeightManager _preferredItemHeightManager;
        private readonly INewHistoryService _historyService;
        private readonly IRenderManager _renderManager;
        private readonly LuminarDeserializeSpecific _deserializeSpecific;
        private readonly LuminarStorage _luminarStorage;

        #endregion

        #region Events

        /// <summary>
        /// These are public delegate fields, not events, so assigning with = replaces any handler
        /// already set.
        /// </summary>
        public Action PopupShareClosed;

        public Action ExportFinished;

        public Action<bool> CompareIsStateChanged;

        #endregion

        #region Constructors

        public TopToolbarModel(IRenderManager renderManager,
                               LuminarDeserializeSpecific deserializeSpecific,
                               LuminarStorage luminarStorage,
                               IEventAggregator eventAggregator,
                               PreferredItemHeightManager preferredItemHeightManager,
                               INewHistoryService historyService)
        {
            _renderManager = renderManager;
            _deserializeSpecific = deserializeSpecific;
            _luminarStorage = luminarStorage;
            _eventAggregator = eventAggregator;
            _preferredItemHeightManager = preferredItemHeightManager;
            _historyService = historyService;
            Init();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Being async void, it cannot be awaited by the caller; any exception other than
        /// cancellation is not caught here.
        /// </summary>
        public async void RedoInHistory()
        {
            try
            {
                var currentDocument = _luminarStorage.CurrentImageDocument;
                if (currentDocument == null)
                    return;

                // Awaited inside the try block so that a cancellation thrown during the redo still
                // reaches the catch.
                await currentDocument.HistoryService.RedoAsync(currentDocument, _deserializeSpecific,
                    currentDocument.CancellationToken);
            }
            catch (OperationCanceledException)
            {
                //According to the bug #85525, when you press Ctrl + Y multiple times quickly, an OperationCanceledException is sometimes thrown. Need to catch it to avoid Luminar crushing
            }
        }

        public async void UndoInHistory()
        {
            try
            {
                var currentDocument = _luminarStorage.CurrentImageDocument;
                if (currentDocument == null)
                    return;

                await currentDocument.HistoryService.UndoAsync(currentDocument, _deserializeSpecific,
                    currentDocument.CancellationToken);
            }
            catch (OperationCanceledException)
            {
                //According to the bug #85525, when you press Ctrl + Z multiple times quickly, an OperationCanceledException is sometimes thrown. Need to catch it to avoid Luminar crushing
            }
        }

        /// <summary>
        /// Bound to the shared Redo command in Init; it goes through the injected history service
        /// rather than the document's own one.
        /// </summary>
        public void RedoHistory()
        {
            try
            {
                if (_luminarStorage.CurrentImageDocument == null)
                    return;

                _historyService.Redo();
            }
            catch (OperationCanceledException)
            {
                //According to the bug #85525, when you press Ctrl + Y multiple times quickly, an OperationCanceledException is sometimes thrown. Need to catch it to avoid Luminar crushing
            }
        }

        public void UndoHistory()
        {
            try
            {
                if (_luminarStorage.CurrentImageDocument == null)
                    return;

                _historyService.Undo();
            }
            catch (OperationCanceledException)
            {
                //According to the bug #85525, when you press Ctrl + Z multiple times quickly, an OperationCanceledException is sometimes thrown. Need to catch it to avoid Luminar crushing
            }
        }

        public void ShowPopup(bool isShow)
        {
            // Share visibility is requested by publishing an event; the popup itself is handled
            // elsewhere.
            _eventAggregator.GetEvent<PopupShareExecuteEvent>().Publish(isShow);
        }

        public void ImageQuickCompareExecute(bool isVisible)
        {
            _eventAggregator.GetEvent<ImageQuickCompareVisibilityChangedEvent>().Publish(isVisible);
        }


        public void ExportToPlugin()
        {
            _mediatorContainer.FilesCommands.ExportToPlugin.Execute();
        }

        #endregion

        private void Init()
        {
            // Both subscriptions deliver on the UI thread, so the relayed delegates are invoked
            // there.
            _eventAggregator.GetEvent<PopupEnableChangedEvent>().Subscribe(OnPopupEnableChangedEvent, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ExportFinished>().Subscribe(OnExportFinished, ThreadOption.UIThread);
            _mediatorContainer = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();
            // Assigning ActionExecute replaces whatever action the shared undo and redo commands
            // held before.
            _mediatorContainer.HistoryCommands.Undo.ActionExecute = UndoHistory;
            _mediatorContainer.HistoryCommands.Redo.ActionExecute = RedoHistory;
            _renderManager.IsCompareVisibleChanged += OnIsCompareVisibleChanged;
        }

        #region Event handlers
        private void OnExportFinished(ExportResultEnum exportResult)
        {
            RaiseExportFinished();
        }

        private void OnPopupEnableChangedEvent(IEffectPopupControl control)
        {
            // A null control is treated as the share popup having closed; a non-null control is
            // ignored.
            if (control == null)
            {
                PopupShareClosed?.Invoke();
            }
        }

        private void OnIsCompareVisibleChanged(bool isVisible)
        {
            RaiseCompareStateChange(isVisible);
        }
        #endregion

        #region Event invokers
        private void RaiseCompareStateChange(bool isCompare)
        {
            CompareIsStateChanged?.Invoke(isCompare);
        }

        private void RaiseExportFinished()
        {
            ExportFinished?.Invoke();
        }
        #endregion



        public void GalleryZoomValueChange(PreferredItemHeightEnum preferredHeight)
        {
            var currentDocument = _luminarStorage.CurrentImageDocument;
            // When no document is open, the default token is used, which cannot be cancelled, so
            // the zoom still runs.
            _preferredItemHeightManager.Zoom(preferredHeight, currentDocument?.CancellationToken ?? default);
        }
    }
}
