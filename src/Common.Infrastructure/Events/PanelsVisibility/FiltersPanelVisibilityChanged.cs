/*
 * Carries the filters panel's visibility; the tests expect ShowDevelop to publish false.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.PanelsVisibility
{
    public class FiltersPanelVisibilityChanged : PubSubEvent<bool>
    {
    }
}
