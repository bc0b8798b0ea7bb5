/*
 * Carries a bool for the share popup; Program prints each value published.
 */
using Prism.Events;

namespace Common.UI.Popups.PopupEvents
{
    public class PopupShareExecuteEvent : PubSubEvent<bool>
    {
    }
}
