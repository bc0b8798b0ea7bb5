/*
 * Carries which web screen to show; the tests expect it to disable the UI.
 */
using Prism.Events;
using Common.Infrastructure.Enums;

namespace Common.Infrastructure.Events.WebEvents
{
    public class ShowWebScreen : PubSubEvent<WebScreenType>
    {
    }
}
