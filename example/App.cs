/*
 * Answers every host interface the two toolbar models take, so Program passes this one object
 * wherever they ask for the host. Its answers are fixed: the current module is the library, both
 * plugin checks say false, and undo and redo only print. ChangeCompare raises
 * IsCompareVisibleChanged, so a subscriber sees a compare change at once. Dispatched callbacks run
 * synchronously on the calling thread.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Core.Interfaces;
using Common.Core.Models.History;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Interfaces.Managers;
using Common.Infrastructure.Interfaces.Models;
using Common.Infrastructure.Interfaces.Plugin;
using Luminar.Core.Documents;
using Luminar.DAM.Core.Interfaces;

namespace Example
{
    /// <summary>
    /// The program's side of the toolbar: everything the two models are handed in, in a few lines each.
    /// </summary>
    public class App : HistoryService, INavigationManager, ITopBarButtonsStateManager, IRightPanelNavigationModel,
        IPluginHelper, INodeNavigator, IRenderManager, INewHistoryService, IDispatcher
    {
        /// <summary>
        /// Settable so Program can mark the trash node before it publishes
        /// SelectedNodeModelChanged; INodeNavigator only reads this property.
        /// </summary>
        public bool IsCurrentNodeTrash { get; set; }

        public bool IsPluginMode => false;

        public event Action<bool> IsCompareVisibleChanged;

        public NavigationToViewEnum GetCurrentModule() => NavigationToViewEnum.LibraryView;

        /// <summary>
        /// The library browses and searches; editing shows crop instead.
        /// </summary>
        public void SetState(NavigationToViewEnum view, TopBarButtonsState state, bool isPhotoshopPlugin)
        {
            var isEditing = view == NavigationToViewEnum.EditView;
            // Crop is shown and enabled only in EditView, and search and catalog navigation take
            // the opposite value. For example, LibraryView gives search on and crop off.
            state.IsCropButtonVisible = state.IsEnabledCrop = isEditing;
            state.IsSearchButtonVisible = state.IsCatalogNavigationEnabled = !isEditing;
            // Every view gets these two set true. Flags not written here, such as share and right
            // panel mode change, keep whatever value the state already held.
            state.IsFullScreenEnabled = state.IsLibraryPanelChangeEnabled = true;
            // Passing the Photoshop flag hides the panels view button.
            state.IsPanelsViewButtonVisible = !isPhotoshopPlugin;
            Console.WriteLine($"  app: buttons set for {view}");
        }

        public void SetView(NavigationToViewRightPanelEnum view) => Console.WriteLine($"  app: right panel shows {view}");

        public bool IsPhotoshopPlugin() => false;

        public void ChangeCompare(bool isVisible) => IsCompareVisibleChanged?.Invoke(isVisible);

        public void Undo() => Console.WriteLine("  app: shared history undone");

        public void Redo() => Console.WriteLine("  app: shared history redone");

        /// <summary>
        /// The document, deserialize object and token are ignored; Done prints and hands back a
        /// task that has already completed.
        /// </summary>
        public override Task UndoAsync(ImageDocument document, LuminarDeserializeSpecific deserializeSpecific,
            CancellationToken cancellationToken) => Done("document history undone");

        public override Task RedoAsync(ImageDocument document, LuminarDeserializeSpecific deserializeSpecific,
            CancellationToken cancellationToken) => Done("document history redone");

        /// <summary>
        /// A console has no UI thread: the queued work runs at once.
        /// </summary>
        public Task InvokeAsync(Action callback)
        {
            // Runs before returning, so any state the callback changes is visible as soon as
            // InvokeAsync returns.
            callback();
            return Task.CompletedTask;
        }

        private static Task Done(string text)
        {
            Console.WriteLine("  app: " + text);
            return Task.CompletedTask;
        }
    }
}
