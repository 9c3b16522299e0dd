// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events), which no package registry serves:
// an event aggregator that delivers each publish synchronously on the publisher's thread, to the
// subscribers in subscription order, over a snapshot (a handler may unsubscribe while it runs).
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Holds one instance per event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                EventBase existing;
                if (!_events.TryGetValue(typeof(TEventType), out existing))
                    _events.Add(typeof(TEventType), existing = new TEventType());
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
    }

    public class SubscriptionToken
    {
    }

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public virtual SubscriptionToken Subscribe(Action<TPayload> action)
        {
            lock (_subscribers) _subscribers.Add(action);
            return new SubscriptionToken();
        }

        /// <summary>
        /// Removes the first subscription made with an equal delegate.
        /// </summary>
        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscribers) _subscribers.Remove(subscriber);
        }

        public virtual void Publish(TPayload payload)
        {
            Action<TPayload>[] snapshot;
            lock (_subscribers) snapshot = _subscribers.ToArray();
            foreach (var subscriber in snapshot)
                subscriber(payload);
        }
    }
}
