using System.Collections.Generic;

namespace ProveConnect.Core
{
    /// <summary>
    /// Hands each published message, on the publishing thread, to every registered subscriber that
    /// handles its type. Messages come from HTTP and timer threads, so the list is locked.
    /// </summary>
    public class EventBus
    {
        private readonly List<object> _subscribers = new List<object>();

        public static EventBus Instance { get; } = new EventBus();

        public void Register(object subscriber)
        {
            lock (_subscribers)
            {
                _subscribers.Add(subscriber);
            }
        }

        public void Publish<TMessage>(TMessage message)
        {
            object[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }

            // Handlers run outside the lock, so a handler may publish or register in turn.
            foreach (var subscriber in subscribers)
            {
                (subscriber as ISubscribe<TMessage>)?.Handle(message);
            }
        }
    }
}
