/*
 * Implements every host interface the toolbar model takes, so one instance fills each constructor
 * slot. It writes each call it receives as a string into Calls, which the tests compare against
 * exact lists. Public fields let a test choose the module, the Photoshop answer and a Rule that
 * edits the buttons state inside SetState. Dispatched work is held in Queued until a test calls
 * it. Setting Cancels makes the history methods throw instead of recording.
 */
using System;
using System.Collections.Generic;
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
using Common.UI.Interfaces;
using Luminar.Core.Documents;
using Luminar.DAM.Core.Interfaces;
using Xunit;

// The models share one mediator, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Luminar.TopBar.Models.Tests
{
    /// <summary>
    /// What the program using the library hands in, writing down what it is asked to do.
    /// </summary>
    internal class Caller : HistoryService, INodeNavigator, IPluginHelper, INavigationManager,
        IRightPanelNavigationModel, ITopBarButtonsStateManager, IDispatcher, INewHistoryService, IRenderManager, IEffectPopupControl
    {
        /// <summary>
        /// Holds entries in call order, for example "SetState LibraryView False" and then "SetView
        /// Develop".
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public NavigationToViewEnum CurrentModule = NavigationToViewEnum.LibraryView;
        /// <summary>
        /// Runs after SetState logs its call, on the same state object; the default leaves every
        /// flag as it was.
        /// </summary>
        public Action<TopBarButtonsState> Rule = state => { };
        public bool IsPhotoshop;
        /// <summary>
        /// When true, Undo, Redo and both async history calls throw OperationCanceledException
        /// instead of recording.
        /// </summary>
        public bool Cancels;
        /// <summary>
        /// Holds only the latest callback, so a second InvokeAsync replaces the first.
        /// </summary>
        public Action Queued;

        public event Action<bool> IsCompareVisibleChanged;

        public bool IsCurrentNodeTrash { get; set; }

        public bool IsPluginMode { get; set; }

        public bool IsPhotoshopPlugin() => IsPhotoshop;

        public NavigationToViewEnum GetCurrentModule() => CurrentModule;

        public void SetView(NavigationToViewRightPanelEnum view) => Calls.Add("SetView " + view);

        public void SetState(NavigationToViewEnum view, TopBarButtonsState state, bool isPhotoshopPlugin)
        {
            // Logs the view and the Photoshop flag before Rule runs, for example "SetState
            // EditView True".
            Calls.Add($"SetState {view} {isPhotoshopPlugin}");
            Rule(state);
        }

        public Task InvokeAsync(Action callback)
        {
            Queued = callback;
            return Task.CompletedTask;
        }

        public void Undo() => Record("Undo");

        public void Redo() => Record("Redo");

        public override Task UndoAsync(ImageDocument document, LuminarDeserializeSpecific deserializeSpecific,
            CancellationToken cancellationToken) => RecordAsync("UndoAsync", deserializeSpecific, cancellationToken);

        public override Task RedoAsync(ImageDocument document, LuminarDeserializeSpecific deserializeSpecific,
            CancellationToken cancellationToken) => RecordAsync("RedoAsync", deserializeSpecific, cancellationToken);

        public void ChangeCompare(bool isVisible) => IsCompareVisibleChanged?.Invoke(isVisible);

        private Task RecordAsync(string call, LuminarDeserializeSpecific deserializeSpecific, CancellationToken token)
        {
            // Records, for example, "UndoAsync True True": whether a deserialize object arrived
            // and whether the token can be cancelled.
            Record($"{call} {deserializeSpecific != null} {token.CanBeCanceled}");
            return Task.CompletedTask;
        }

        private void Record(string call)
        {
            // The throw comes before Calls.Add, so nothing is recorded. The async pair throws
            // synchronously rather than returning a faulted task, because RecordAsync calls this
            // method directly.
            if (Cancels)
            {
                throw new OperationCanceledException();
            }
            Calls.Add(call);
        }
    }
}
