/*
 * Carries the search dialog's visibility, which the model relays as SearchVisibilityChanged.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.PanelsVisibility
{
    public class SearchDialogVisibilityChanged : PubSubEvent<bool>
    {
    }
}
