/*
 * Keeps the top toolbar's enabled and visibility state in one TopBarButtonsState object and turns
 * application-wide Prism events into plain .NET events that a toolbar view model can bind to. The
 * constructor stores its dependencies and then calls Init. Init subscribes on the UI thread, wires
 * the full-screen command's can-execute check, and applies the state for the module already open.
 * Navigation, panel, selection and gallery handlers update the shared state first and then raise
 * the matching events, while RaiseAllButtonsCanExecute re-broadcasts every button state at once.
 * Onboarding mode blocks module-driven updates, and panel toggles are forwarded as commands
 * through a shared mediator container.
 */
using System;
using System.Linq;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Events.PanelsVisibility;
using Common.Infrastructure.Events.UIEvents;
using Common.Infrastructure.Events.WebEvents;
using Common.Infrastructure.Interfaces.Managers;
using Common.Infrastructure.Interfaces.Models;
using Common.Infrastructure.Interfaces.Plugin;
using Common.Infrastructure.Mediators;
using Luminar.DAM.Core.DAMEvents;
using Prism.Events;
using Luminar.DAM.Core.DataModels;
using Luminar.DAM.Core.EventArgs;
using Luminar.DAM.Core.Interfaces;
using Luminar.DAM.Core.Models.Nodes;

namespace Luminar.TopBar.Models
{
    public class TopToolbarEnabledModel
    {
        #region Fields

        private readonly INodeNavigator _nodeNavigator;
        private readonly INavigationManager _navigationManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRightPanelNavigationModel _rightPanelNavigationModel;
        private readonly ITopBarButtonsStateManager _topBarButtonsStateManager;
        /// <summary>
        /// Not readonly because it is assigned in Init rather than directly in the constructor.
        /// </summary>
        private ICommonCommandMediatorContainer _mediatorContainer;
        private readonly IPluginHelper _pluginHelper;
        /// <summary>
        /// The single mutable state shared by every handler and getter; it is created in Init and
        /// handed to the state manager together with each new module.
        /// </summary>
        private TopBarButtonsState _topBarButtonsState;

        #endregion

        #region Events

        /// <summary>
        /// Raised with false on BlockUI or ShowWebScreen and with true on UnblockUI or
        /// HideWebScreen.
        /// </summary>
        public event Action<bool> UIEnabledChanged;
        public event Action SharePopupCanExecuteAction;
        public event Action ImageCompareCanExecuteAction;
        public event Action HistoryCanExecuteAction;
        public event Action SelectedImageChanged;
        public event Action<bool> CatalogNavigationEnabledChanged;
        public event Action<bool> LeftPanelVisibilityChangedAction;
        public event Action<bool> RightPanelVisibilityChangedAction;
        public event Action<bool> ImageAttributesPanelVisibilityChangedAction;
        public event Action<bool> PanelsViewButtonVisibilityChangedAction;
        public event Action<bool> RightPanelModeButtonsEnabledChanged;
        public event Action<bool> LibraryButtonEnabledChanged;
        public event Action<bool> DevelopButtonEnabledChanged;
        public event Action<bool> SearchButtonVisibilityChanged;
        public event Action<bool> SearchVisibilityChanged;
        public event Action<NavigationToViewRightPanelEnum> RightPanelViewChanged;
        public event Action<NavigationToViewEnum> ViewModuleChanged;
        public event Action CropIsCheckedChanged;

        #endregion

        #region Constructors

        public TopToolbarEnabledModel(INodeNavigator nodeNavigator,
            IPluginHelper pluginHelper,
            INavigationManager navigationManager,
            IEventAggregator eventAggregator, 
            IRightPanelNavigationModel rightPanelNavigationModel,
            ITopBarButtonsStateManager topBarButtonsStateManager)
        {
            _pluginHelper = pluginHelper;
            _nodeNavigator = nodeNavigator;
            _eventAggregator = eventAggregator;
            _rightPanelNavigationModel = rightPanelNavigationModel;
            _navigationManager = navigationManager;
            _topBarButtonsStateManager = topBarButtonsStateManager;
            // Init runs last so that every injected field is set before subscriptions and the
            // initial OnNavigationToModule call read them.
            Init();
        }

        #endregion

        /// <summary>
        /// Helper method to perform all actions required to show the Develop module.
        /// </summary>
        public void ShowDevelop()
        {
            // Passing true makes the right panel open if it is hidden, after it has been switched
            // to the Develop view.
            ChangeRightPanelVisibility(true, NavigationToViewRightPanelEnum.Develop);
        }

        public void RightPanelIsVisibleChanged()
        {
            // Only executes the command; the cached IsRightPanelVisible changes later, when the
            // RightPanelVisibilityChanged event reaches OnRightPanelVisibleChangedEvent.
            _mediatorContainer.PanelsVisibilityCommands.RightPanelVisibilityChange.Execute();
        }

        public void StripePanelIsVisibleChanged()
        {
            _mediatorContainer.PanelsVisibilityCommands.FilmStripVisibilityChange.Execute();
        }

        public void ImageAttributesPanelIsVisibleChanged()
        {
            _mediatorContainer.PanelsVisibilityCommands.ImageAttributesPanelVisibilityChange.Execute();
        }

        #region Methods
        /// <summary>
        /// Sets the panel view first and then toggles visibility only when it differs from the
        /// cached flag, since the command takes no target value. For example, if the panel is
        /// already visible and isVisible is true, nothing is executed. Afterwards the filters panel
        /// is always told to hide.
        /// </summary>
        private void ChangeRightPanelVisibility(bool isVisible, NavigationToViewRightPanelEnum navigationMode)
        {
            _rightPanelNavigationModel.SetView(navigationMode);
            if (_topBarButtonsState.IsRightPanelVisible != isVisible)
            {
                _mediatorContainer.PanelsVisibilityCommands.RightPanelVisibilityChange.Execute();
            }

            _eventAggregator.GetEvent<FiltersPanelVisibilityChanged>().Publish(false);
        }

        public bool GetIsShareCanExecute()
        {
            return _topBarButtonsState.IsEnabledShare;
        }

        public bool GetIsSearchCanExecute()
        {
            return _topBarButtonsState.IsSearchButtonVisible;
        }

        public bool GetIsFullScreenModeCanExecute()
        {
            return _topBarButtonsState.IsFullScreenEnabled;
        }

        /// <summary>
        /// Returns false for each listed library, account, help and export style module and true
        /// for any other value, including enum members not listed here.
        /// </summary>
        public bool GetAdjustersCommandCanExecute()
        {
            switch (_navigationManager.GetCurrentModule())
            {
                case NavigationToViewEnum.LibraryView:
                case NavigationToViewEnum.CreativeView:
                case NavigationToViewEnum.CreationsView:
                case NavigationToViewEnum.AssetsView:
                case NavigationToViewEnum.BorderDesignsView:
                case NavigationToViewEnum.BorderDetailsView:
                case NavigationToViewEnum.AccountView:
                case NavigationToViewEnum.SettingsView:
                case NavigationToViewEnum.VideoExportView:
                case NavigationToViewEnum.HelpView:
                case NavigationToViewEnum.TutorialsView:
                case NavigationToViewEnum.SupportView:
                    return false;

                default:
                    return true;
            }
        }

        public bool GetIsCancelCommandCanExecute()
        {
            return true;
        }

        public bool GetIsApplyCommandCanExecute()
        {
            return true;
        }

        public bool GetIsCurrentNodeTrash()
        {
            // Yields false when no navigator was injected.
            return _nodeNavigator?.IsCurrentNodeTrash ?? false;
        }

        private void Init()
        {
            // Created before any subscription, so handlers never find the state null.
            _topBarButtonsState = new TopBarButtonsState();
            _mediatorContainer = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();
            _eventAggregator.GetEvent<BlockUI>().Subscribe(OnBlockUI, ThreadOption.UIThread);
            _eventAggregator.GetEvent<UnblockUI>().Subscribe(OnUnblockUI, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ShowWebScreen>().Subscribe(OnShowWebView, ThreadOption.UIThread);
            // Hiding the web screen reuses OnUnblockUI, so the UI is re-enabled the same way as
            // after UnblockUI.
            _eventAggregator.GetEvent<HideWebScreen>().Subscribe(OnUnblockUI, ThreadOption.UIThread);

            _eventAggregator.GetEvent<FilmStripVisibilityChanged>().Subscribe(OnLeftPanelVisibilityChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<RightPanelVisibilityChanged>().Subscribe(OnRightPanelVisibleChangedEvent, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ImageAttributesPanelVisibilityChanged>().Subscribe(OnImageAttributesPanelVisibleChangedEvent, ThreadOption.UIThread);
            _eventAggregator.GetEvent<SearchDialogVisibilityChanged>().Subscribe(OnSearchVisibilityChanged, ThreadOption.UIThread);

            _eventAggregator.GetEvent<NavigationToModuleRightPanelEvent>().Subscribe(OnRightPanelModuleChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<SelectedImageModelChanged>().Subscribe(OnSelectedImageModelChanged, ThreadOption.UIThread);
            _eventAggregator.GetEvent<NavigationToModuleEvent>().Subscribe(OnNavigationToModule, ThreadOption.UIThread);

            // The third argument asks Prism to keep a strong reference to the subscriber for these
            // two events.
            _eventAggregator.GetEvent<GalleryImagesAdded>().Subscribe(OnGalleryImagesAdded, ThreadOption.UIThread, true);
            _eventAggregator.GetEvent<SelectedNodeModelChanged>().Subscribe(OnSelectedNodeModelChanged, ThreadOption.UIThread, true);

            // The full-screen command now asks this model whether it can run, and it reads
            // IsFullScreenEnabled, which onboarding sets to false.
            CommandMediatorContainer.Instance
                .GetMediator<ICommonCommandMediatorContainer>().ContentCommands.FullScreen.FunctionCanExecute =
                GetIsFullScreenModeCanExecute;

            // Applies the state for the module active at construction, because navigation events
            // published before the subscription were not received.
            OnNavigationToModule(_navigationManager.GetCurrentModule());
        }

        #endregion

        /// <summary>
        /// Posts a full re-broadcast to the given dispatcher; with a null dispatcher nothing is
        /// scheduled.
        /// </summary>
        public void Initialize(IDispatcher containerUiDispatcher)
        {
            containerUiDispatcher?.InvokeAsync(RaiseAllButtonsCanExecute);
        }

        #region Event invokers
        private void RaiseUIEnabledChanged(bool uiEnabled)
        {
            UIEnabledChanged?.Invoke(uiEnabled);
        }

        private void RaiseImageCompareCanExecute()
        {
            ImageCompareCanExecuteAction?.Invoke();
        }

        /// <summary>
        /// Turning onboarding on forces the listed buttons off and re-broadcasts. Passing false
        /// only clears the flag: the buttons keep their values until the next module navigation
        /// reaches RaiseAllEnabledByModuleChanged.
        /// </summary>
        public void SetEnabledForOnboarding(bool isOnboardingMode)
        {
            _topBarButtonsState.IsOnboardingMode = isOnboardingMode;
            if (isOnboardingMode)
            {
                _topBarButtonsState.IsCropButtonVisible = false;
                _topBarButtonsState.IsEnabledCrop = false;
                _topBarButtonsState.IsFullScreenEnabled = false;
                _topBarButtonsState.IsCatalogNavigationEnabled = false;
                _topBarButtonsState.IsRightPanelModuleChangeEnabled = false;
                _topBarButtonsState.IsLibraryPanelChangeEnabled = false;
                _topBarButtonsState.IsPanelsViewButtonVisible = false;
                _topBarButtonsState.IsEnabledShare = false;
                RaiseAllButtonsCanExecute();
            }
        }

        private void RaiseAllEnabledByModuleChanged(NavigationToViewEnum view, TopBarButtonsState topBarEnabled)
        {
            // While onboarding is on, the state manager must not overwrite the flags that
            // SetEnabledForOnboarding turned off.
            if (topBarEnabled.IsOnboardingMode)
            {
                return;
            }
            // The state manager receives the module, the shared state object and the plugin
            // helper's host check. Crop listeners and all button events are raised afterwards, so
            // they read the updated flags.
            _topBarButtonsStateManager.SetState(view, topBarEnabled, _pluginHelper.IsPhotoshopPlugin());
            CropIsCheckedChanged?.Invoke();
            RaiseAllButtonsCanExecute();
        }
        #endregion

        #region Event handlers
        private void OnShowWebView(WebScreenType type)
        {
            RaiseUIEnabledChanged(false);
        }
        
        private void OnBlockUI()
        {
            RaiseUIEnabledChanged(false);
        }

        private void OnUnblockUI()
        {
            RaiseUIEnabledChanged(true);
        }

        private void OnNavigationToModule(NavigationToViewEnum view)
        {
            RaiseAllEnabledByModuleChanged(view, _topBarButtonsState);
            // Raised even during onboarding, when the button state was left untouched.
            ViewModuleChanged?.Invoke(view);
        }

        private void OnSelectedNodeModelChanged(CatalogNodeModel currentNode)
        {
            // The develop button depends on whether the current node is trash, so it is evaluated
            // again for each node change.
            RaiseDevelopButtonEnabledChanged();
        }

        private void OnLeftPanelVisibilityChanged(bool isVisible)
        {
            _topBarButtonsState.IsLeftPanelVisible = isVisible;
            LeftPanelVisibilityChangedAction?.Invoke(isVisible);
        }

        private void OnRightPanelVisibleChangedEvent(bool isVisible)
        {
            _topBarButtonsState.IsRightPanelVisible = isVisible;
            RightPanelVisibilityChangedAction?.Invoke(isVisible);
        }

        private void OnSearchVisibilityChanged(bool isVisible)
        {
            RaiseSearchVisibilityChanged(isVisible);
        }

        private void OnImageAttributesPanelVisibleChangedEvent(bool isVisible)
        {
            _topBarButtonsState.IsImageAttributesPanelVisible = isVisible;
            ImageAttributesPanelVisibilityChangedAction?.Invoke(isVisible);
        }

        private void OnRightPanelModuleChanged(NavigationToViewRightPanelEnum view)
        {
            RightPanelViewChanged?.Invoke(view);
        }

        private void OnSelectedImageModelChanged(SelectedImageChangedParameters parameters)
        {
            // True only when both the parameters and their SelectedModel are non-null; sharing is
            // enabled by the same rule.
            bool isEditCanPerform = parameters?.SelectedModel != null;
            _topBarButtonsState.IsEnabledShare = isEditCanPerform;
            SharePopupCanExecuteAction?.Invoke();

            if (isEditCanPerform)
            {
                // Develop is enabled only for a non-video model whose path is accessible. When
                // nothing is selected, no develop event is raised here.
                // RaiseDevelopButtonEnabledChanged raises the same event under a different rule,
                // so the most recent call decides the button.
                DevelopButtonEnabledChanged?.Invoke(!parameters.SelectedModel.IsVideo &&
                                                   parameters.SelectedModel.GetIsPathAccessible());
            }
            RaiseSelectedImageChanged();
        }

        private void RaisePanelsViewButtonVisibilityChanged()
        {
            // In plugin mode the panels view button stays hidden whatever the stored flag says.
            var isVisible = _topBarButtonsState.IsPanelsViewButtonVisible && !_pluginHelper.IsPluginMode;
            PanelsViewButtonVisibilityChangedAction?.Invoke(isVisible);
        }

        private void RaiseCatalogNavigationEnabledChanged()
        {
            CatalogNavigationEnabledChanged?.Invoke(_topBarButtonsState.IsCatalogNavigationEnabled);
        }

        private void RaiseSearchButtonVisibilityChanged()
        {
            SearchButtonVisibilityChanged?.Invoke(GetIsSearchCanExecute());
        }

        private void RaiseLeftPanelVisibilityChanged()
        {
            // Goes through the handler, so the same value is stored again and
            // LeftPanelVisibilityChangedAction fires with it.
            OnLeftPanelVisibilityChanged(_topBarButtonsState.IsLeftPanelVisible);
        }

        private void RaiseRightPanelModeButtonsEnabledChanged()
        {
            RightPanelModeButtonsEnabledChanged?.Invoke(_topBarButtonsState.IsRightPanelModuleChangeEnabled);
            LibraryButtonEnabledChanged?.Invoke(_topBarButtonsState.IsLibraryPanelChangeEnabled);
            // Develop is evaluated here as well, because it depends on
            // IsRightPanelModuleChangeEnabled.
            RaiseDevelopButtonEnabledChanged();
        }

        private void OnGalleryImagesAdded(ImagesUpdatedArgs args)
        {
            // True only when args is non-null and ChildImages has at least one item; null args
            // disable module changes.
            _topBarButtonsState.IsRightPanelModuleChangeEnabled = args?.ChildImages.Any() ?? false;
            RaiseRightPanelModeButtonsEnabledChanged();
        }

        private void RaiseDevelopButtonEnabledChanged()
        {
            bool isCurrentNodeTrash = _nodeNavigator.IsCurrentNodeTrash;
            // Example: with module change enabled and the current node being trash, the develop
            // button is disabled.
            var isEnabled = _topBarButtonsState.IsRightPanelModuleChangeEnabled && !isCurrentNodeTrash;
            DevelopButtonEnabledChanged?.Invoke(isEnabled);
        }

        private void RaiseSelectedImageChanged()
        {
            SelectedImageChanged?.Invoke();
        }

        private void RaiseSearchVisibilityChanged(bool isVisible)
        {
            SearchVisibilityChanged?.Invoke(isVisible);
        }

        /// <summary>
        /// Raises catalog navigation, search, panels view, left panel, compare, share, right panel
        /// mode (with library and develop) and history, in that order.
        /// </summary>
        private void RaiseAllButtonsCanExecute()
        {
            RaiseCatalogNavigationEnabledChanged();
            RaiseSearchButtonVisibilityChanged();
            RaisePanelsViewButtonVisibilityChanged();
            RaiseLeftPanelVisibilityChanged();
            RaiseImageCompareCanExecute();
            SharePopupCanExecuteAction?.Invoke();
            RaiseRightPanelModeButtonsEnabledChanged();
            HistoryCanExecuteAction?.Invoke();
        }
        #endregion
    }
}
