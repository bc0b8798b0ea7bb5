// Stand-in for Prism's event aggregator, which no registry serves.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEvent GetEvent<TEvent>() where TEvent : new()
        {
            // Unlike Prism's, this check-and-add takes no lock.
            if (!_events.TryGetValue(typeof(TEvent), out var pubSubEvent))
            {
                pubSubEvent = new TEvent();
                _events.Add(typeof(TEvent), pubSubEvent);
            }
            return (TEvent)pubSubEvent;
        }
    }
}
