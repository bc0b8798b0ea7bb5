/*
 * Checks TopToolbarEnabledModel by publishing events through an EventAggregator and a Caller, then
 * comparing Caller.Calls and a log of every model event against exact ordered lists. xUnit creates
 * a new class instance per test, so the aggregator, Caller and log start empty each time. The
 * command mediator, however, is a process-wide singleton. For that reason, each test that runs a
 * mediator command first sets the action it counts. Assertions on order pin down the sequence in
 * which the model raises its events.
 */
using System.Collections.Generic;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Events.PanelsVisibility;
using Common.Infrastructure.Events.UIEvents;
using Common.Infrastructure.Events.WebEvents;
using Common.Infrastructure.Mediators;
using Luminar.DAM.Core.DAMEvents;
using Luminar.DAM.Core.DataModels;
using Luminar.DAM.Core.EventArgs;
using Luminar.DAM.Core.Models.Nodes;
using Prism.Events;
using Xunit;

namespace Luminar.TopBar.Models.Tests
{
    public class TopToolbarEnabledModelTests
    {
        /// <summary>
        /// The test assembly's own file, so it exists whenever the tests run and serves as a
        /// reachable path.
        /// </summary>
        private static readonly string ExistingFile = typeof(TopToolbarEnabledModelTests).Assembly.Location;

        private readonly EventAggregator _events = new EventAggregator();
        private readonly Caller _caller = new Caller();
        private readonly List<string> _log = new List<string>();

        /// <summary>
        /// Taken from the process-wide container, so actions set on it outlive the test that set
        /// them.
        /// </summary>
        private static ICommonCommandMediatorContainer Mediator =>
            CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();

        /// <summary>
        /// Turns share, full screen, search and the navigation and panel-button flags on, and
        /// leaves crop, onboarding and panel visibility flags untouched, so tests can tell which
        /// answers follow the state.
        /// </summary>
        private static void TurnOn(TopBarButtonsState state)
        {
            state.IsFullScreenEnabled = state.IsEnabledShare = state.IsSearchButtonVisible = true;
            state.IsCatalogNavigationEnabled = state.IsRightPanelModuleChangeEnabled = true;
            state.IsLibraryPanelChangeEnabled = state.IsPanelsViewButtonVisible = true;
        }

        /// <summary>
        /// Builds the model as the program does and writes down every event it raises afterwards.
        /// </summary>
        private TopToolbarEnabledModel Create()
        {
            var model = new TopToolbarEnabledModel(_caller, _caller, _caller, _events, _caller, _caller);
            model.UIEnabledChanged += value => _log.Add("UIEnabled " + value);
            model.SharePopupCanExecuteAction += () => _log.Add("Share");
            model.ImageCompareCanExecuteAction += () => _log.Add("Compare");
            model.HistoryCanExecuteAction += () => _log.Add("History");
            model.SelectedImageChanged += () => _log.Add("SelectedImage");
            model.CatalogNavigationEnabledChanged += value => _log.Add("CatalogNavigation " + value);
            model.LeftPanelVisibilityChangedAction += value => _log.Add("LeftPanel " + value);
            model.RightPanelVisibilityChangedAction += value => _log.Add("RightPanel " + value);
            model.ImageAttributesPanelVisibilityChangedAction += value => _log.Add("ImageAttributes " + value);
            model.PanelsViewButtonVisibilityChangedAction += value => _log.Add("PanelsView " + value);
            model.RightPanelModeButtonsEnabledChanged += value => _log.Add("RightPanelMode " + value);
            model.LibraryButtonEnabledChanged += value => _log.Add("Library " + value);
            model.DevelopButtonEnabledChanged += value => _log.Add("Develop " + value);
            model.SearchButtonVisibilityChanged += value => _log.Add("SearchButton " + value);
            model.SearchVisibilityChanged += value => _log.Add("Search " + value);
            model.RightPanelViewChanged += value => _log.Add("RightPanelView " + value);
            model.ViewModuleChanged += value => _log.Add("ViewModule " + value);
            model.CropIsCheckedChanged += () => _log.Add("Crop");
            return model;
        }

        private void Navigate(NavigationToViewEnum view) => _events.GetEvent<NavigationToModuleEvent>().Publish(view);

        private void Select(ImageModel image) => _events.GetEvent<SelectedImageModelChanged>()
            .Publish(new SelectedImageChangedParameters { SelectedModel = image });

        [Fact]
        public void ModuleNavigationSetsTheStateAndRaisesEveryButton()
        {
            _caller.IsPhotoshop = true;
            _caller.Rule = TurnOn;
            Create();

            Navigate(NavigationToViewEnum.EditView);

            // The first call comes from construction, using GetCurrentModule's LibraryView; the
            // second comes from the navigation. Both pass the Photoshop flag as True.
            Assert.Equal(new[] { "SetState LibraryView True", "SetState EditView True" }, _caller.Calls);
            // Navigation raises Crop first and ViewModule last. TurnOn never sets
            // IsLeftPanelVisible, and LeftPanel comes out False.
            Assert.Equal(new[]
            {
                "Crop", "CatalogNavigation True", "SearchButton True", "PanelsView True", "LeftPanel False",
                "Compare", "Share", "RightPanelMode True", "Library True", "Develop True", "History",
                "ViewModule EditView"
            }, _log);
        }

        [Fact]
        public void PanelsViewButtonIsHiddenInPluginMode()
        {
            // TurnOn turns the panels view button on, yet plugin mode must report it off.
            _caller.IsPluginMode = true;
            _caller.Rule = TurnOn;
            Create();

            Navigate(NavigationToViewEnum.EditView);

            Assert.Contains("PanelsView False", _log);
        }

        [Fact]
        public void OnboardingLocksTheButtonsUntilAModuleChangeAfterIt()
        {
            _caller.Rule = TurnOn;
            var model = Create();

            model.SetEnabledForOnboarding(true);

            // Onboarding overrides TurnOn: share, catalog navigation, mode and module buttons go
            // off although the state has them on, and no Crop or ViewModule is raised.
            Assert.False(model.GetIsShareCanExecute());
            Assert.Equal(new[]
            {
                "CatalogNavigation False", "SearchButton True", "PanelsView False", "LeftPanel False", "Compare",
                "Share", "RightPanelMode False", "Library False", "Develop False", "History"
            }, _log);

            _log.Clear();
            // A navigation during onboarding raises only ViewModule and calls no SetState, so
            // Calls keeps just the construction call.
            Navigate(NavigationToViewEnum.EditView);
            model.SetEnabledForOnboarding(false);

            Assert.Equal(new[] { "ViewModule EditView" }, _log);
            Assert.Equal(new[] { "SetState LibraryView False" }, _caller.Calls);
            // Turning onboarding off does not reapply the state by itself; full screen stays off
            // until the next navigation.
            Assert.False(model.GetIsFullScreenModeCanExecute());

            Navigate(NavigationToViewEnum.EditView);

            // The next navigation reruns SetState with TurnOn, turning full screen back on.
            Assert.True(model.GetIsFullScreenModeCanExecute());
        }

        [Fact]
        public void SelectingAnImageTurnsShareOnAndDevelopOnForAReachableFile()
        {
            var model = Create();

            Select(new ImageModel { FilePath = ExistingFile });
            Assert.True(model.GetIsShareCanExecute());
            Select(null);

            Assert.False(model.GetIsShareCanExecute());
            // A selection raises Share, then Develop for a non-null model, then SelectedImage. A
            // null selection skips Develop, and share turns off.
            Assert.Equal(new[] { "Share", "Develop True", "SelectedImage", "Share", "SelectedImage" }, _log);
        }

        [Fact]
        public void DevelopIsOffForAVideoAndForAMissingFile()
        {
            Create();

            // The file exists but is flagged as video; both this case and the missing file give
            // Develop False.
            Select(new ImageModel { FilePath = ExistingFile, IsVideo = true });
            Select(new ImageModel { FilePath = ExistingFile + ".missing" });

            Assert.Equal(new[] { "Share", "Develop False", "SelectedImage", "Share", "Develop False", "SelectedImage" },
                _log);
        }

        [Fact]
        public void GalleryChildrenEnableModeSwitchingAndTheTrashNodeTurnsDevelopOff()
        {
            Create();
            var gallery = _events.GetEvent<GalleryImagesAdded>();

            gallery.Publish(new ImagesUpdatedArgs { ChildImages = { new ImageModel() } });
            _caller.IsCurrentNodeTrash = true;
            _events.GetEvent<SelectedNodeModelChanged>().Publish(new CatalogNodeModel());
            gallery.Publish(new ImagesUpdatedArgs());

            // One child gives RightPanelMode True, Library False and Develop True. The trash node
            // then raises Develop False alone, and the empty gallery turns mode switching and both
            // buttons off.
            Assert.Equal(new[]
            {
                "RightPanelMode True", "Library False", "Develop True", "Develop False",
                "RightPanelMode False", "Library False", "Develop False"
            }, _log);
        }

        [Fact]
        public void NullGalleryArgsDisableModeSwitching()
        {
            Create();
            var gallery = _events.GetEvent<GalleryImagesAdded>();

            gallery.Publish(new ImagesUpdatedArgs { ChildImages = { new ImageModel() } });
            // A null payload must not throw.
            gallery.Publish(null);

            // Index 3 is the first event of the null publish, after the three raised by the first
            // one.
            Assert.Equal("RightPanelMode False", _log[3]);
        }

        [Fact]
        public void ShowDevelopSetsTheViewTogglesAHiddenPanelOnlyAndHidesFilters()
        {
            var model = Create();
            var toggles = 0;
            // Counts toggles instead of flipping a flag, so the count shows how often ShowDevelop
            // ran the command.
            Mediator.PanelsVisibilityCommands.RightPanelVisibilityChange.ActionExecute = () => toggles++;
            var filters = new List<bool>();
            _events.GetEvent<FiltersPanelVisibilityChanged>().Subscribe(filters.Add, ThreadOption.UIThread);

            model.ShowDevelop();
            // Reports the right panel as visible, so the second ShowDevelop must not toggle it
            // again.
            _events.GetEvent<RightPanelVisibilityChanged>().Publish(true);
            model.ShowDevelop();

            // Construction's SetState comes first, then one SetView Develop per call; the filters
            // panel is told false each time.
            Assert.Equal(new[] { "SetState LibraryView False", "SetView Develop", "SetView Develop" }, _caller.Calls);
            Assert.Equal(1, toggles);
            Assert.Equal(new[] { false, false }, filters);
        }

        [Fact]
        public void PanelTogglesRunTheMediatorsPanelCommands()
        {
            var model = Create();
            var panels = Mediator.PanelsVisibilityCommands;
            panels.RightPanelVisibilityChange.ActionExecute = () => _log.Add("toggle right");
            panels.FilmStripVisibilityChange.ActionExecute = () => _log.Add("toggle film strip");
            panels.ImageAttributesPanelVisibilityChange.ActionExecute = () => _log.Add("toggle attributes");

            model.RightPanelIsVisibleChanged();
            model.StripePanelIsVisibleChanged();
            model.ImageAttributesPanelIsVisibleChanged();

            // Each model method runs only its own mediator command, in call order.
            Assert.Equal(new[] { "toggle right", "toggle film strip", "toggle attributes" }, _log);
        }

        [Fact]
        public void PanelAndViewReportsComeOutAsTheModelsEvents()
        {
            Create();

            // The film strip comes out as the left-panel event.
            _events.GetEvent<FilmStripVisibilityChanged>().Publish(true);
            _events.GetEvent<RightPanelVisibilityChanged>().Publish(true);
            _events.GetEvent<ImageAttributesPanelVisibilityChanged>().Publish(true);
            _events.GetEvent<SearchDialogVisibilityChanged>().Publish(true);
            _events.GetEvent<NavigationToModuleRightPanelEvent>().Publish(NavigationToViewRightPanelEnum.Library);

            Assert.Equal(new[]
            {
                "LeftPanel True", "RightPanel True", "ImageAttributes True", "Search True", "RightPanelView Library"
            }, _log);
        }

        [Fact]
        public void BlockingAndWebScreensTurnTheUIOffAndOn()
        {
            Create();

            _events.GetEvent<BlockUI>().Publish();
            _events.GetEvent<UnblockUI>().Publish();
            _events.GetEvent<ShowWebScreen>().Publish(WebScreenType.Help);
            _events.GetEvent<HideWebScreen>().Publish();

            // Blocking and showing a web screen both disable the UI; unblocking and hiding both
            // enable it.
            Assert.Equal(new[] { "UIEnabled False", "UIEnabled True", "UIEnabled False", "UIEnabled True" }, _log);
        }

        [Fact]
        public void CanExecuteAnswersFollowTheStateTheModuleAndTheNode()
        {
            _caller.Rule = TurnOn;
            var model = Create();
            var fullScreenRuns = 0;
            Mediator.ContentCommands.FullScreen.ActionExecute = () => fullScreenRuns++;

            Mediator.ContentCommands.FullScreen.Execute();
            Assert.True(model.GetIsShareCanExecute());
            model.SetEnabledForOnboarding(true);
            Mediator.ContentCommands.FullScreen.Execute();

            // Execute consults the model's can-execute: the command ran before onboarding and not
            // during it.
            Assert.Equal(1, fullScreenRuns);
            Assert.False(model.GetIsShareCanExecute());
            // Search stays available during onboarding, unlike share.
            Assert.True(model.GetIsSearchCanExecute());
            Assert.False(model.GetAdjustersCommandCanExecute());
            // Adjusters need EditView, read from CurrentModule at call time rather than from the
            // last navigation.
            _caller.CurrentModule = NavigationToViewEnum.EditView;
            Assert.True(model.GetAdjustersCommandCanExecute());
            // Cancel and apply stay available during onboarding while in EditView.
            Assert.True(model.GetIsCancelCommandCanExecute());
            Assert.True(model.GetIsApplyCommandCanExecute());
            Assert.False(model.GetIsCurrentNodeTrash());
            _caller.IsCurrentNodeTrash = true;
            // The trash answer is read live from Caller, with no event needed.
            Assert.True(model.GetIsCurrentNodeTrash());
        }

        [Fact]
        public void InitializeQueuesTheFullRefreshOnTheDispatcherAndNullQueuesNothing()
        {
            var model = Create();

            // A null dispatcher queues nothing and must not throw.
            model.Initialize(null);
            model.Initialize(_caller);
            // Nothing is raised until the queued callback runs.
            Assert.Empty(_log);
            // Runs the callback queued by the second call.
            _caller.Queued();

            // With the default Rule every value is False. The refresh raises neither Crop nor
            // ViewModule, unlike a navigation.
            Assert.Equal(new[]
            {
                "CatalogNavigation False", "SearchButton False", "PanelsView False", "LeftPanel False", "Compare",
                "Share", "RightPanelMode False", "Library False", "Develop False", "History"
            }, _log);
        }
    }
}
