// Stand-in for Prism's event aggregator, which no registry serves. Publish calls every subscriber,
// in the order they subscribed, on the publishing thread (there is no UI thread here), and
// subscribers are held strongly.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public class PubSubEvent
    {
        private readonly List<Action> _subscribers = new List<Action>();

        public void Subscribe(Action action, ThreadOption threadOption)
        {
            _subscribers.Add(action);
        }

        public void Publish()
        {
            foreach (var subscriber in _subscribers.ToArray())
            {
                subscriber();
            }
        }
    }
}
