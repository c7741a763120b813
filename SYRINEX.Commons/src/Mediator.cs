using System;
using System.Collections.Generic;

namespace SYRINEX.Commons
{
    /// <summary>
    /// The message bus the SYRINEX modules talk through: a module subscribes a handler under an
    /// event name (EventStrings) and any other module publishes to that name.
    /// </summary>
    public class Mediator
    {
        private static readonly Dictionary<string, List<Delegate>> _handlers = new Dictionary<string, List<Delegate>>();
        private static readonly object _lock = new object();

        public static void Subscribe(string eventName, Action<object> handler)
        {
            Add(eventName, handler);
        }

        public static void Subscribe(string eventName, Func<object, object> handler)
        {
            Add(eventName, handler);
        }

        public static void Unsubscribe(string eventName, Delegate handler)
        {
            lock (_lock)
            {
                if (_handlers.ContainsKey(eventName))
                    _handlers[eventName].Remove(handler);
            }
        }

        public static void UnsubscribeAll(string eventName)
        {
            lock (_lock)
            {
                _handlers.Remove(eventName);
            }
        }

        /// <summary>
        /// Calls every handler of the event in the order they subscribed and returns the answer of
        /// the last one that returns a value; null when no handler answers.
        /// </summary>
        public static object Publish(string eventName, object args)
        {
            object result = null;
            foreach (Delegate handler in Handlers(eventName))
            {
                object answer = Invoke(handler, args);
                if (handler is Func<object, object>)
                    result = answer;
            }
            return result;
        }

        /// <summary>
        /// Calls only the last handler subscribed to the event.
        /// </summary>
        public static object PublishOne(string eventName, object args)
        {
            Delegate[] handlers = Handlers(eventName);
            return handlers.Length == 0 ? null : Invoke(handlers[handlers.Length - 1], args);
        }

        private static void Add(string eventName, Delegate handler)
        {
            lock (_lock)
            {
                if (!_handlers.ContainsKey(eventName))
                    _handlers[eventName] = new List<Delegate>();
                _handlers[eventName].Add(handler);
            }
        }

        private static Delegate[] Handlers(string eventName)
        {
            lock (_lock)
            {
                return _handlers.ContainsKey(eventName) ? _handlers[eventName].ToArray() : new Delegate[0];
            }
        }

        private static object Invoke(Delegate handler, object args)
        {
            Func<object, object> func = handler as Func<object, object>;
            if (func != null)
                return func(args);
            ((Action<object>)handler)(args);
            return null;
        }
    }
}
