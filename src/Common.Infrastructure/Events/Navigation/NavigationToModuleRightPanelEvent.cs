/*
 * Prism event carrying which right-panel view, Library or Develop, is shown.
 */
using Prism.Events;
using Common.Infrastructure.Enums;

namespace Common.Infrastructure.Events.Navigation
{
    public class NavigationToModuleRightPanelEvent : PubSubEvent<NavigationToViewRightPanelEnum>
    {
    }
}
