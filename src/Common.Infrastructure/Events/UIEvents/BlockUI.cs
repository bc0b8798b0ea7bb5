/*
 * Event without a payload; the tests expect it to raise UIEnabledChanged false.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.UIEvents
{
    public class BlockUI : PubSubEvent
    {
    }
}
