/*
 * Carries the film strip's visibility; the tests expect it to raise
 * LeftPanelVisibilityChangedAction.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.PanelsVisibility
{
    public class FilmStripVisibilityChanged : PubSubEvent<bool>
    {
    }
}
