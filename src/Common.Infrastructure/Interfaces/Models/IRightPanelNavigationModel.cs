/*
 * Sets the right panel's view; App prints the view and Caller records it.
 */
using Common.Infrastructure.Enums;

namespace Common.Infrastructure.Interfaces.Models
{
    public interface IRightPanelNavigationModel
    {
        void SetView(NavigationToViewRightPanelEnum view);
    }
}
