/*
 * Carries whether quick compare is shown; Program prints every value published on it.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.UIEvents
{
    public class ImageQuickCompareVisibilityChangedEvent : PubSubEvent<bool>
    {
    }
}
