/*
 * Checks that a toolbar model turns its calls into undo/redo, popup, compare, export and
 * gallery-zoom actions, and forwards the matching events back. Each test builds the model on a new
 * Prism event aggregator, a storage holding an image document, a height manager and one recording
 * Caller passed in twice. Tests act through model methods or by publishing events, then check the
 * Caller's call log, lists filled by subscriptions, or the height manager.
 */
using System.Collections.Generic;
using System.Threading;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.ExportEvents;
using Common.Infrastructure.Events.UIEvents;
using Common.Infrastructure.Mediators;
using Common.UI.Popups.PopupEvents;
using Luminar.Core.Documents;
using Luminar.Core.Storages;
using Luminar.DAM.Core.Enums;
using Luminar.DAM.Core.Managers;
using Prism.Events;
using Xunit;

namespace Luminar.TopBar.Models.Tests
{
    public class TopToolbarModelTests
    {
        private readonly EventAggregator _events = new EventAggregator();
        private readonly Caller _caller = new Caller();
        private readonly LuminarStorage _storage = new LuminarStorage();
        private readonly PreferredItemHeightManager _heights = new PreferredItemHeightManager();
        private readonly TopToolbarModel _model;

        public TopToolbarModelTests()
        {
            // The token source is never cancelled, so the document's undo and redo can run in the
            // first test.
            _storage.CurrentImageDocument = new ImageDocument(_caller, new CancellationTokenSource().Token);
            _model = new TopToolbarModel(_caller, new LuminarDeserializeSpecific(), _storage, _events, _heights, _caller);
        }

        /// <summary>
        /// The mediator comes from a static Instance, so anything set on it outlives the per-test
        /// constructor.
        /// </summary>
        private static ICommonCommandMediatorContainer Mediator =>
            CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();

        /// <summary>
        /// The shared mediator commands run before the model's own history methods; the expected
        /// call list in the first test follows this order.
        /// </summary>
        private void UndoAndRedoBothWays()
        {
            Mediator.HistoryCommands.Undo.Execute();
            Mediator.HistoryCommands.Redo.Execute();
            _model.UndoInHistory();
            _model.RedoInHistory();
        }

        [Fact]
        public void UndoAndRedoReachTheSharedHistoryAndTheDocumentsOwn()
        {
            UndoAndRedoBothWays();

            Assert.Equal(new[] { "Undo", "Redo", "UndoAsync True True", "RedoAsync True True" }, _caller.Calls);
        }

        [Fact]
        public void UndoAndRedoDoNothingWithoutADocumentAndSwallowACancellation()
        {
            // Both passes run before the single assertion, so neither the missing document nor the
            // cancelling Caller may record a call or let an exception escape.
            _storage.CurrentImageDocument = null;
            UndoAndRedoBothWays();
            _storage.CurrentImageDocument = new ImageDocument(_caller, CancellationToken.None);
            _caller.Cancels = true;
            UndoAndRedoBothWays();

            Assert.Empty(_caller.Calls);
        }

        [Fact]
        public void SharePopupIsPublishedAndOnlyANullControlClosesIt()
        {
            var shown = new List<bool>();
            // The list collects each flag that ShowPopup publishes on the share event.
            _events.GetEvent<PopupShareExecuteEvent>().Subscribe(shown.Add, ThreadOption.UIThread);
            var closed = 0;
            _model.PopupShareClosed += () => closed++;

            _model.ShowPopup(true);
            // A non-null payload must leave the popup open; only the null publish after it raises
            // PopupShareClosed, once.
            _events.GetEvent<PopupEnableChangedEvent>().Publish(_caller);
            _events.GetEvent<PopupEnableChangedEvent>().Publish(null);

            Assert.Equal(new[] { true }, shown);
            Assert.Equal(1, closed);
        }

        [Fact]
        public void CompareIsPublishedAndTheRenderersChangeComesBack()
        {
            var published = new List<bool>();
            _events.GetEvent<ImageQuickCompareVisibilityChangedEvent>().Subscribe(published.Add, ThreadOption.UIThread);
            var states = new List<bool>();
            _model.CompareIsStateChanged += states.Add;

            _model.ImageQuickCompareExecute(true);
            // The Caller stands in for the renderer reporting false, which the model must pass on
            // through CompareIsStateChanged.
            _caller.ChangeCompare(false);

            Assert.Equal(new[] { true }, published);
            Assert.Equal(new[] { false }, states);
        }

        [Fact]
        public void ExportToPluginRunsTheMediatorsCommandAndReportsTheEnd()
        {
            var runs = 0;
            Mediator.FilesCommands.ExportToPlugin.ActionExecute = () => runs++;
            var finished = 0;
            _model.ExportFinished += () => finished++;

            _model.ExportToPlugin();
            // A Failed result still counts as a finished export.
            _events.GetEvent<ExportFinished>().Publish(ExportResultEnum.Failed);

            Assert.Equal(1, runs);
            Assert.Equal(1, finished);
        }

        [Fact]
        public void GalleryZoomUsesTheDocumentsTokenOrADefaultOne()
        {
            var source = new CancellationTokenSource();
            _storage.CurrentImageDocument = new ImageDocument(_caller, source.Token);
            _model.GalleryZoomValueChange(PreferredItemHeightEnum.Medium);
            // Once the document's token is cancelled, the Small request must not apply, so the
            // height stays Medium.
            source.Cancel();
            _model.GalleryZoomValueChange(PreferredItemHeightEnum.Small);
            Assert.Equal(PreferredItemHeightEnum.Medium, _heights.PreferredItemHeight);

            // With no document, a default token is used and the Large request applies.
            _storage.CurrentImageDocument = null;
            _model.GalleryZoomValueChange(PreferredItemHeightEnum.Large);

            Assert.Equal(PreferredItemHeightEnum.Large, _heights.PreferredItemHeight);
        }
    }
}
