// Stand-in for Prism's event aggregator, which no registry serves. Publish calls every subscriber,
// in the order they subscribed, on the publishing thread (there is no UI thread here), and
// subscribers are held strongly.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public class PubSubEvent<TPayload>
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            _subscribers.Add(action);
        }

        /// <summary>
        /// Subscribers are always held strongly here, so the last argument changes nothing.
        /// </summary>
        public void Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            Subscribe(action, threadOption);
        }

        public void Publish(TPayload payload)
        {
            foreach (var subscriber in _subscribers.ToArray())
            {
                subscriber(payload);
            }
        }
    }
}
