/*
 * Carries the right panel's visibility; the tests expect ShowDevelop to toggle the panel only
 * while it is hidden.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.PanelsVisibility
{
    public class RightPanelVisibilityChanged : PubSubEvent<bool>
    {
    }
}
