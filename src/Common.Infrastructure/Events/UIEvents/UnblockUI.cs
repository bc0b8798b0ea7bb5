/*
 * Event without a payload; the tests expect it to raise UIEnabledChanged true.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.UIEvents
{
    public class UnblockUI : PubSubEvent
    {
    }
}
