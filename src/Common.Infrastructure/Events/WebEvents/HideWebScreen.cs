/*
 * Event without a payload; the tests expect it to turn the UI back on.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.WebEvents
{
    public class HideWebScreen : PubSubEvent
    {
    }
}
