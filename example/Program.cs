/*
 * Drives the two toolbar models through a scripted console run and prints what each step makes
 * them do. It puts App in every host slot and gives the shared mediator's panel, full screen and
 * export commands console actions. It then subscribes a printer to every model event, and
 * publishes events and calls model methods in numbered steps. The refresh is labelled 10 but
 * prints first, because App's dispatcher runs the queued work at once.
 */
using System;
using System.Threading;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events.ExportEvents;
using Common.Infrastructure.Events.Navigation;
using Common.Infrastructure.Events.PanelsVisibility;
using Common.Infrastructure.Events.UIEvents;
using Common.Infrastructure.Events.WebEvents;
using Common.Infrastructure.Mediators;
using Common.UI.Popups.PopupEvents;
using Example;
using Luminar.Core.Documents;
using Luminar.Core.Storages;
using Luminar.DAM.Core.DAMEvents;
using Luminar.DAM.Core.DataModels;
using Luminar.DAM.Core.Enums;
using Luminar.DAM.Core.EventArgs;
using Luminar.DAM.Core.Managers;
using Luminar.DAM.Core.Models.Nodes;
using Luminar.TopBar.Models;
using Prism.Events;

var app = new App();
var events = new EventAggregator();
// The document takes App as its history service and a token from a new source that nothing here
// cancels.
var storage = new LuminarStorage { CurrentImageDocument = new ImageDocument(app, new CancellationTokenSource().Token) };
// Passed to the toolbar model; step 15 reads the height back from it.
var heights = new PreferredItemHeightManager();

// The app's own panels: each toggle flips the panel and reports its new visibility.
var mediator = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();
// Each call captures its own isVisible, starting at false, so the first Execute of that command
// publishes true and the next publishes false.
void Toggle(CommandMediator command, PubSubEvent<bool> report)
{
    var isVisible = false;
    // The assignment inside the argument flips the flag and passes the new value in one step.
    command.ActionExecute = () => report.Publish(isVisible = !isVisible);
}
Toggle(mediator.PanelsVisibilityCommands.RightPanelVisibilityChange, events.GetEvent<RightPanelVisibilityChanged>());
Toggle(mediator.PanelsVisibilityCommands.FilmStripVisibilityChange, events.GetEvent<FilmStripVisibilityChanged>());
Toggle(mediator.PanelsVisibilityCommands.ImageAttributesPanelVisibilityChange,
    events.GetEvent<ImageAttributesPanelVisibilityChanged>());
// This action has no can-execute of its own, so whether it runs depends on what FunctionCanExecute
// the model registers on the command.
mediator.ContentCommands.FullScreen.ActionExecute = () => Console.WriteLine("  app: full screen");
// Export finishes synchronously, publishing Success before Execute returns.
mediator.FilesCommands.ExportToPlugin.ActionExecute = () => events.GetEvent<ExportFinished>().Publish(ExportResultEnum.Success);

// App fills five of the six slots and the aggregator the fourth, in the same order the tests use.
var enabled = new TopToolbarEnabledModel(app, app, app, events, app, app);
// The toolbar model gets App as its shared history, a new deserialize object, the storage holding
// the open document, the events and the height manager.
var toolbar = new TopToolbarModel(app, new LuminarDeserializeSpecific(), storage, events, heights, app);

void Print(string text) => Console.WriteLine("  toolbar: " + text);
enabled.UIEnabledChanged += value => Print($"UI enabled {value}");
enabled.SharePopupCanExecuteAction += () => Print($"share can run {enabled.GetIsShareCanExecute()}");
enabled.ImageCompareCanExecuteAction += () => Print("compare can-execute changed");
enabled.HistoryCanExecuteAction += () => Print("history can-execute changed");
enabled.SelectedImageChanged += () => Print("selected image changed");
enabled.CatalogNavigationEnabledChanged += value => Print($"catalog navigation {value}");
enabled.LeftPanelVisibilityChangedAction += value => Print($"left panel {value}");
enabled.RightPanelVisibilityChangedAction += value => Print($"right panel {value}");
enabled.ImageAttributesPanelVisibilityChangedAction += value => Print($"image attributes panel {value}");
enabled.PanelsViewButtonVisibilityChangedAction += value => Print($"panels view button {value}");
enabled.RightPanelModeButtonsEnabledChanged += value => Print($"right panel mode buttons {value}");
enabled.LibraryButtonEnabledChanged += value => Print($"library button {value}");
enabled.DevelopButtonEnabledChanged += value => Print($"develop button {value}");
enabled.SearchButtonVisibilityChanged += value => Print($"search button {value}");
enabled.SearchVisibilityChanged += value => Print($"search dialog {value}");
enabled.RightPanelViewChanged += value => Print($"right panel view {value}");
enabled.ViewModuleChanged += value => Print($"module {value}");
enabled.CropIsCheckedChanged += () => Print("crop changed");
toolbar.PopupShareClosed += () => Print("share popup closed");
toolbar.ExportFinished += () => Print("export finished");
toolbar.CompareIsStateChanged += value => Print($"compare shown {value}");
// These events are published by the models rather than raised on them, so Program prints them as
// App's output.
events.GetEvent<PopupShareExecuteEvent>().Subscribe(value => Console.WriteLine($"  app: share popup {value}"), ThreadOption.UIThread);
events.GetEvent<ImageQuickCompareVisibilityChangedEvent>().Subscribe(
    value => Console.WriteLine($"  app: quick compare {value}"), ThreadOption.UIThread);
events.GetEvent<FiltersPanelVisibilityChanged>().Subscribe(
    value => Console.WriteLine($"  app: filters panel {value}"), ThreadOption.UIThread);

Console.WriteLine("10. Refresh");
// App runs the queued refresh inside this call, so its output comes before step 1.
enabled.Initialize(app);
Console.WriteLine("1. Module navigation");
events.GetEvent<NavigationToModuleEvent>().Publish(NavigationToViewEnum.EditView);
Console.WriteLine("2. Onboarding on, a module change, onboarding off, a module change");
// The tests expect a module change during onboarding to raise only the view change, and SetState
// to run again only on the first change after onboarding ends. This is why two navigations
// surround the switch-off.
enabled.SetEnabledForOnboarding(true);
events.GetEvent<NavigationToModuleEvent>().Publish(NavigationToViewEnum.LibraryView);
enabled.SetEnabledForOnboarding(false);
events.GetEvent<NavigationToModuleEvent>().Publish(NavigationToViewEnum.LibraryView);
Console.WriteLine("3. Image selection: an existing file, a missing one, none");
var selection = events.GetEvent<SelectedImageModelChanged>();
// The running assembly's own file exists, so this selection counts as accessible.
selection.Publish(new SelectedImageChangedParameters { SelectedModel = new ImageModel { FilePath = typeof(App).Assembly.Location } });
// File.Exists is false for this relative name unless such a file sits in the working directory.
selection.Publish(new SelectedImageChangedParameters { SelectedModel = new ImageModel { FilePath = "missing.jpg" } });
// SelectedModel stays null, so no image is selected.
selection.Publish(new SelectedImageChangedParameters());
Console.WriteLine("4. Gallery empty, gallery full, trash node");
// ChildImages starts as an empty list, so this gallery has no children.
events.GetEvent<GalleryImagesAdded>().Publish(new ImagesUpdatedArgs());
// The collection initializer adds to the list the constructor already made.
events.GetEvent<GalleryImagesAdded>().Publish(new ImagesUpdatedArgs { ChildImages = { new ImageModel() } });
// Set before the node event so the model reads true while handling it.
app.IsCurrentNodeTrash = true;
events.GetEvent<SelectedNodeModelChanged>().Publish(new CatalogNodeModel());
Console.WriteLine("5. Show Develop");
enabled.ShowDevelop();
Console.WriteLine("6. and 7. Panel toggles and reports");
// Each call runs one mediator toggle, whose action above publishes the visibility report that the
// model relays.
enabled.StripePanelIsVisibleChanged();
enabled.ImageAttributesPanelIsVisibleChanged();
enabled.RightPanelIsVisibleChanged();
events.GetEvent<SearchDialogVisibilityChanged>().Publish(true);
events.GetEvent<NavigationToModuleRightPanelEvent>().Publish(NavigationToViewRightPanelEnum.Library);
Console.WriteLine("8. UI blocking");
events.GetEvent<BlockUI>().Publish();
events.GetEvent<UnblockUI>().Publish();
events.GetEvent<ShowWebScreen>().Publish(WebScreenType.Account);
events.GetEvent<HideWebScreen>().Publish();
Console.WriteLine("9. Can-execute answers");
// Each answer is computed at the time of the call, from the state after the steps above and App's
// fixed module and trash flag.
Console.WriteLine($"  share {enabled.GetIsShareCanExecute()}, search {enabled.GetIsSearchCanExecute()}, " +
    $"full screen {enabled.GetIsFullScreenModeCanExecute()}, adjusters {enabled.GetAdjustersCommandCanExecute()}, " +
    $"cancel {enabled.GetIsCancelCommandCanExecute()}, apply {enabled.GetIsApplyCommandCanExecute()}, " +
    $"trash {enabled.GetIsCurrentNodeTrash()}");
// Execute calls FunctionCanExecute first, so this prints only if the model allows full screen now.
mediator.ContentCommands.FullScreen.Execute();
Console.WriteLine("11. Undo and redo");
mediator.HistoryCommands.Undo.Execute();
mediator.HistoryCommands.Redo.Execute();
toolbar.UndoInHistory();
toolbar.RedoInHistory();
Console.WriteLine("12. Share popup");
toolbar.ShowPopup(true);
events.GetEvent<PopupEnableChangedEvent>().Publish(null);
Console.WriteLine("13. Compare");
toolbar.ImageQuickCompareExecute(true);
// Raising the event on App reaches any handler the models attached to IsCompareVisibleChanged.
app.ChangeCompare(true);
Console.WriteLine("14. Export to plugin");
toolbar.ExportToPlugin();
Console.WriteLine("15. Gallery zoom");
// Zoom returns early on a cancelled token, so the printed height shows whether the call got
// through; Small, the default, means it did not.
toolbar.GalleryZoomValueChange(PreferredItemHeightEnum.Large);
Console.WriteLine($"  app: gallery item height {heights.PreferredItemHeight}");
