using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;

namespace Common.Infrastructure.Interfaces.Managers
{
    public interface ITopBarButtonsStateManager
    {
        /// <summary>
        /// Writes into the given state which buttons the view shows and enables.
        /// </summary>
        void SetState(NavigationToViewEnum view, TopBarButtonsState state, bool isPhotoshopPlugin);
    }
}
